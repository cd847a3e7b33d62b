/*
 * Plugs an ISODATA command into the host: OnCreate stores the application handle, and each OnClick
 * opens a new unsupervised classification form with that handle and the ISODATA mode. The toolbar
 * definition lists this class by its full type name.
 */
using PRINORIA.PluginEngine;
using System.Drawing;
using System.Reflection;

namespace PRINORIA.UnsupervisedClassifier
{
    class cUSCISOdata : ICommand, IPlugin
    {
        /// <summary>
        /// Holds the handle given to OnCreate; it stays null until a non-null hook arrives, and
        /// OnClick passes it on as is.
        /// </summary>
        private IApplication hk;
        private Bitmap m_hBitmap;

        public cUSCISOdata()
        {
            // The resource name is built from the namespace, so the icon must be embedded as
            // PRINORIA.UnsupervisedClassifier.ISOdata.jpg.
            m_hBitmap = new Bitmap(GetType().Assembly.GetManifestResourceStream(GetType().Namespace + ".ISOdata.jpg"));
        }

        #region Icommand 成员
        public Bitmap BitMap
        {
            get { return m_hBitmap; }
        }

        public string Category
        {
            get { return "USCtoolbar"; }
        }

        public string Caption
        {
            get { return "ISODATA Classification"; }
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
            get { return "ISODATA Classifying remote sensing image"; }
        }

        public string Name
        {
            get { return "ISODATA Classification"; }
        }

        public void OnClick()
        {
            // Show does not wait for the form to close, so every click opens another window.
            new UnsupervisedFrm(hk,UnsupervisedFrm.UnsupervisedClassifier.ISODATA).Show();
        }

        public void OnCreate(IApplication hook)
        {
            if (hook != null)
                hk = hook;
        }

        public string Tooltip
        {
            get { return "ISODATA classification"; }
        }

        #endregion
    }
}
