/*
 * Describes a two-button toolbar to the plugin engine, naming each button by the full type name of
 * the command class behind it.
 */
namespace PRINORIA.SupervisedClassifier
{
    public class SCtoolbar : PRINORIA.PluginEngine.IToolBarDef, PRINORIA.PluginEngine.IPlugin
    {
        #region IToolBarDef 成员

        public string Caption
        {
            get { return "Supervised classifier tool bar"; }
        }

        public string Name
        {
            get { return "SCtoolstrip"; }
        }

        public long ItemCount
        {
            // Must stay equal to the number of positions handled in GetItemInfo.
            get { return 2; }
        }

        /// <summary>
        /// Writes the ID onto the caller's itemDef; any position other than 0 or 1 leaves it
        /// unchanged.
        /// </summary>
        public void GetItemInfo(int pos, PRINORIA.PluginEngine.IItemDef itemDef)
        {
            switch (pos)
            {
                case 0:
                    itemDef.ID = "PRINORIA.SupervisedClassifier.cSCAINet"; //AINet 分类
                    break;

                case 1:
                    itemDef.ID = "PRINORIA.SupervisedClassifier.cSCSVM"; //SVM 分类
                    break;

            }
        }

        #endregion
    }
}
