namespace PRINORIA.SupervisedClassifier
{
    partial class AttributesSelectFrm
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
            this.lblXField = new System.Windows.Forms.Label();
            this.lblYField = new System.Windows.Forms.Label();
            this.cboxXField = new System.Windows.Forms.ComboBox();
            this.cboxYField = new System.Windows.Forms.ComboBox();
            this.chkSameLabel = new System.Windows.Forms.CheckBox();
            this.btnPlot = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblXField
            // 
            this.lblXField.AutoSize = true;
            this.lblXField.Location = new System.Drawing.Point(12, 18);
            this.lblXField.Name = "lblXField";
            this.lblXField.Size = new System.Drawing.Size(80, 16);
            this.lblXField.TabIndex = 0;
            this.lblXField.Text = "X attribute:";
            // 
            // lblYField
            // 
            this.lblYField.AutoSize = true;
            this.lblYField.Location = new System.Drawing.Point(12, 62);
            this.lblYField.Name = "lblYField";
            this.lblYField.Size = new System.Drawing.Size(80, 16);
            this.lblYField.TabIndex = 1;
            this.lblYField.Text = "Y attribute:";
            // 
            // cboxXField
            // 
            this.cboxXField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboxXField.FormattingEnabled = true;
            this.cboxXField.Location = new System.Drawing.Point(110, 15);
            this.cboxXField.Name = "cboxXField";
            this.cboxXField.Size = new System.Drawing.Size(170, 24);
            this.cboxXField.TabIndex = 2;
            // 
            // cboxYField
            // 
            this.cboxYField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboxYField.FormattingEnabled = true;
            this.cboxYField.Location = new System.Drawing.Point(110, 59);
            this.cboxYField.Name = "cboxYField";
            this.cboxYField.Size = new System.Drawing.Size(170, 24);
            this.cboxYField.TabIndex = 3;
            // 
            // chkSameLabel
            // 
            this.chkSameLabel.AutoSize = true;
            this.chkSameLabel.Location = new System.Drawing.Point(15, 102);
            this.chkSameLabel.Name = "chkSameLabel";
            this.chkSameLabel.Size = new System.Drawing.Size(200, 20);
            this.chkSameLabel.TabIndex = 4;
            this.chkSameLabel.Text = "Same label for all classes";
            this.chkSameLabel.UseVisualStyleBackColor = true;
            // 
            // btnPlot
            // 
            this.btnPlot.Location = new System.Drawing.Point(168, 138);
            this.btnPlot.Name = "btnPlot";
            this.btnPlot.Size = new System.Drawing.Size(112, 31);
            this.btnPlot.TabIndex = 5;
            this.btnPlot.Text = "PLOT";
            this.btnPlot.UseVisualStyleBackColor = true;
            this.btnPlot.Click += new System.EventHandler(this.btnPlot_Click);
            // 
            // AttributesSelectFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(296, 184);
            this.Controls.Add(this.btnPlot);
            this.Controls.Add(this.chkSameLabel);
            this.Controls.Add(this.cboxYField);
            this.Controls.Add(this.cboxXField);
            this.Controls.Add(this.lblYField);
            this.Controls.Add(this.lblXField);
            this.Font = new System.Drawing.Font("Times New Roman", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "AttributesSelectFrm";
            this.Text = "Scatter Plot Attributes";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblXField;
        private System.Windows.Forms.Label lblYField;
        private System.Windows.Forms.ComboBox cboxXField;
        private System.Windows.Forms.ComboBox cboxYField;
        private System.Windows.Forms.CheckBox chkSameLabel;
        private System.Windows.Forms.Button btnPlot;
    }
}
