namespace PRINORIA.SupervisedClassifier
{
    partial class SVMparamFrm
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
            this.lblKernel = new System.Windows.Forms.Label();
            this.cboxKernel = new System.Windows.Forms.ComboBox();
            this.lblDegree = new System.Windows.Forms.Label();
            this.nudDegree = new System.Windows.Forms.NumericUpDown();
            this.lblBias = new System.Windows.Forms.Label();
            this.nudBias = new System.Windows.Forms.NumericUpDown();
            this.lblPenalty = new System.Windows.Forms.Label();
            this.nudPenalty = new System.Windows.Forms.NumericUpDown();
            this.lblGamma = new System.Windows.Forms.Label();
            this.nudGamma = new System.Windows.Forms.NumericUpDown();
            this.btnSet = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudDegree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBias)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPenalty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGamma)).BeginInit();
            this.SuspendLayout();
            // 
            // lblKernel
            // 
            this.lblKernel.AutoSize = true;
            this.lblKernel.Location = new System.Drawing.Point(12, 18);
            this.lblKernel.Name = "lblKernel";
            this.lblKernel.Size = new System.Drawing.Size(150, 16);
            this.lblKernel.TabIndex = 0;
            this.lblKernel.Text = "Kernel function:";
            // 
            // cboxKernel
            // 
            this.cboxKernel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboxKernel.FormattingEnabled = true;
            this.cboxKernel.Items.AddRange(new object[] {
            "LINEAR",
            "POLY",
            "RBF",
            "SIGMOID"});
            this.cboxKernel.Location = new System.Drawing.Point(180, 15);
            this.cboxKernel.Name = "cboxKernel";
            this.cboxKernel.Size = new System.Drawing.Size(120, 23);
            this.cboxKernel.TabIndex = 1;
            // 
            // lblDegree
            // 
            this.lblDegree.AutoSize = true;
            this.lblDegree.Location = new System.Drawing.Point(12, 54);
            this.lblDegree.Name = "lblDegree";
            this.lblDegree.Size = new System.Drawing.Size(150, 16);
            this.lblDegree.TabIndex = 2;
            this.lblDegree.Text = "Degree of polynomial:";
            // 
            // nudDegree
            // 
            this.nudDegree.Maximum = new decimal(new int[] {100, 0, 0, 0});
            this.nudDegree.Location = new System.Drawing.Point(180, 51);
            this.nudDegree.Name = "nudDegree";
            this.nudDegree.Size = new System.Drawing.Size(120, 23);
            this.nudDegree.TabIndex = 3;
            // 
            // lblBias
            // 
            this.lblBias.AutoSize = true;
            this.lblBias.Location = new System.Drawing.Point(12, 90);
            this.lblBias.Name = "lblBias";
            this.lblBias.Size = new System.Drawing.Size(150, 16);
            this.lblBias.TabIndex = 4;
            this.lblBias.Text = "Bias (coefficient 0):";
            // 
            // nudBias
            // 
            this.nudBias.DecimalPlaces = 4;
            this.nudBias.Increment = new decimal(new int[] {1, 0, 0, 65536});
            this.nudBias.Maximum = new decimal(new int[] {100000, 0, 0, 0});
            this.nudBias.Minimum = new decimal(new int[] {100000, 0, 0, -2147483648});
            this.nudBias.Location = new System.Drawing.Point(180, 87);
            this.nudBias.Name = "nudBias";
            this.nudBias.Size = new System.Drawing.Size(120, 23);
            this.nudBias.TabIndex = 5;
            // 
            // lblPenalty
            // 
            this.lblPenalty.AutoSize = true;
            this.lblPenalty.Location = new System.Drawing.Point(12, 126);
            this.lblPenalty.Name = "lblPenalty";
            this.lblPenalty.Size = new System.Drawing.Size(150, 16);
            this.lblPenalty.TabIndex = 6;
            this.lblPenalty.Text = "Penalty (C):";
            // 
            // nudPenalty
            // 
            this.nudPenalty.DecimalPlaces = 4;
            this.nudPenalty.Maximum = new decimal(new int[] {1000000, 0, 0, 0});
            this.nudPenalty.Location = new System.Drawing.Point(180, 123);
            this.nudPenalty.Name = "nudPenalty";
            this.nudPenalty.Size = new System.Drawing.Size(120, 23);
            this.nudPenalty.TabIndex = 7;
            // 
            // lblGamma
            // 
            this.lblGamma.AutoSize = true;
            this.lblGamma.Location = new System.Drawing.Point(12, 162);
            this.lblGamma.Name = "lblGamma";
            this.lblGamma.Size = new System.Drawing.Size(150, 16);
            this.lblGamma.TabIndex = 8;
            this.lblGamma.Text = "Gamma:";
            // 
            // nudGamma
            // 
            this.nudGamma.DecimalPlaces = 6;
            this.nudGamma.Increment = new decimal(new int[] {1, 0, 0, 131072});
            this.nudGamma.Maximum = new decimal(new int[] {100000, 0, 0, 0});
            this.nudGamma.Location = new System.Drawing.Point(180, 159);
            this.nudGamma.Name = "nudGamma";
            this.nudGamma.Size = new System.Drawing.Size(120, 23);
            this.nudGamma.TabIndex = 9;
            // 
            // btnSet
            // 
            this.btnSet.Location = new System.Drawing.Point(188, 199);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(112, 31);
            this.btnSet.TabIndex = 10;
            this.btnSet.Text = "SET";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // SVMparamFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(316, 245);
            this.Controls.Add(this.btnSet);
            this.Controls.Add(this.nudGamma);
            this.Controls.Add(this.lblGamma);
            this.Controls.Add(this.nudPenalty);
            this.Controls.Add(this.lblPenalty);
            this.Controls.Add(this.nudBias);
            this.Controls.Add(this.lblBias);
            this.Controls.Add(this.nudDegree);
            this.Controls.Add(this.lblDegree);
            this.Controls.Add(this.cboxKernel);
            this.Controls.Add(this.lblKernel);
            this.Font = new System.Drawing.Font("Times New Roman", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "SVMparamFrm";
            this.Text = "SVM Parameters";
            ((System.ComponentModel.ISupportInitialize)(this.nudDegree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBias)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPenalty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGamma)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblKernel;
        private System.Windows.Forms.ComboBox cboxKernel;
        private System.Windows.Forms.Label lblDegree;
        private System.Windows.Forms.NumericUpDown nudDegree;
        private System.Windows.Forms.Label lblBias;
        private System.Windows.Forms.NumericUpDown nudBias;
        private System.Windows.Forms.Label lblPenalty;
        private System.Windows.Forms.NumericUpDown nudPenalty;
        private System.Windows.Forms.Label lblGamma;
        private System.Windows.Forms.NumericUpDown nudGamma;
        private System.Windows.Forms.Button btnSet;
    }
}
