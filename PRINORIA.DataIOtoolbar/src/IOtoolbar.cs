using PRINORIA.PluginEngine;
	
namespace PRINORIA.DataIOtoolbar
{	
    internal class IOtoolbar : IToolBarDef
    {
        public string Caption { get { return "IO tool bar"; } }
        public string Name { get { return "IOtoolstrip"; } }
   
        #region Overriden Class Methods

        /// <summary>
        /// Overriden from IToolbarDef which returns the number of items in the toolbar.
        /// </summary>
        public long ItemCount { get { return 5; } }

        /// <summary>
        /// Overriden from IToolbarDef which provides information about the toolbar item.
        /// </summary>
        public void GetItemInfo(int pos, IItemDef itemDef)
        {
            // Each position gives the ID of one command class, written as namespace plus class
            // name. Positions 0 to 4 match ItemCount. Any other position leaves itemDef unchanged.
            switch (pos)
            {
                case 0:
                    itemDef.ID = "PRINORIA.DataIOtoolbar.cAddIMG";
                    break;
                case 1:
                    itemDef.ID = "PRINORIA.DataIOtoolbar.cDisplayBands";
                    break;
                case 2:
                    itemDef.ID = "PRINORIA.DataIOtoolbar.cHistogramEqualize";
                    break;
                case 3:
                    itemDef.ID = "PRINORIA.DataIOtoolbar.cRemoveIMG";
                    break;                    
                case 4:
                    itemDef.ID = "PRINORIA.DataIOtoolbar.cDisplayUnique";
                    break;
            }
        }

        #endregion
    }
}
