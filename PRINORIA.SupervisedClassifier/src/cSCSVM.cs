/*
 * Plugin command that gives the host a toolbar entry with an icon read from an embedded resource
 * and fixed text; clicking it opens a new classifier window, and OnCreate keeps the host handle.
 */
using System.Drawing;
using System.Windows.Forms;
using PRINORIA.PluginEngine;

namespace PRINORIA.SupervisedClassifier
{
	public class cSCSVM: ICommand, IPlugin
	{
		private IApplication hk;
		public cSCSVM()
		{									
            // The name must match the embedded resource's full manifest name, or no stream is
            // found and construction fails.
            m_hBitmap = new Bitmap(this.GetType().Assembly.GetManifestResourceStream("PRINORIA.SupervisedClassifier.SVM.png"));
		}

        #region ICommand 成员

        public Bitmap BitMap
        {
            get
            {
                return m_hBitmap;
            }
            }

        public string Category
        {
            get
            {
                return "SCtoolbar";
            }
           }

        public string Caption
        {
            get
            {
                return "SVM Classification";
            }
            }

        public bool Checked
        {
            get
            {
                // The command never reports a checked state and is always enabled.
                return false;
            }
           }

        public bool Enabled
        {
            get
            {
                return true;
            }
            }

        public string Message
        {
            get
            {
                return "Support Vector Machine Classification";
            }
            }

        public string Name
        {
            get
            {
                return "SVM Classifier";
            }
            }

        public void OnClick()
        {
            // Each click builds a separate window, and Show is modeless, so OnClick returns at
            // once and several windows can be open together.
            SCMainFrm SCMainFrm = new SCMainFrm();

            SCMainFrm.Show();
        }

        public void OnCreate(IApplication hook)
        {
            // A null hook leaves the stored handle as it was.
            if (hook != null)
            {
                hk = hook;
            }
        }

        public string Tooltip
        {
            get
            {
                return "SVM classification";
            }
        }

        #endregion

        #region IPlugin Members
        /// <summary>
        /// Set once in the constructor, so BitMap returns the same instance every time.
        /// </summary>
        Bitmap m_hBitmap;


        #endregion
    }
}
