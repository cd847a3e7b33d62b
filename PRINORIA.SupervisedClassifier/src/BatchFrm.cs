/*
 * Runs repeated train-and-classify experiments from a form. The user loads a calibration table and
 * a validation table through import forms, ticks attribute columns, names the class field, and
 * picks an algorithm, a run count and an output folder. On a batch click, checkInputs gates
 * everything, ExtractCalibDataTable builds the training table and the attribute ranges, and
 * ExtractNormalizedValidDataTable scales the validation columns with those same ranges. Each run
 * trains a fresh AINet, saves its model, classifies the validation matrix and appends the labels
 * as a new column to a copy of the validation table, which is written once as CSV after the loop.
 * The random variant also redraws the network sizes before every run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using PRINORIA.PluginEngine;
using System.Collections;
using System.Diagnostics;
using PRINORIA.AINet;
using SVM;
using PRINORIA.DataIO;
using PRINORIA.Classification;

namespace PRINORIA.SupervisedClassifier
{
    public partial class BatchFrm : Form
    {
        /// <summary>
        /// __ValidTable is the validation input; each click collects its runs' class labels in a
        /// copy of it.
        /// </summary>
        private DataTable __CalibTable;
        private DataTable __ValidTable;
        /// <summary>
        /// Every AINet built here is handed this object; the random batch overwrites its Generation
        /// and antibody counts, so values drawn in one click remain on it afterward.
        /// </summary>
        private AINetParameters __AINetParam;
        private Parameter __SVMparam;

        /// <summary>
        /// Every constructor starts with OPTINC selected and ten runs; the overloads differ only in
        /// which parameter objects they keep. Checking rbtnOptinc raises its CheckedChanged
        /// handler, which clears the other two buttons.
        /// </summary>
        public BatchFrm()
        {
            InitializeComponent();
            rbtnOptinc.Checked = true;
            tboxBatch.Text = "10";
        }

        public BatchFrm(AINetParameters AINparam)
        {
            InitializeComponent();
            rbtnOptinc.Checked = true;
            tboxBatch.Text = "10";
            __AINetParam = AINparam;
        }

        public BatchFrm(Parameter SVMparam)
        {
            InitializeComponent();
            rbtnOptinc.Checked = true;
            tboxBatch.Text = "10";
            __SVMparam = SVMparam;
        }

        public BatchFrm(AINetParameters AINparam, Parameter SVMparam)
        {
            InitializeComponent();
            rbtnOptinc.Checked = true;
            tboxBatch.Text = "10";
            __AINetParam = AINparam;
            __SVMparam = SVMparam;
        }

        private void btnOpenCalib_Click(object sender, EventArgs e)
        {
            // The import form is shown without blocking; the loaded table only reaches this form
            // later, through its Import event, so nothing after Show can rely on __CalibTable yet.
            Importfrm importfrm = new Importfrm(@".csv");
            importfrm.Import += new Importfrm.ImportEvent(AccessCalibReference);
            importfrm.Show();
        }

        public void AccessCalibReference(object sender, Importfrm.DataEvents e)
        {
            // The combo box, list items and headers are cleared before refilling, so reloading a
            // table replaces its column names instead of adding to them.
            __CalibTable = e.reference;
            this.cboxCalibClass.Items.Clear();
            this.lviewCalibAttributes.View = View.Details;
            this.lviewCalibAttributes.GridLines = true;
            this.lviewCalibAttributes.Items.Clear();
            this.lviewCalibAttributes.Columns.Clear();
            this.lviewCalibAttributes.Columns.Add("Attribute Name", 150, HorizontalAlignment.Left);
            this.lviewCalibAttributes.Columns.Add("Attribute Type", 150, HorizontalAlignment.Left);
            for (int i = 0; i < __CalibTable.Columns.Count; i++)
            {
                // List row i stands for table column i, which ExtractCalibDataTable relies on when
                // it turns ticked rows into column indexes.
                ListViewItem listViewItem = new ListViewItem(__CalibTable.Columns[i].Caption);
                listViewItem.SubItems.Add(__CalibTable.Columns[i].DataType.ToString());
                this.lviewCalibAttributes.Items.Add(listViewItem);
                // Every column starts ticked, including whichever one is later chosen in the combo
                // box as the class field.
                this.lviewCalibAttributes.Items[i].Checked = true;
                this.cboxCalibClass.Items.Add(__CalibTable.Columns[i].Caption);
            }
        }

        private void btnOpenValid_Click(object sender, EventArgs e)
        {
            Importfrm importfrm = new Importfrm(@".csv");
            importfrm.Import += new Importfrm.ImportEvent(AccessValidReference);
            importfrm.Show();
        }

        public void AccessValidReference(object sender, Importfrm.DataEvents e)
        {
            // Mirrors AccessCalibReference but fills no class field list, because the validation
            // side is only classified, never trained on.
            __ValidTable = e.reference;
            this.lviewValidAttributes.View = View.Details;
            this.lviewValidAttributes.GridLines = true;
            this.lviewValidAttributes.Items.Clear();
            this.lviewValidAttributes.Columns.Clear();
            this.lviewValidAttributes.Columns.Add("Attribute Name", 150, HorizontalAlignment.Left);
            this.lviewValidAttributes.Columns.Add("Attribute Type", 150, HorizontalAlignment.Left);
            for (int i = 0; i < __ValidTable.Columns.Count; i++)
            {
                ListViewItem listViewItem = new ListViewItem(__ValidTable.Columns[i].Caption);
                listViewItem.SubItems.Add(__ValidTable.Columns[i].DataType.ToString());
                this.lviewValidAttributes.Items.Add(listViewItem);
                this.lviewValidAttributes.Items[i].Checked = true;
            }
        }

        private void rbtnAINet_CheckedChanged(object sender, EventArgs e)
        {
            // Radio buttons in one container already uncheck one another; these handlers also
            // clear the other two explicitly, and testing Checked first keeps a handler from
            // acting while its own button is being cleared.
            if (rbtnAINet.Checked)
            {
                rbtnOptinc.Checked = false;
                rbtnSVM.Checked = false;
            }
        }

        private void rbtnOptinc_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnOptinc.Checked)
            {
                rbtnAINet.Checked = false;
                rbtnSVM.Checked = false;
            }
        }

        private void rbtnSVM_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnSVM.Checked)
            {
                rbtnOptinc.Checked = false;
                rbtnAINet.Checked = false;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            DialogResult dgresult = dlg.ShowDialog();
            if (dgresult == DialogResult.OK)
            {
                // The chosen folder is later joined with a backslash and fixed file names, so
                // every run of a click writes into this one folder.
                tboxSavePath.Text = dlg.SelectedPath;
            }
        }

        private void btnExecute_Click(object sender, EventArgs e)
        {
            
            if (checkInputs())
            {

                double[,] ranges;

                // ranges is filled by the calibration extraction and is needed to normalize the
                // validation table, so these two calls cannot be swapped.
                DataTable normCalibTab = ExtractCalibDataTable(out ranges);
                DataTable normValidTab = ExtractNormalizedValidDataTable(ranges);

                // dt is a copy of the loaded validation table, so clicking again without reloading
                // starts from its own columns and adds each run's class column afresh.
                DataTable dt = __ValidTable.Copy();
                // The calibration table carries the class field besides the attributes, so it must
                // have exactly one column more than the validation table; for example, 4
                // validation attributes require 5 calibration columns.
                if (normCalibTab.Columns.Count != normValidTab.Columns.Count + 1)
                {
                    AppLog.log.Error("The attributes for the calibration and validation is not the same!");
                    MessageBox.Show("The attributes for the calibration and validation is not the same!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    //times to execute the process
                    int batchtimes = Int32.Parse(tboxBatch.Text);
                    //save path
                    string savePath = tboxSavePath.Text + @"\";
                    // Only the branch of the ticked algorithm runs; both write the same CSV file
                    // name, so a later click into the same folder overwrites the earlier result.
                    if (rbtnAINet.Checked)
                    {
                        // Each run builds a new AINet from the same table and parameters; file and
                        // column names carry the run number, so 10 runs give AINmodel0.xml to
                        // AINmodel9.xml and the class columns AINet0 to AINet9.
                        for (int i = 0; i < batchtimes; i++)
                        {
                            //train the AINet using nonsplit method.
                            AINet.AINet aiNet = new AINet.AINet(normCalibTab, __AINetParam);
                            aiNet.NonSplit();
                            aiNet.Process();//do the training
                            AINetModel model = aiNet.AINmodel;
                            // Storing the calibration ranges on the model lets the saved file
                            // carry the scale the validation data was normalized with.
                            model.RangesofAttributes = ranges;
                            //save the results
                            model.Save(savePath + "AINmodel" + i.ToString() + ".xml");

                            //for validation
                            double[,] valids = ConvertDataTable2NormailizedMatrix(normValidTab);

                            //classification
                            Classifier classifier = new Classifier();
                            // The matrix is attribute-major; the returned byte array is written
                            // back one entry per validation row, in row order.
                            byte[] classificationResults = classifier.AINetClassify(valids, model);

                            //save results
                            AppendClassFieldtoDataTable(ref dt, classificationResults, "AINet" + i.ToString());
                        }
                        // Written once after all runs, the CSV holds the original validation
                        // columns plus one class column per run.
                        DataIO.DataIO csvio = new CSVIO();
                        csvio.Data = dt;
                        csvio.SavePath = savePath + "BatchClassification.csv";
                        csvio.save();
                    }
                    if (rbtnOptinc.Checked)
                    {
                        for (int i = 0; i < batchtimes; i++)
                        {
                            //train the AINet using nonsplit method.
                            AINet.AINet aiNet = new AINet.AINet(normCalibTab, __AINetParam);
                            aiNet.NonSplit();
                            double ratioED;
                            double ratioSA;
                            // OPTINCprocess replaces Process as the training step; the rest of the
                            // run matches the AINet branch, with columns named OPTINC0, OPTINC1
                            // and so on.
                            aiNet.OPTINCprocess(out ratioED, out ratioSA);//do the training
                            AINetModel model = aiNet.AINmodel;
                            model.RangesofAttributes = ranges;
                            //save the results
                            model.Save(savePath + "AINmodel" + i.ToString() + ".xml");

                            //for validation
                            double[,] valids = ConvertDataTable2NormailizedMatrix(normValidTab);

                            //classification
                            Classifier classifier = new Classifier();
                            byte[] classificationResults = classifier.AINetClassify(valids, model);

                            //save results
                            AppendClassFieldtoDataTable(ref dt, classificationResults, "OPTINC" + i.ToString());
                        }
                        DataIO.DataIO csvio = new CSVIO();
                        csvio.Data = dt;
                        csvio.SavePath = savePath + "BatchClassification.csv";
                        csvio.save();
                    }
                }
                MessageBox.Show("Finish the batch process!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            else 
            {
                MessageBox.Show("The input parameters are not valid, please check", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void AppendClassFieldtoDataTable(ref DataTable dt, byte[] classificationResults, string fieldname)
        {
            // The new column lands at the end, so its index is Columns.Count - 1. A name already
            // present in dt makes Columns.Add throw, which is why each run passes a distinct name.
            DataColumn dc = dt.Columns.Add(fieldname, typeof(byte));
            dc.AllowDBNull = true;
            int lastIndex = dt.Columns.Count - 1;
            //assign values
            for (int i = 0; i < classificationResults.GetUpperBound(0) + 1; i++)
            {
                // Result i goes to row i, so the classifier output must follow the validation rows
                // in order and be no longer than the row count; rows past the results stay null.
                dt.Rows[i][lastIndex] = classificationResults[i];
            }
        }

        private DataTable ExtractCalibDataTable(out double[,] ranges)
        {
            DataTable normCalibTab = new DataTable();
            //extract calibration data
            IList<int> selectedIndex = new List<int>();

            // Ticked list rows become column indexes in table order, since row i was created for
            // column i.
            for (int i = 0; i < lviewCalibAttributes.Items.Count; i++)
            {
                if (lviewCalibAttributes.Items[i].Checked)
                {
                    selectedIndex.Add(i);
                }
            }
            // The class column is appended after the attributes, so it is the last index passed to
            // the preprocessor; if no caption matches the combo text, no class index is added.
            for (int i = 0; i < __CalibTable.Columns.Count; i++)
            {
                if (cboxCalibClass.Text == __CalibTable.Columns[i].Caption)
                {
                    selectedIndex.Add(i);
                    break;
                }
            }
            //preprocess
            Preprocessor pp = new Preprocessor();
            //processed data
            normCalibTab = pp.preprocess(__CalibTable, selectedIndex);
            // The ranges come from the same selected columns and go back to the caller, which
            // normalizes the validation table with them and stores them on each model.
            DataTable attTab = pp.ExtractReference(__CalibTable, selectedIndex);
            //find ranges
            ranges = pp.FindScale(attTab);

            return normCalibTab;
        }

        private DataTable ExtractNormalizedValidDataTable(double[,] ranges)
        {
            DataTable normValidTab = new DataTable();
            IList<int> selectedIndex = new List<int>();
            // Only ticked columns are kept and no class field is added, so this table is the
            // validation side of the column count check.
            for (int i = 0; i < lviewValidAttributes.Items.Count; i++)
            {
                if (lviewValidAttributes.Items[i].Checked)
                {
                    selectedIndex.Add(i);
                }
            }
            Preprocessor pp = new Preprocessor();
            normValidTab = pp.ExtractReference(__ValidTable, selectedIndex);
            //normailize validations
            pp.Normailize(ref normValidTab, ranges);
            return normValidTab;
        }

        /// <summary>
        /// Besides a save folder and a class field, both tables must be loaded and the batch times
        /// must be a whole number, so that the table extraction and Int32.Parse later do not throw.
        /// </summary>
        private bool checkInputs()
        {
            // Checks run in order and the first failure is logged and returns; the caller then
            // shows one generic message, so the specific reason appears only in the log.
            if (tboxSavePath.Text == "")
            {
                AppLog.log.Error("Can't save files to this folder!");
                return false;
            }
            else if (cboxCalibClass.Text == "")
            {
                AppLog.log.Error("Can't calibrate the data without the class field!");
                return false;
            }
            else if (tboxBatch.Text == "")
            {
                AppLog.log.Error("Can't leave the batch times to nothing!");
                return false;
            }
            else if (!Int32.TryParse(tboxBatch.Text, out _))
            {
                AppLog.log.Error("The batch times must be a whole number!");
                return false;
            }
            else if (__CalibTable == null || __ValidTable == null)
            {
                AppLog.log.Error("Can't run the batch without the calibration and validation tables!");
                return false;
            }
            else return true;
        }

        private double[,] ConvertDataTable2NormailizedMatrix(DataTable normtable)
        {
            int imageNum = normtable.Rows.Count;
            int attriNum = normtable.Columns.Count;
            // The matrix is attribute-major, matrix[attribute, sample]. For example, 3 rows with 4
            // columns gives a [4,3] matrix.
            double[,] matrix = new double[attriNum, imageNum];

            for (int i = 0; i < imageNum; i++)
            {
                for (int j = 0; j < attriNum; j++)
                {
                    matrix[j, i] = Convert.ToDouble(normtable.Rows[i][j]);
                }
            }

            return matrix;
        }

        /// <summary>
        /// Same flow as btnExecute_Click, except that each run first draws new network sizes and
        /// also saves the parameters it used.
        /// </summary>
        private void btnRandomExecute_Click(object sender, EventArgs e)
        {
            if (checkInputs())
            {
                double[,] ranges; 

                DataTable normCalibTab = ExtractCalibDataTable(out ranges);
                DataTable normValidTab = ExtractNormalizedValidDataTable(ranges);

                // As in btnExecute_Click, a fresh copy per click keeps the run column names from
                // clashing with those of an earlier click.
                DataTable dt = __ValidTable.Copy();
                if (normCalibTab.Columns.Count != normValidTab.Columns.Count + 1)
                {
                    AppLog.log.Error("The attributes for the calibration and validation is not the same!");
                    MessageBox.Show("The attributes for the calibration and validation is not the same!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    //times to execute the process
                    int batchtimes = Int32.Parse(tboxBatch.Text);
                    //save path
                    string savePath = tboxSavePath.Text + @"\";
                    if (rbtnAINet.Checked)
                    {
                        for (int i = 0; i < batchtimes; i++)
                        {
                            //randomly assign the generation and number of antibodies
                            System.Random rd = new Random(Guid.NewGuid().GetHashCode());
                            // Each Random is seeded from a new Guid hash, so instances created in
                            // quick succession do not share a time-based seed. Next(10) returns 0
                            // to 9, so Generation and NumberofAB each fall in 10 to 19.
                            __AINetParam.Generation = 10 + rd.Next(10);
                            System.Random rd2 = new Random(Guid.NewGuid().GetHashCode());
                            __AINetParam.NumberofAB = 10 + rd2.Next(10);
                            // The clone count follows the antibody count by five, so it ranges 15
                            // to 24; a draw of 3 gives 13 antibodies and 18 clones.
                            __AINetParam.NumberofCloneAB = __AINetParam.NumberofAB + 5;
                            //train the AINet using nonsplit method.
                            AINet.AINet aiNet = new AINet.AINet(normCalibTab, __AINetParam);
                            aiNet.NonSplit();
                            aiNet.Process();//do the training
                            AINetModel model = aiNet.AINmodel;
                            model.RangesofAttributes = ranges;
                            //save the results
                            model.Save(savePath + "AINmodel" + i.ToString() + ".xml");
                            // Saved with the same run number as the model, so AINparameter3.xml
                            // records the sizes used to train AINmodel3.xml.
                            __AINetParam.Save(savePath + "AINparameter" + i.ToString() + ".xml");

                            //for validation
                            double[,] valids = ConvertDataTable2NormailizedMatrix(normValidTab);

                            //classification
                            Classifier classifier = new Classifier();
                            byte[] classificationResults = classifier.AINetClassify(valids, model);

                            //save results
                            AppendClassFieldtoDataTable(ref dt, classificationResults, "AINet" + i.ToString());
                        }
                        DataIO.DataIO csvio = new CSVIO();
                        csvio.Data = dt;
                        csvio.SavePath = savePath + "BatchClassification.csv";
                        csvio.save();
                    }
                    if (rbtnOptinc.Checked)
                    {
                        for (int i = 0; i < batchtimes; i++)
                        {
                            //randomly assign the generation and number of antibodies
                            System.Random rd = new Random(Guid.NewGuid().GetHashCode());
                            // The OPTINC branch draws its sizes the same way before each run, then
                            // trains with OPTINCprocess instead of Process.
                            __AINetParam.Generation = 10 + rd.Next(10);
                            System.Random rd2 = new Random(Guid.NewGuid().GetHashCode());
                            __AINetParam.NumberofAB = 10 + rd2.Next(10);
                            __AINetParam.NumberofCloneAB = __AINetParam.NumberofAB + 5;
                            //train the AINet using nonsplit method.
                            AINet.AINet aiNet = new AINet.AINet(normCalibTab, __AINetParam);
                            aiNet.NonSplit();
                            double ratioED;
                            double ratioSA;
                            aiNet.OPTINCprocess(out ratioED, out ratioSA);//do the training
                            AINetModel model = aiNet.AINmodel;
                            model.RangesofAttributes = ranges;
                            //save the results
                            model.Save(savePath + "AINmodel" + i.ToString() + ".xml");
                            // Both branches write parameter files under the same names, so a click
                            // in either mode overwrites earlier parameter files in that folder.
                            __AINetParam.Save(savePath + "AINparameter" + i.ToString() + ".xml");

                            //for validation
                            double[,] valids = ConvertDataTable2NormailizedMatrix(normValidTab);

                            //classification
                            Classifier classifier = new Classifier();
                            byte[] classificationResults = classifier.AINetClassify(valids, model);

                            //save results
                            AppendClassFieldtoDataTable(ref dt, classificationResults, "OPTINC" + i.ToString());
                        }
                        DataIO.DataIO csvio = new CSVIO();
                        csvio.Data = dt;
                        csvio.SavePath = savePath + "BatchClassification.csv";
                        csvio.save();
                    }
                }
                MessageBox.Show("Finish the batch process!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            else
            {
                MessageBox.Show("The input parameters are not valid, please check", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
        }
    }
}
