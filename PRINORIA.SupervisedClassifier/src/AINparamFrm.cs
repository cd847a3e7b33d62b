using System;
using System.Windows.Forms;
using PRINORIA.AINet;

namespace PRINORIA.SupervisedClassifier
{
    /// <summary>
    /// Edits the AINet training parameters.
    /// </summary>
    public partial class AINparamFrm : Form
    {
        private AINetParameters __AINparam;

        /// <summary>
        /// Carries the parameter object after the form has written its values into it.
        /// </summary>
        public class AINetParamArgs : EventArgs
        {
            private AINetParameters __AINparameter;

            public AINetParamArgs(AINetParameters AINparameter)
            {
                __AINparameter = AINparameter;
            }

            public AINetParameters AINparameter { get { return __AINparameter; } }
        }

        public delegate void AINparamEvent(object sender, AINetParamArgs e);
        public AINparamEvent ParameterChange;

        public AINparamFrm(AINetParameters AINparam)
        {
            InitializeComponent();
            __AINparam = AINparam;
            nudGeneration.Value = AINparam.Generation;
            nudAntibodies.Value = AINparam.NumberofAB;
            nudClones.Value = AINparam.NumberofCloneAB;
            nudSelection.Value = (decimal)AINparam.selectionRatio;
            nudMutation.Value = (decimal)AINparam.mutationRatio;
            chkFixMutation.Checked = AINparam.FixMutationRate;
            nudED.Value = (decimal)AINparam.EDratio;
            nudSA.Value = (decimal)AINparam.SAMratio;
        }

        public void On_ParameterChange(AINetParamArgs e)
        {
            if (ParameterChange != null)
            {
                ParameterChange(this, e);
            }
        }

        private void nudED_ValueChanged(object sender, EventArgs e)
        {
            // The two distance weights sum to 1, as AINetParameters keeps them.
            nudSA.Value = 1 - nudED.Value;
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            // The values are written into the object the form was opened with; setting EDratio
            // also sets SAMratio.
            __AINparam.Generation = (int)nudGeneration.Value;
            __AINparam.NumberofAB = (int)nudAntibodies.Value;
            __AINparam.NumberofCloneAB = (int)nudClones.Value;
            __AINparam.selectionRatio = (double)nudSelection.Value;
            __AINparam.mutationRatio = (double)nudMutation.Value;
            __AINparam.FixMutationRate = chkFixMutation.Checked;
            __AINparam.EDratio = (double)nudED.Value;
            On_ParameterChange(new AINetParamArgs(__AINparam));
            this.Close();
        }
    }
}
