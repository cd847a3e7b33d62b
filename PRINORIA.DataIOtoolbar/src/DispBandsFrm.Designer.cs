namespace PRINORIA.DataIOtoolbar
{
    partial class DispBandsFrm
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
            this.lblblue = new System.Windows.Forms.Label();
            this.lblgreen = new System.Windows.Forms.Label();
            this.lblred = new System.Windows.Forms.Label();
            this.cboxblue = new System.Windows.Forms.ComboBox();
            this.cboxgreen = new System.Windows.Forms.ComboBox();
            this.cboxred = new System.Windows.Forms.ComboBox();
            this.btnchange = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblblue
            // 
            this.lblblue.AutoSize = true;
            this.lblblue.BackColor = System.Drawing.Color.DodgerBlue;
            this.lblblue.Location = new System.Drawing.Point(12, 18);
            this.lblblue.Name = "lblblue";
            this.lblblue.Size = new System.Drawing.Size(140, 16);
            this.lblblue.TabIndex = 0;
            this.lblblue.Text = "Please select blue band:";
            // 
            // lblgreen
            // 
            this.lblgreen.AutoSize = true;
            this.lblgreen.BackColor = System.Drawing.Color.Lime;
            this.lblgreen.Location = new System.Drawing.Point(12, 75);
            this.lblgreen.Name = "lblgreen";
            this.lblgreen.Size = new System.Drawing.Size(148, 16);
            this.lblgreen.TabIndex = 1;
            this.lblgreen.Text = "Please select green band:";
            // 
            // lblred
            // 
            this.lblred.AutoSize = true;
            this.lblred.BackColor = System.Drawing.Color.IndianRed;
            this.lblred.Location = new System.Drawing.Point(12, 131);
            this.lblred.Name = "lblred";
            this.lblred.Size = new System.Drawing.Size(135, 16);
            this.lblred.TabIndex = 2;
            this.lblred.Text = "Please select red band:";
            // 
            // cboxblue
            // 
            this.cboxblue.FormattingEnabled = true;
            this.cboxblue.Location = new System.Drawing.Point(164, 10);
            this.cboxblue.Name = "cboxblue";
            this.cboxblue.Size = new System.Drawing.Size(121, 24);
            this.cboxblue.TabIndex = 3;
            // 
            // cboxgreen
            // 
            this.cboxgreen.FormattingEnabled = true;
            this.cboxgreen.Location = new System.Drawing.Point(164, 67);
            this.cboxgreen.Name = "cboxgreen";
            this.cboxgreen.Size = new System.Drawing.Size(121, 24);
            this.cboxgreen.TabIndex = 4;
            // 
            // cboxred
            // 
            this.cboxred.FormattingEnabled = true;
            this.cboxred.Location = new System.Drawing.Point(164, 123);
            this.cboxred.Name = "cboxred";
            this.cboxred.Size = new System.Drawing.Size(121, 24);
            this.cboxred.TabIndex = 5;
            // 
            // btnchange
            // 
            this.btnchange.Location = new System.Drawing.Point(173, 173);
            this.btnchange.Name = "btnchange";
            this.btnchange.Size = new System.Drawing.Size(112, 31);
            this.btnchange.TabIndex = 6;
            this.btnchange.Text = "Change Display";
            this.btnchange.UseVisualStyleBackColor = true;
            this.btnchange.Click += new System.EventHandler(this.btnchange_Click);
            // 
            // DispBandsFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 216);
            this.Controls.Add(this.btnchange);
            this.Controls.Add(this.cboxred);
            this.Controls.Add(this.cboxgreen);
            this.Controls.Add(this.cboxblue);
            this.Controls.Add(this.lblred);
            this.Controls.Add(this.lblgreen);
            this.Controls.Add(this.lblblue);
            this.Font = new System.Drawing.Font("Times New Roman", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "DispBandsFrm";
            this.Text = "Set Display Bands";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblblue;
        private System.Windows.Forms.Label lblgreen;
        private System.Windows.Forms.Label lblred;
        private System.Windows.Forms.ComboBox cboxblue;
        private System.Windows.Forms.ComboBox cboxgreen;
        private System.Windows.Forms.ComboBox cboxred;
        private System.Windows.Forms.Button btnchange;
    }
}
