/*
 * Implements a toolbar command whose button shows an embedded image and whose click opens the
 * classifier window. The bitmap is loaded once in the constructor and returned by BitMap. OnCreate
 * stores the host application reference.
 */
using PRINORIA.PluginEngine;

namespace PRINORIA.SupervisedClassifier
{
    public class cSCAINet : ICommand, IPlugin
    {
        private IApplication hk = null;
        private System.Drawing.Bitmap m_hBitmap;

        public cSCAINet()
        {
            // Construction fails if no manifest resource has this name, because the stream is then
            // null.
            m_hBitmap = new System.Drawing.Bitmap(this.GetType().Assembly.GetManifestResourceStream("PRINORIA.SupervisedClassifier.AINet.jpg"));
        }

        #region ICommand 成员

        public System.Drawing.Bitmap BitMap
        {
            get { return m_hBitmap; }
        }

        public string Category
        {
            get { return "SCtoolbar"; }
        }

        public string Caption
        {
            get { return "AINet Classification"; }
        }

        public bool Checked
        {
            get { return false; }
        }

        public bool Enabled
        {
            get { return true; }
        }

        public string Message
        {
            get { return "Artificial Immune Network Classification"; }
        }

        public string Name
        {
            get { return "AINet Classifier"; }
        }

        public void OnClick()
        {
            // Show is non-modal, so each click opens another independent window while earlier ones
            // stay open.
            SCMainFrm hMFrm = new SCMainFrm();
            hMFrm.Show();
        }

        public void OnCreate(PRINORIA.PluginEngine.IApplication hook)
        {
            // A null hook keeps any reference stored earlier.
            if (hook != null)
            {
                this.hk = hook;
            }
        }

        public string Tooltip
        {
            get { return "AINet classification"; }
        }

        #endregion
    }
}
