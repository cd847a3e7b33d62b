using System;
using System.Data;
using System.Windows.Forms;

namespace PRINORIA.SupervisedClassifier
{
    /// <summary>
    /// Picks the two attributes of a scatter plot and whether all samples share one label.
    /// </summary>
    public partial class AttributesSelectFrm : Form
    {
        /// <summary>
        /// Carries the column indexes of the X and Y attributes in the table the form was opened
        /// with, and whether every class is drawn as one series.
        /// </summary>
        public class PlotAttributesEventArgs : EventArgs
        {
            private int __xField;
            private int __yField;
            private bool __useSameLabel;

            public PlotAttributesEventArgs(int xField, int yField, bool useSameLabel)
            {
                __xField = xField;
                __yField = yField;
                __useSameLabel = useSameLabel;
            }

            public int IndexforXField { get { return __xField; } }
            public int IndexforYField { get { return __yField; } }
            public bool UseSameLabel { get { return __useSameLabel; } }
        }

        public delegate void AttributesSetEvent(object sender, PlotAttributesEventArgs e);
        public AttributesSetEvent AttributesSet;

        public AttributesSelectFrm(DataTable reference)
        {
            InitializeComponent();
            // Both lists hold every column in table order, so a list index is a column index.
            for (int i = 0; i < reference.Columns.Count; i++)
            {
                cboxXField.Items.Add(reference.Columns[i].Caption);
                cboxYField.Items.Add(reference.Columns[i].Caption);
            }
            cboxXField.SelectedIndex = 0;
            cboxYField.SelectedIndex = reference.Columns.Count > 1 ? 1 : 0;
        }

        public void On_AttributesSet(PlotAttributesEventArgs e)
        {
            if (AttributesSet != null)
            {
                AttributesSet(this, e);
            }
        }

        private void btnPlot_Click(object sender, EventArgs e)
        {
            // The form stays open so that further pairs can be plotted.
            On_AttributesSet(new PlotAttributesEventArgs(cboxXField.SelectedIndex, cboxYField.SelectedIndex, chkSameLabel.Checked));
        }
    }
}
