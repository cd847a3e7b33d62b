/*
 * Runs one trained model, AINet or SVM, over an image file and writes the class map to a chosen
 * path. Each constructor sets only one model, and a null model disables the Classify button
 * through NoModel. The input and output paths come from file dialogs or typed text; the Classify
 * click opens the input with GDAL read-only and hands it to Classifier, which writes the output.
 * Any failure is logged and shown, and the status label tells the outcome.
 */
using System;
using System.Windows.Forms;
using OSGeo.GDAL;
using PRINORIA.AINet;
using PRINORIA.Classification;
using PRINORIA.PluginEngine;

namespace PRINORIA.SupervisedClassifier
{
    /// <summary>
    /// Classifies an image with the trained AINet or SVM model into a one-band byte class map.
    /// </summary>
    public partial class ClassifyFrm : Form
    {
        private AINetModel __AINmodel;
        private SVM.Model __SVMmodel;
        /// <summary>
        /// The attribute ranges of the SVM training table; an AINet model carries its own.
        /// </summary>
        private double[,] __ranges;

        public ClassifyFrm(AINetModel model)
        {
            InitializeComponent();
            __AINmodel = model;
            this.Text = "AINet Classification";
            if (model == null)
                NoModel("AINet");
        }

        public ClassifyFrm(SVM.Model model, double[,] ranges)
        {
            InitializeComponent();
            __SVMmodel = model;
            __ranges = ranges;
            this.Text = "SVM Classification";
            if (model == null)
                NoModel("SVM");
        }

        /// <summary>
        /// With no model trained the form says so and the Classify button stays disabled.
        /// </summary>
        private void NoModel(string method)
        {
            lblStatus.Text = "No " + method + " model has been trained yet. Train a model first.";
            btnClassify.Enabled = false;
        }

        private void btnInput_Click(object sender, EventArgs e)
        {
            OpenFileDialog op = new OpenFileDialog();
            op.Filter = "Remote sensing images|*.tif;*.img";
            if (op.ShowDialog() == DialogResult.OK)
                tboxInput.Text = op.FileName;
        }

        private void btnOutput_Click(object sender, EventArgs e)
        {
            SaveFileDialog sf = new SaveFileDialog();
            sf.Filter = "GeoTIFF|*.tif|Erdas Imagine|*.img";
            if (sf.ShowDialog() == DialogResult.OK)
                tboxOutput.Text = sf.FileName;
        }

        private void btnClassify_Click(object sender, EventArgs e)
        {
            try
            {
                lblStatus.Text = "Classifying...";
                // Classification runs on the UI thread, so the label is repainted now or it would
                // not show until the work ends.
                lblStatus.Refresh();
                // GDAL drivers must be registered before Gdal.Open can read a .tif or .img file.
                Gdal.AllRegister();
                Dataset ds = Gdal.Open(tboxInput.Text, Access.GA_ReadOnly);
                Classifier classifier = new Classifier();
                // The branch follows the constructor used; the SVM branch runs only when no AINet
                // model is set, and the button is disabled if the SVM model is null.
                if (__AINmodel != null)
                    classifier.AINetClassifyIMG(ds, __AINmodel, tboxOutput.Text);
                else
                    classifier.SVMClassifyIMG(ds, __SVMmodel, __ranges, tboxOutput.Text);
                lblStatus.Text = "Class map written to " + tboxOutput.Text;
                AppLog.log.Debug("Classified " + tboxInput.Text + " into " + tboxOutput.Text);
            }
            catch (Exception ex)
            {
                lblStatus.Text = "Classification failed.";
                AppLog.log.Error("Failed to classify the image. Because " + ex.Message);
                MessageBox.Show("Failed to classify the image: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
