/*
 * Scores a classification against a reference class field of a table brought in through Importfrm,
 * whose Import event lands in AccessReference. AccessReference stores the table in __reference and
 * fills the attribute list and both class-field boxes with its column captions in column order.
 * The Assess click needs that table and a reference field, then adds one report per source: the
 * chosen assigned field when no model is set, and each of the AINet and SVM models that is set.
 * Each source yields a byte class per row, Assess counts these into a matrix, and Report appends
 * the text to one shared StringBuilder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using PRINORIA.AINet;
using PRINORIA.Classification;
using PRINORIA.DataIO;
using PRINORIA.PluginEngine;

namespace PRINORIA.SupervisedClassifier
{
    /// <summary>
    /// Scores classes against a reference class field of an imported table. With a trained model
    /// (Validate) the checked attributes are classified by the model; with none (Accuracy
    /// Assessment) another field holds the assigned classes. The confusion matrix is filled
    /// [assigned, reference] over the reference classes, as AINet.Validate fills it.
    /// </summary>
    public partial class AccuracyAssessmentFrm : Form
    {
        /// <summary>
        /// Null until the first import, which the Assess click checks; each new import replaces it.
        /// </summary>
        private DataTable __reference;
        /// <summary>
        /// The attribute ranges of the SVM training table; an AINet model carries its own.
        /// </summary>
        private double[,] __ranges;
        private AINetModel __AINmodel;
        private SVM.Model __SVMmodel;

        public AccuracyAssessmentFrm()
        {
            InitializeComponent();
            cboxFormat.SelectedIndex = 0;
        }

        /// <summary>
        /// These ranges are used only to normalise attributes for the SVM model; the parameterless
        /// constructor leaves them null.
        /// </summary>
        public AccuracyAssessmentFrm(double[,] ranges)
        {
            InitializeComponent();
            cboxFormat.SelectedIndex = 0;
            __ranges = ranges;
        }

        public AINetModel AINetModel
        {
            get { return __AINmodel; }
            set { __AINmodel = value; }
        }

        public SVM.Model SVMmodel
        {
            get { return __SVMmodel; }
            set { __SVMmodel = value; }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            var imp = new Importfrm(cboxFormat.Text);
            // Every import raised by this Importfrm reaches AccessReference.
            imp.Import += AccessReference;
            imp.Show();
        }

        /// <summary>
        /// Lists the columns of the imported table, all checked, and offers each as a class field.
        /// </summary>
        public void AccessReference(object sender, Importfrm.DataEvents e)
        {
            __reference = e.reference;
            cboxReference.Items.Clear();
            cboxAssigned.Items.Clear();
            lViewAttributes.View = View.Details;
            lViewAttributes.GridLines = true;
            lViewAttributes.Items.Clear();
            lViewAttributes.Columns.Clear();
            lViewAttributes.Columns.Add("Attribute Name", 150, HorizontalAlignment.Left);
            lViewAttributes.Columns.Add("Attribute Type", 150, HorizontalAlignment.Left);
            for (int i = 0; i < __reference.Columns.Count; i++)
            {
                var listViewItem = new ListViewItem(__reference.Columns[i].Caption);
                listViewItem.SubItems.Add(__reference.Columns[i].DataType.ToString());
                lViewAttributes.Items.Add(listViewItem);
                // Every column starts checked, the class fields too, so NormalizedAttributes feeds
                // all columns to a model unless the user unchecks some.
                lViewAttributes.Items[i].Checked = true;
                // Both boxes list captions in column order; FieldIndex maps a chosen caption back
                // to its column.
                cboxReference.Items.Add(__reference.Columns[i].Caption);
                cboxAssigned.Items.Add(__reference.Columns[i].Caption);
            }
        }

        private void btnAssess_Click(object sender, EventArgs e)
        {
            if (__reference == null || cboxReference.Text == "")
            {
                MessageBox.Show("Import a table and choose the reference class field first.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // With a model set, the assigned field is not needed.
            if (__AINmodel == null && __SVMmodel == null && cboxAssigned.Text == "")
            {
                MessageBox.Show("No model is trained: choose the field that holds the assigned classes.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                Preprocessor pp = new Preprocessor();
                int referenceIndex = FieldIndex(cboxReference.Text);
                IList<int> classes = pp.GetClasses(__reference, referenceIndex);
                StringBuilder sb = new StringBuilder();
                // The three branches do not exclude one another: with both models set, two reports
                // are appended in turn.
                if (__AINmodel == null && __SVMmodel == null)
                {
                    int assignedIndex = FieldIndex(cboxAssigned.Text);
                    byte[] assigned = new byte[__reference.Rows.Count];
                    for (int i = 0; i < assigned.Length; i++)
                        assigned[i] = Convert.ToByte(__reference.Rows[i][assignedIndex]);
                    Report(sb, "Accuracy of " + cboxAssigned.Text, classes, Assess(classes, referenceIndex, assigned));
                }
                if (__AINmodel != null)
                {
                    // The AINet model normalises with the ranges it carries.
                    byte[] assigned = new Classifier().AINetClassify(NormalizedAttributes(__AINmodel.RangesofAttributes), __AINmodel);
                    Report(sb, "Validation of the AINet model", classes, Assess(classes, referenceIndex, assigned));
                }
                if (__SVMmodel != null)
                {
                    // The SVM model normalises with the ranges given to the constructor.
                    byte[] assigned = new Classifier().SVMClassify(NormalizedAttributes(__ranges), __SVMmodel);
                    Report(sb, "Validation of the SVM model", classes, Assess(classes, referenceIndex, assigned));
                }
                rtBoxAccuracy.Text = sb.ToString();
            }
            catch (Exception ex)
            {
                AppLog.log.Error("Failed to assess the accuracy. Because " + ex.Message);
                MessageBox.Show("Failed to assess the accuracy: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Linear scan returning the first column whose caption matches, so of two equal captions
        /// the first wins; a caption not in the table runs past the last column and throws.
        /// </summary>
        private int FieldIndex(string caption)
        {
            int index = 0;
            while (__reference.Columns[index].Caption != caption)
                index++;
            return index;
        }

        /// <summary>
        /// The checked attributes normalised with the ranges, as [attribute, sample].
        /// </summary>
        private double[,] NormalizedAttributes(double[,] ranges)
        {
            // List item i stands for column i, since AccessReference added items in column order.
            IList<int> index = new List<int>();
            for (int i = 0; i < lViewAttributes.Items.Count; i++)
            {
                if (lViewAttributes.Items[i].Checked)
                    index.Add(i);
            }
            Preprocessor pp = new Preprocessor();
            DataTable attributes = pp.ExtractReference(__reference, index);
            pp.Normailize(ref attributes, ranges);
            // Transposed to [attribute, sample]: 3 checked columns and 100 rows give a 3 by 100
            // matrix.
            double[,] matrix = new double[attributes.Columns.Count, attributes.Rows.Count];
            for (int i = 0; i < attributes.Rows.Count; i++)
            {
                for (int j = 0; j < attributes.Columns.Count; j++)
                    matrix[j, i] = Convert.ToDouble(attributes.Rows[i][j]);
            }
            return matrix;
        }

        /// <summary>
        /// Counts each row at [assigned, reference], indexed by the position of its classes in
        /// classes; an assigned class that is not a reference class is not counted.
        /// </summary>
        private Accuracy Assess(IList<int> classes, int referenceIndex, byte[] assigned)
        {
            // Square, one row and one column per reference class, in the order of classes.
            int[,] matrix = new int[classes.Count, classes.Count];
            for (int r = 0; r < __reference.Rows.Count; r++)
            {
                int reference = Convert.ToInt16(__reference.Rows[r][referenceIndex]);
                int i = classes.IndexOf(reference);
                // The byte is widened to int for the lookup. Example: classes {1, 2, 5}, reference
                // 5 and assigned 2 give i = 2, j = 1, so matrix[1, 2] grows by one.
                int j = classes.IndexOf(assigned[r]);
                // A row whose reference class or assigned class is not in classes is left out of
                // every cell.
                if (i >= 0 && j >= 0)
                    matrix[j, i]++;
            }
            return new Accuracy(matrix);
        }

        private void Report(StringBuilder sb, string title, IList<int> classes, Accuracy accuracy)
        {
            // Reports accumulate in sb, one after another, before the Assess click shows them all.
            sb.Append(title + "\n");
            sb.Append("(rows: assigned classes, columns: reference classes)\n");
            sb.Append(SCMainFrm.AccuracyReport(classes, accuracy));
        }
    }
}
