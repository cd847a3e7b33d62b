namespace PRINORIA.SupervisedClassifier
{
    partial class AccuracyAssessmentFrm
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
            this.lblFormat = new System.Windows.Forms.Label();
            this.cboxFormat = new System.Windows.Forms.ComboBox();
            this.btnImport = new System.Windows.Forms.Button();
            this.lViewAttributes = new System.Windows.Forms.ListView();
            this.lblReference = new System.Windows.Forms.Label();
            this.cboxReference = new System.Windows.Forms.ComboBox();
            this.lblAssigned = new System.Windows.Forms.Label();
            this.cboxAssigned = new System.Windows.Forms.ComboBox();
            this.btnAssess = new System.Windows.Forms.Button();
            this.rtBoxAccuracy = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // lblFormat
            // 
            this.lblFormat.AutoSize = true;
            this.lblFormat.Location = new System.Drawing.Point(12, 15);
            this.lblFormat.Name = "lblFormat";
            this.lblFormat.Size = new System.Drawing.Size(100, 16);
            this.lblFormat.TabIndex = 0;
            this.lblFormat.Text = "Reference table:";
            // 
            // cboxFormat
            // 
            this.cboxFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboxFormat.FormattingEnabled = true;
            this.cboxFormat.Items.AddRange(new object[] {
            ".csv",
            ".txt",
            ".shp"});
            this.cboxFormat.Location = new System.Drawing.Point(130, 12);
            this.cboxFormat.Name = "cboxFormat";
            this.cboxFormat.Size = new System.Drawing.Size(80, 24);
            this.cboxFormat.TabIndex = 1;
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(220, 10);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(106, 28);
            this.btnImport.TabIndex = 2;
            this.btnImport.Text = "Import...";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // lViewAttributes
            // 
            this.lViewAttributes.CheckBoxes = true;
            this.lViewAttributes.Location = new System.Drawing.Point(15, 48);
            this.lViewAttributes.Name = "lViewAttributes";
            this.lViewAttributes.Size = new System.Drawing.Size(311, 160);
            this.lViewAttributes.TabIndex = 3;
            this.lViewAttributes.UseCompatibleStateImageBehavior = false;
            // 
            // lblReference
            // 
            this.lblReference.AutoSize = true;
            this.lblReference.Location = new System.Drawing.Point(12, 222);
            this.lblReference.Name = "lblReference";
            this.lblReference.Size = new System.Drawing.Size(130, 16);
            this.lblReference.TabIndex = 4;
            this.lblReference.Text = "Reference class field:";
            // 
            // cboxReference
            // 
            this.cboxReference.FormattingEnabled = true;
            this.cboxReference.Location = new System.Drawing.Point(190, 219);
            this.cboxReference.Name = "cboxReference";
            this.cboxReference.Size = new System.Drawing.Size(136, 24);
            this.cboxReference.TabIndex = 5;
            // 
            // lblAssigned
            // 
            this.lblAssigned.AutoSize = true;
            this.lblAssigned.Location = new System.Drawing.Point(12, 254);
            this.lblAssigned.Name = "lblAssigned";
            this.lblAssigned.Size = new System.Drawing.Size(170, 16);
            this.lblAssigned.TabIndex = 6;
            this.lblAssigned.Text = "Assigned class field (no model):";
            // 
            // cboxAssigned
            // 
            this.cboxAssigned.FormattingEnabled = true;
            this.cboxAssigned.Location = new System.Drawing.Point(190, 251);
            this.cboxAssigned.Name = "cboxAssigned";
            this.cboxAssigned.Size = new System.Drawing.Size(136, 24);
            this.cboxAssigned.TabIndex = 7;
            // 
            // btnAssess
            // 
            this.btnAssess.Location = new System.Drawing.Point(220, 287);
            this.btnAssess.Name = "btnAssess";
            this.btnAssess.Size = new System.Drawing.Size(106, 31);
            this.btnAssess.TabIndex = 8;
            this.btnAssess.Text = "Assess";
            this.btnAssess.UseVisualStyleBackColor = true;
            this.btnAssess.Click += new System.EventHandler(this.btnAssess_Click);
            // 
            // rtBoxAccuracy
            // 
            this.rtBoxAccuracy.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtBoxAccuracy.Location = new System.Drawing.Point(340, 10);
            this.rtBoxAccuracy.Name = "rtBoxAccuracy";
            this.rtBoxAccuracy.ReadOnly = true;
            this.rtBoxAccuracy.Size = new System.Drawing.Size(440, 308);
            this.rtBoxAccuracy.TabIndex = 9;
            this.rtBoxAccuracy.Text = "";
            // 
            // AccuracyAssessmentFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(794, 330);
            this.Controls.Add(this.rtBoxAccuracy);
            this.Controls.Add(this.btnAssess);
            this.Controls.Add(this.cboxAssigned);
            this.Controls.Add(this.lblAssigned);
            this.Controls.Add(this.cboxReference);
            this.Controls.Add(this.lblReference);
            this.Controls.Add(this.lViewAttributes);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.cboxFormat);
            this.Controls.Add(this.lblFormat);
            this.Font = new System.Drawing.Font("Times New Roman", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "AccuracyAssessmentFrm";
            this.Text = "Accuracy Assessment";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblFormat;
        private System.Windows.Forms.ComboBox cboxFormat;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.ListView lViewAttributes;
        private System.Windows.Forms.Label lblReference;
        private System.Windows.Forms.ComboBox cboxReference;
        private System.Windows.Forms.Label lblAssigned;
        private System.Windows.Forms.ComboBox cboxAssigned;
        private System.Windows.Forms.Button btnAssess;
        private System.Windows.Forms.RichTextBox rtBoxAccuracy;
    }
}
