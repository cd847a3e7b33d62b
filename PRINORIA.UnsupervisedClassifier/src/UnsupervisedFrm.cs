using System;
using System.Windows.Forms;

using OSGeo.GDAL;

using PRINORIA.PluginEngine;

namespace PRINORIA.UnsupervisedClassifier
{
    /// <summary>
    /// Classifies the image shown in the main view with K-means or ISODATA into a class map file,
    /// then shows the class map in the view.
    /// </summary>
    public partial class UnsupervisedFrm : Form
    {
        private IApplication __hook;
        private UnsupervisedClassifier __classifier;

        public enum UnsupervisedClassifier
        {
            KMeans,
            ISODATA
        }

        public UnsupervisedFrm(IApplication hook, UnsupervisedClassifier classifier)
        {
            InitializeComponent();

            __hook = hook;
            __classifier = classifier;

            if (__classifier == UnsupervisedClassifier.KMeans)
                this.Text = "Kmeans Classification";
            else
                this.Text = "ISODATA Classification";
        }

        private void btnoutput_Click(object sender, EventArgs e)
        {
            SaveFileDialog fd = new SaveFileDialog();
            fd.Filter = "tif image|*.tif|Erdas image|*.img";

            if (fd.ShowDialog() == DialogResult.OK)
                txtoutput.Text = fd.FileName;
        }

        private void btnrun_Click(object sender, EventArgs e)
        {
            Dataset inputDataset = __hook.imgControl.GeoDataset;

            // The image shown in the view is the one classified; with none there is nothing to run.
            if (inputDataset == null)
            {
                MessageBox.Show("No image is shown. Please add an image before classifying!");
                return;
            }

            try
            {
                int classes = (int)numclasses.Value;

                if (__classifier == UnsupervisedClassifier.KMeans)
                {
                    Kmeans kmeans = new Kmeans(inputDataset, classes);
                    kmeans.EuclideanDistanceRatio = (double)numed.Value;
                    kmeans.SpectralAngleRatio = (double)numsa.Value;
                    kmeans.RSquareRatio = (double)numrs.Value;
                    kmeans.OutputPath = txtoutput.Text;
                    kmeans.KmeansClassify();
                }
                else
                {
                    ISODATA isodata = new ISODATA(inputDataset, classes);
                    isodata.EuclideanDistanceRatio = (double)numed.Value;
                    isodata.SpectralAngleRatio = (double)numsa.Value;
                    isodata.RSquareRatio = (double)numrs.Value;
                    isodata.OutputPath = txtoutput.Text;
                    isodata.ISODATAClassify();
                }

                // The class map replaces the image in the view, where Display unique values
                // colours it by class.
                __hook.imgControl.GeoDataset = Gdal.Open(txtoutput.Text, Access.GA_ReadOnly);

                if (AppLog.log.IsDebugEnabled)
                    AppLog.log.Debug("Classified the image into " + txtoutput.Text + ".");
            }
            catch (Exception ex)
            {
                if (AppLog.log.IsErrorEnabled)
                    AppLog.log.Error("Failed to classify the image. Because " + ex.Message);
                MessageBox.Show("Failed to classify the image. " + ex.Message);
            }
        }
    }
}
