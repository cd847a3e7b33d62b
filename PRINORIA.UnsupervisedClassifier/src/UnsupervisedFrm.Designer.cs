namespace PRINORIA.UnsupervisedClassifier
{
    partial class UnsupervisedFrm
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
            this.lblclasses = new System.Windows.Forms.Label();
            this.lbled = new System.Windows.Forms.Label();
            this.lblsa = new System.Windows.Forms.Label();
            this.lblrs = new System.Windows.Forms.Label();
            this.lbloutput = new System.Windows.Forms.Label();
            this.numclasses = new System.Windows.Forms.NumericUpDown();
            this.numed = new System.Windows.Forms.NumericUpDown();
            this.numsa = new System.Windows.Forms.NumericUpDown();
            this.numrs = new System.Windows.Forms.NumericUpDown();
            this.txtoutput = new System.Windows.Forms.TextBox();
            this.btnoutput = new System.Windows.Forms.Button();
            this.btnrun = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numclasses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numsa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numrs)).BeginInit();
            this.SuspendLayout();
            // 
            // lblclasses
            // 
            this.lblclasses.AutoSize = true;
            this.lblclasses.Location = new System.Drawing.Point(12, 18);
            this.lblclasses.Name = "lblclasses";
            this.lblclasses.Size = new System.Drawing.Size(110, 16);
            this.lblclasses.TabIndex = 0;
            this.lblclasses.Text = "Number of classes:";
            // 
            // lbled
            // 
            this.lbled.AutoSize = true;
            this.lbled.Location = new System.Drawing.Point(12, 56);
            this.lbled.Name = "lbled";
            this.lbled.Size = new System.Drawing.Size(150, 16);
            this.lbled.TabIndex = 1;
            this.lbled.Text = "Euclidean distance ratio:";
            // 
            // lblsa
            // 
            this.lblsa.AutoSize = true;
            this.lblsa.Location = new System.Drawing.Point(12, 94);
            this.lblsa.Name = "lblsa";
            this.lblsa.Size = new System.Drawing.Size(130, 16);
            this.lblsa.TabIndex = 2;
            this.lblsa.Text = "Spectral angle ratio:";
            // 
            // lblrs
            // 
            this.lblrs.AutoSize = true;
            this.lblrs.Location = new System.Drawing.Point(12, 132);
            this.lblrs.Name = "lblrs";
            this.lblrs.Size = new System.Drawing.Size(100, 16);
            this.lblrs.TabIndex = 3;
            this.lblrs.Text = "R square ratio:";
            // 
            // lbloutput
            // 
            this.lbloutput.AutoSize = true;
            this.lbloutput.Location = new System.Drawing.Point(12, 170);
            this.lbloutput.Name = "lbloutput";
            this.lbloutput.Size = new System.Drawing.Size(70, 16);
            this.lbloutput.TabIndex = 4;
            this.lbloutput.Text = "Output file:";
            // 
            // numclasses
            // 
            this.numclasses.Location = new System.Drawing.Point(180, 14);
            this.numclasses.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numclasses.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numclasses.Name = "numclasses";
            this.numclasses.Size = new System.Drawing.Size(120, 23);
            this.numclasses.TabIndex = 5;
            this.numclasses.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // numed
            // 
            this.numed.DecimalPlaces = 2;
            this.numed.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numed.Location = new System.Drawing.Point(180, 52);
            this.numed.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numed.Name = "numed";
            this.numed.Size = new System.Drawing.Size(120, 23);
            this.numed.TabIndex = 6;
            this.numed.Value = new decimal(new int[] { 8, 0, 0, 65536 });
            // 
            // numsa
            // 
            this.numsa.DecimalPlaces = 2;
            this.numsa.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numsa.Location = new System.Drawing.Point(180, 90);
            this.numsa.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numsa.Name = "numsa";
            this.numsa.Size = new System.Drawing.Size(120, 23);
            this.numsa.TabIndex = 7;
            this.numsa.Value = new decimal(new int[] { 2, 0, 0, 65536 });
            // 
            // numrs
            // 
            this.numrs.DecimalPlaces = 2;
            this.numrs.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numrs.Location = new System.Drawing.Point(180, 128);
            this.numrs.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numrs.Name = "numrs";
            this.numrs.Size = new System.Drawing.Size(120, 23);
            this.numrs.TabIndex = 8;
            // 
            // txtoutput
            // 
            this.txtoutput.Location = new System.Drawing.Point(88, 166);
            this.txtoutput.Name = "txtoutput";
            this.txtoutput.Size = new System.Drawing.Size(212, 23);
            this.txtoutput.TabIndex = 9;
            // 
            // btnoutput
            // 
            this.btnoutput.Location = new System.Drawing.Point(306, 164);
            this.btnoutput.Name = "btnoutput";
            this.btnoutput.Size = new System.Drawing.Size(36, 27);
            this.btnoutput.TabIndex = 10;
            this.btnoutput.Text = "...";
            this.btnoutput.UseVisualStyleBackColor = true;
            this.btnoutput.Click += new System.EventHandler(this.btnoutput_Click);
            // 
            // btnrun
            // 
            this.btnrun.Location = new System.Drawing.Point(230, 210);
            this.btnrun.Name = "btnrun";
            this.btnrun.Size = new System.Drawing.Size(112, 31);
            this.btnrun.TabIndex = 11;
            this.btnrun.Text = "Classify";
            this.btnrun.UseVisualStyleBackColor = true;
            this.btnrun.Click += new System.EventHandler(this.btnrun_Click);
            // 
            // UnsupervisedFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(354, 253);
            this.Controls.Add(this.btnrun);
            this.Controls.Add(this.btnoutput);
            this.Controls.Add(this.txtoutput);
            this.Controls.Add(this.numrs);
            this.Controls.Add(this.numsa);
            this.Controls.Add(this.numed);
            this.Controls.Add(this.numclasses);
            this.Controls.Add(this.lbloutput);
            this.Controls.Add(this.lblrs);
            this.Controls.Add(this.lblsa);
            this.Controls.Add(this.lbled);
            this.Controls.Add(this.lblclasses);
            this.Font = new System.Drawing.Font("Times New Roman", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "UnsupervisedFrm";
            this.Text = "Unsupervised Classification";
            ((System.ComponentModel.ISupportInitialize)(this.numclasses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numsa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numrs)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblclasses;
        private System.Windows.Forms.Label lbled;
        private System.Windows.Forms.Label lblsa;
        private System.Windows.Forms.Label lblrs;
        private System.Windows.Forms.Label lbloutput;
        private System.Windows.Forms.NumericUpDown numclasses;
        private System.Windows.Forms.NumericUpDown numed;
        private System.Windows.Forms.NumericUpDown numsa;
        private System.Windows.Forms.NumericUpDown numrs;
        private System.Windows.Forms.TextBox txtoutput;
        private System.Windows.Forms.Button btnoutput;
        private System.Windows.Forms.Button btnrun;
    }
}
