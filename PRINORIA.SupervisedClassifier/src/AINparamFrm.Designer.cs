namespace PRINORIA.SupervisedClassifier
{
    partial class AINparamFrm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblGeneration = new System.Windows.Forms.Label();
            this.nudGeneration = new System.Windows.Forms.NumericUpDown();
            this.lblAntibodies = new System.Windows.Forms.Label();
            this.nudAntibodies = new System.Windows.Forms.NumericUpDown();
            this.lblClones = new System.Windows.Forms.Label();
            this.nudClones = new System.Windows.Forms.NumericUpDown();
            this.lblSelection = new System.Windows.Forms.Label();
            this.nudSelection = new System.Windows.Forms.NumericUpDown();
            this.lblMutation = new System.Windows.Forms.Label();
            this.nudMutation = new System.Windows.Forms.NumericUpDown();
            this.chkFixMutation = new System.Windows.Forms.CheckBox();
            this.lblED = new System.Windows.Forms.Label();
            this.nudED = new System.Windows.Forms.NumericUpDown();
            this.lblSA = new System.Windows.Forms.Label();
            this.nudSA = new System.Windows.Forms.NumericUpDown();
            this.btnSet = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudGeneration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAntibodies)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudClones)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSelection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMutation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSA)).BeginInit();
            this.SuspendLayout();
            // 
            // lblGeneration
            // 
            this.lblGeneration.AutoSize = true;
            this.lblGeneration.Location = new System.Drawing.Point(12, 18);
            this.lblGeneration.Name = "lblGeneration";
            this.lblGeneration.Size = new System.Drawing.Size(150, 16);
            this.lblGeneration.TabIndex = 0;
            this.lblGeneration.Text = "Generations:";
            // 
            // nudGeneration
            // 
            this.nudGeneration.Maximum = new decimal(new int[] {100000, 0, 0, 0});
            this.nudGeneration.Location = new System.Drawing.Point(180, 15);
            this.nudGeneration.Name = "nudGeneration";
            this.nudGeneration.Size = new System.Drawing.Size(120, 23);
            this.nudGeneration.TabIndex = 1;
            // 
            // lblAntibodies
            // 
            this.lblAntibodies.AutoSize = true;
            this.lblAntibodies.Location = new System.Drawing.Point(12, 54);
            this.lblAntibodies.Name = "lblAntibodies";
            this.lblAntibodies.Size = new System.Drawing.Size(150, 16);
            this.lblAntibodies.TabIndex = 2;
            this.lblAntibodies.Text = "Number of antibodies:";
            // 
            // nudAntibodies
            // 
            this.nudAntibodies.Maximum = new decimal(new int[] {100000, 0, 0, 0});
            this.nudAntibodies.Location = new System.Drawing.Point(180, 51);
            this.nudAntibodies.Name = "nudAntibodies";
            this.nudAntibodies.Size = new System.Drawing.Size(120, 23);
            this.nudAntibodies.TabIndex = 3;
            // 
            // lblClones
            // 
            this.lblClones.AutoSize = true;
            this.lblClones.Location = new System.Drawing.Point(12, 90);
            this.lblClones.Name = "lblClones";
            this.lblClones.Size = new System.Drawing.Size(150, 16);
            this.lblClones.TabIndex = 4;
            this.lblClones.Text = "Number of clones:";
            // 
            // nudClones
            // 
            this.nudClones.Maximum = new decimal(new int[] {100000, 0, 0, 0});
            this.nudClones.Location = new System.Drawing.Point(180, 87);
            this.nudClones.Name = "nudClones";
            this.nudClones.Size = new System.Drawing.Size(120, 23);
            this.nudClones.TabIndex = 5;
            // 
            // lblSelection
            // 
            this.lblSelection.AutoSize = true;
            this.lblSelection.Location = new System.Drawing.Point(12, 126);
            this.lblSelection.Name = "lblSelection";
            this.lblSelection.Size = new System.Drawing.Size(150, 16);
            this.lblSelection.TabIndex = 6;
            this.lblSelection.Text = "Selection ratio:";
            // 
            // nudSelection
            // 
            this.nudSelection.DecimalPlaces = 2;
            this.nudSelection.Increment = new decimal(new int[] {5, 0, 0, 131072});
            this.nudSelection.Maximum = new decimal(new int[] {1, 0, 0, 0});
            this.nudSelection.Location = new System.Drawing.Point(180, 123);
            this.nudSelection.Name = "nudSelection";
            this.nudSelection.Size = new System.Drawing.Size(120, 23);
            this.nudSelection.TabIndex = 7;
            // 
            // lblMutation
            // 
            this.lblMutation.AutoSize = true;
            this.lblMutation.Location = new System.Drawing.Point(12, 162);
            this.lblMutation.Name = "lblMutation";
            this.lblMutation.Size = new System.Drawing.Size(150, 16);
            this.lblMutation.TabIndex = 8;
            this.lblMutation.Text = "Mutation ratio:";
            // 
            // nudMutation
            // 
            this.nudMutation.DecimalPlaces = 2;
            this.nudMutation.Increment = new decimal(new int[] {5, 0, 0, 131072});
            this.nudMutation.Maximum = new decimal(new int[] {1, 0, 0, 0});
            this.nudMutation.Location = new System.Drawing.Point(180, 159);
            this.nudMutation.Name = "nudMutation";
            this.nudMutation.Size = new System.Drawing.Size(120, 23);
            this.nudMutation.TabIndex = 9;
            // 
            // chkFixMutation
            // 
            this.chkFixMutation.AutoSize = true;
            this.chkFixMutation.Text = "Fixed mutation ratio";
            this.chkFixMutation.UseVisualStyleBackColor = true;
            this.chkFixMutation.Location = new System.Drawing.Point(15, 195);
            this.chkFixMutation.Name = "chkFixMutation";
            this.chkFixMutation.Size = new System.Drawing.Size(250, 23);
            this.chkFixMutation.TabIndex = 10;
            // 
            // lblED
            // 
            this.lblED.AutoSize = true;
            this.lblED.Location = new System.Drawing.Point(12, 234);
            this.lblED.Name = "lblED";
            this.lblED.Size = new System.Drawing.Size(150, 16);
            this.lblED.TabIndex = 11;
            this.lblED.Text = "Euclidean distance ratio:";
            // 
            // nudED
            // 
            this.nudED.DecimalPlaces = 2;
            this.nudED.Increment = new decimal(new int[] {5, 0, 0, 131072});
            this.nudED.Maximum = new decimal(new int[] {1, 0, 0, 0});
            this.nudED.ValueChanged += new System.EventHandler(this.nudED_ValueChanged);
            this.nudED.Location = new System.Drawing.Point(180, 231);
            this.nudED.Name = "nudED";
            this.nudED.Size = new System.Drawing.Size(120, 23);
            this.nudED.TabIndex = 12;
            // 
            // lblSA
            // 
            this.lblSA.AutoSize = true;
            this.lblSA.Location = new System.Drawing.Point(12, 270);
            this.lblSA.Name = "lblSA";
            this.lblSA.Size = new System.Drawing.Size(150, 16);
            this.lblSA.TabIndex = 13;
            this.lblSA.Text = "Spectral angle ratio:";
            // 
            // nudSA
            // 
            this.nudSA.DecimalPlaces = 2;
            this.nudSA.Increment = new decimal(new int[] {5, 0, 0, 131072});
            this.nudSA.Maximum = new decimal(new int[] {1, 0, 0, 0});
            this.nudSA.Enabled = false;
            this.nudSA.Location = new System.Drawing.Point(180, 267);
            this.nudSA.Name = "nudSA";
            this.nudSA.Size = new System.Drawing.Size(120, 23);
            this.nudSA.TabIndex = 14;
            // 
            // btnSet
            // 
            this.btnSet.Location = new System.Drawing.Point(188, 307);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(112, 31);
            this.btnSet.TabIndex = 15;
            this.btnSet.Text = "SET";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // AINparamFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(316, 353);
            this.Controls.Add(this.btnSet);
            this.Controls.Add(this.nudSA);
            this.Controls.Add(this.lblSA);
            this.Controls.Add(this.nudED);
            this.Controls.Add(this.lblED);
            this.Controls.Add(this.chkFixMutation);
            this.Controls.Add(this.nudMutation);
            this.Controls.Add(this.lblMutation);
            this.Controls.Add(this.nudSelection);
            this.Controls.Add(this.lblSelection);
            this.Controls.Add(this.nudClones);
            this.Controls.Add(this.lblClones);
            this.Controls.Add(this.nudAntibodies);
            this.Controls.Add(this.lblAntibodies);
            this.Controls.Add(this.nudGeneration);
            this.Controls.Add(this.lblGeneration);
            this.Font = new System.Drawing.Font("Times New Roman", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "AINparamFrm";
            this.Text = "AINet Parameters";
            ((System.ComponentModel.ISupportInitialize)(this.nudGeneration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAntibodies)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudClones)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSelection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMutation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSA)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblGeneration;
        private System.Windows.Forms.NumericUpDown nudGeneration;
        private System.Windows.Forms.Label lblAntibodies;
        private System.Windows.Forms.NumericUpDown nudAntibodies;
        private System.Windows.Forms.Label lblClones;
        private System.Windows.Forms.NumericUpDown nudClones;
        private System.Windows.Forms.Label lblSelection;
        private System.Windows.Forms.NumericUpDown nudSelection;
        private System.Windows.Forms.Label lblMutation;
        private System.Windows.Forms.NumericUpDown nudMutation;
        private System.Windows.Forms.CheckBox chkFixMutation;
        private System.Windows.Forms.Label lblED;
        private System.Windows.Forms.NumericUpDown nudED;
        private System.Windows.Forms.Label lblSA;
        private System.Windows.Forms.NumericUpDown nudSA;
        private System.Windows.Forms.Button btnSet;
    }
}
