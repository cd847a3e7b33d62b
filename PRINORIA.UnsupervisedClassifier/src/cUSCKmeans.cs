/*
 * Plugs a K-means command into the host: OnCreate keeps the application handle, and OnClick opens
 * a fresh unsupervised classification form with that handle and the KMeans mode. It mirrors the
 * ISODATA command except for its icon, texts and mode.
 */
using System.Drawing;
using PRINORIA.PluginEngine;
using System.Reflection;

namespace PRINORIA.UnsupervisedClassifier
{
    public class cUSCKmeans : ICommand, IPlugin
    {
        /// <summary>
        /// OnCreate ignores null hooks, so this keeps its earlier value, which is null if no hook
        /// was ever given.
        /// </summary>
        private IApplication hk;
        private Bitmap m_hBitmap;

        public cUSCKmeans()
        {
            // The icon is read from the embedded resource
            // PRINORIA.UnsupervisedClassifier.KMeans_32.png, because the name is the namespace
            // plus the file name.
            m_hBitmap = new Bitmap(GetType().Assembly.GetManifestResourceStream(GetType().Namespace + ".KMeans_32.png"));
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
            get { return "Kmeans Classification"; }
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
            get { return "Kmeans Classifying remote sensing image"; }
        }

        public string Name
        {
            get { return "Kmeans Classification"; }
        }

        public void OnClick()
        {
            // Each click builds a new form rather than reusing an open one.
            new UnsupervisedFrm(hk, UnsupervisedFrm.UnsupervisedClassifier.KMeans).Show();
        }

        public void OnCreate(IApplication hook)
        {
            if (hook != null)
                hk = hook;
        }

        public string Tooltip
        {
            get { return "Kmeans classification"; }
        }

        #endregion
    }
}
