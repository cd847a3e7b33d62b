using PRINORIA.PluginEngine;

namespace PRINORIA.UnsupervisedClassifier
{
    public class USCtoolbar : IToolBarDef, IPlugin
    {
        #region IToolBarDef 成员
        public string Caption
        {
            get { return "Unsupervised classifier tool bar"; }
        }

        public string Name
        {
            get { return "USCtoolstrip"; }
        }

        public long ItemCount
        {
            // This must equal the number of positions handled in GetItemInfo (0 and 1).
            get { return 2L; }            //number of toolbar items
        }

        public void GetItemInfo(int pos, IItemDef itemDef)  //add all the toolbars in the class 
        {
            // Any position other than 0 or 1 leaves itemDef unchanged.
            switch (pos)
            {
                //register the  USC toolbar need the key is the name tab sapce with the Plug-in classes
                case 0: itemDef.ID = "PRINORIA.UnsupervisedClassifier.cUSCKmeans"; break;
                // IDs are full type names, so renaming a command class or its namespace breaks
                // this registration.
                case 1: itemDef.ID = "PRINORIA.UnsupervisedClassifier.cUSCISOdata"; break;
            }
        }
        #endregion
    }
}
