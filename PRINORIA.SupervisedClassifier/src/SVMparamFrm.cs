/*
 * Shows an SVM.Parameter's kernel type, degree, coefficient 0, C and gamma in the form's controls.
 * On Set, it writes the controls back into that same parameter object, raises ParameterSet with it
 * and closes the form. The parameterless constructor starts from a new SVM.Parameter.
 */
using System;
using System.Windows.Forms;

namespace PRINORIA.SupervisedClassifier
{
    /// <summary>
    /// Edits the SVM kernel and its parameters.
    /// </summary>
    public partial class SVMparamFrm : Form
    {
        private SVM.Parameter __SVMparam;

        /// <summary>
        /// Carries the parameter object after the form has written its values into it.
        /// </summary>
        public class SVMargs : EventArgs
        {
            private SVM.Parameter __SVMparameter;

            public SVMargs(SVM.Parameter SVMparameter)
            {
                __SVMparameter = SVMparameter;
            }

            public SVM.Parameter SVMparameter { get { return __SVMparameter; } }
        }

        public delegate void SVMparamEvent(object sender, SVMargs e);
        public SVMparamEvent ParameterSet;

        public SVMparamFrm()
            : this(new SVM.Parameter())
        {
        }

        public SVMparamFrm(SVM.Parameter SVMparam)
        {
            InitializeComponent();
            __SVMparam = SVMparam;
            // The kernel names listed are the KernelType names, as the parameter file stores them.
            cboxKernel.SelectedItem = SVMparam.KernelType.ToString();
            // NumericUpDown.Value throws ArgumentOutOfRangeException for a value outside the
            // control's Minimum to Maximum, so a parameter beyond those bounds stops the
            // constructor.
            nudDegree.Value = SVMparam.Degree;
            // The cast to decimal throws OverflowException for NaN, infinity or a double beyond
            // decimal's range.
            nudBias.Value = (decimal)SVMparam.Coefficient0;
            nudPenalty.Value = (decimal)SVMparam.C;
            nudGamma.Value = (decimal)SVMparam.Gamma;
        }

        public void On_ParameterSet(SVMargs e)
        {
            if (ParameterSet != null)
            {
                ParameterSet(this, e);
            }
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            // Enum.Parse throws ArgumentException when the combo box text names no KernelType, as
            // when it is empty.
            __SVMparam.KernelType = (SVM.KernelType)Enum.Parse(typeof(SVM.KernelType), cboxKernel.Text);
            __SVMparam.Degree = (int)nudDegree.Value;
            __SVMparam.Coefficient0 = (double)nudBias.Value;
            __SVMparam.C = (double)nudPenalty.Value;
            __SVMparam.Gamma = (double)nudGamma.Value;
            // Handlers run before Close, so if one throws the form stays open.
            On_ParameterSet(new SVMargs(__SVMparam));
            this.Close();
        }
    }
}
