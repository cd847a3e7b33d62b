namespace PRINORIA.SupervisedClassifier
{
    partial class ClassifyFrm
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
            this.lblInput = new System.Windows.Forms.Label();
            this.tboxInput = new System.Windows.Forms.TextBox();
            this.btnInput = new System.Windows.Forms.Button();
            this.lblOutput = new System.Windows.Forms.Label();
            this.tboxOutput = new System.Windows.Forms.TextBox();
            this.btnOutput = new System.Windows.Forms.Button();
            this.btnClassify = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblInput
            // 
            this.lblInput.AutoSize = true;
            this.lblInput.Location = new System.Drawing.Point(12, 15);
            this.lblInput.Name = "lblInput";
            this.lblInput.Size = new System.Drawing.Size(120, 16);
            this.lblInput.TabIndex = 0;
            this.lblInput.Text = "Input image (.tif/.img):";
            // 
            // tboxInput
            // 
            this.tboxInput.Location = new System.Drawing.Point(15, 36);
            this.tboxInput.Name = "tboxInput";
            this.tboxInput.Size = new System.Drawing.Size(340, 23);
            this.tboxInput.TabIndex = 1;
            // 
            // btnInput
            // 
            this.btnInput.Location = new System.Drawing.Point(365, 34);
            this.btnInput.Name = "btnInput";
            this.btnInput.Size = new System.Drawing.Size(75, 27);
            this.btnInput.TabIndex = 2;
            this.btnInput.Text = "Open...";
            this.btnInput.UseVisualStyleBackColor = true;
            this.btnInput.Click += new System.EventHandler(this.btnInput_Click);
            // 
            // lblOutput
            // 
            this.lblOutput.AutoSize = true;
            this.lblOutput.Location = new System.Drawing.Point(12, 72);
            this.lblOutput.Name = "lblOutput";
            this.lblOutput.Size = new System.Drawing.Size(120, 16);
            this.lblOutput.TabIndex = 3;
            this.lblOutput.Text = "Output class map:";
            // 
            // tboxOutput
            // 
            this.tboxOutput.Location = new System.Drawing.Point(15, 93);
            this.tboxOutput.Name = "tboxOutput";
            this.tboxOutput.Size = new System.Drawing.Size(340, 23);
            this.tboxOutput.TabIndex = 4;
            // 
            // btnOutput
            // 
            this.btnOutput.Location = new System.Drawing.Point(365, 91);
            this.btnOutput.Name = "btnOutput";
            this.btnOutput.Size = new System.Drawing.Size(75, 27);
            this.btnOutput.TabIndex = 5;
            this.btnOutput.Text = "Save as...";
            this.btnOutput.UseVisualStyleBackColor = true;
            this.btnOutput.Click += new System.EventHandler(this.btnOutput_Click);
            // 
            // btnClassify
            // 
            this.btnClassify.Location = new System.Drawing.Point(340, 135);
            this.btnClassify.Name = "btnClassify";
            this.btnClassify.Size = new System.Drawing.Size(100, 31);
            this.btnClassify.TabIndex = 6;
            this.btnClassify.Text = "Classify";
            this.btnClassify.UseVisualStyleBackColor = true;
            this.btnClassify.Click += new System.EventHandler(this.btnClassify_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(12, 175);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(428, 40);
            this.lblStatus.TabIndex = 7;
            // 
            // ClassifyFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(454, 224);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnClassify);
            this.Controls.Add(this.btnOutput);
            this.Controls.Add(this.tboxOutput);
            this.Controls.Add(this.lblOutput);
            this.Controls.Add(this.btnInput);
            this.Controls.Add(this.tboxInput);
            this.Controls.Add(this.lblInput);
            this.Font = new System.Drawing.Font("Times New Roman", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "ClassifyFrm";
            this.Text = "Classification";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblInput;
        private System.Windows.Forms.TextBox tboxInput;
        private System.Windows.Forms.Button btnInput;
        private System.Windows.Forms.Label lblOutput;
        private System.Windows.Forms.TextBox tboxOutput;
        private System.Windows.Forms.Button btnOutput;
        private System.Windows.Forms.Button btnClassify;
        private System.Windows.Forms.Label lblStatus;
    }
}
