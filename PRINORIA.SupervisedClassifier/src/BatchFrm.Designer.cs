namespace PRINORIA.SupervisedClassifier
{
    partial class BatchFrm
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BatchFrm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.gboxValid = new System.Windows.Forms.GroupBox();
            this.lviewValidAttributes = new System.Windows.Forms.ListView();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOpenValid = new System.Windows.Forms.Button();
            this.lblvalidTable = new System.Windows.Forms.Label();
            this.gboxCalib = new System.Windows.Forms.GroupBox();
            this.cboxCalibClass = new System.Windows.Forms.ComboBox();
            this.lblCalibClass = new System.Windows.Forms.Label();
            this.lviewCalibAttributes = new System.Windows.Forms.ListView();
            this.lblAttributes = new System.Windows.Forms.Label();
            this.btnOpenCalib = new System.Windows.Forms.Button();
            this.lblCalibTable = new System.Windows.Forms.Label();
            this.btnExecute = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.tboxSavePath = new System.Windows.Forms.TextBox();
            this.lblsave = new System.Windows.Forms.Label();
            this.tboxBatch = new System.Windows.Forms.TextBox();
            this.lblBatch = new System.Windows.Forms.Label();
            this.rbtnSVM = new System.Windows.Forms.RadioButton();
            this.rbtnOptinc = new System.Windows.Forms.RadioButton();
            this.rbtnAINet = new System.Windows.Forms.RadioButton();
            this.lblOperations = new System.Windows.Forms.Label();
            this.btnRandomExecute = new System.Windows.Forms.Button();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.gboxValid.SuspendLayout();
            this.gboxCalib.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.gboxValid);
            this.splitContainer1.Panel1.Controls.Add(this.gboxCalib);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.btnRandomExecute);
            this.splitContainer1.Panel2.Controls.Add(this.btnExecute);
            this.splitContainer1.Panel2.Controls.Add(this.btnSave);
            this.splitContainer1.Panel2.Controls.Add(this.tboxSavePath);
            this.splitContainer1.Panel2.Controls.Add(this.lblsave);
            this.splitContainer1.Panel2.Controls.Add(this.tboxBatch);
            this.splitContainer1.Panel2.Controls.Add(this.lblBatch);
            this.splitContainer1.Panel2.Controls.Add(this.rbtnSVM);
            this.splitContainer1.Panel2.Controls.Add(this.rbtnOptinc);
            this.splitContainer1.Panel2.Controls.Add(this.rbtnAINet);
            this.splitContainer1.Panel2.Controls.Add(this.lblOperations);
            this.splitContainer1.Size = new System.Drawing.Size(392, 616);
            this.splitContainer1.SplitterDistance = 427;
            this.splitContainer1.TabIndex = 0;
            // 
            // gboxValid
            // 
            this.gboxValid.Controls.Add(this.lviewValidAttributes);
            this.gboxValid.Controls.Add(this.label1);
            this.gboxValid.Controls.Add(this.btnOpenValid);
            this.gboxValid.Controls.Add(this.lblvalidTable);
            this.gboxValid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gboxValid.Location = new System.Drawing.Point(0, 249);
            this.gboxValid.Name = "gboxValid";
            this.gboxValid.Size = new System.Drawing.Size(388, 174);
            this.gboxValid.TabIndex = 1;
            this.gboxValid.TabStop = false;
            this.gboxValid.Text = "Validation Setup";
            // 
            // lviewValidAttributes
            // 
            this.lviewValidAttributes.CheckBoxes = true;
            this.lviewValidAttributes.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lviewValidAttributes.Location = new System.Drawing.Point(3, 79);
            this.lviewValidAttributes.Name = "lviewValidAttributes";
            this.lviewValidAttributes.Size = new System.Drawing.Size(382, 92);
            this.lviewValidAttributes.TabIndex = 9;
            this.lviewValidAttributes.UseCompatibleStateImageBehavior = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(138, 16);
            this.label1.TabIndex = 8;
            this.label1.Text = "Please select attributes:";
            // 
            // btnOpenValid
            // 
            this.btnOpenValid.Location = new System.Drawing.Point(217, 15);
            this.btnOpenValid.Name = "btnOpenValid";
            this.btnOpenValid.Size = new System.Drawing.Size(118, 23);
            this.btnOpenValid.TabIndex = 8;
            this.btnOpenValid.Text = "OPEN";
            this.btnOpenValid.UseVisualStyleBackColor = true;
            this.btnOpenValid.Click += new System.EventHandler(this.btnOpenValid_Click);
            // 
            // lblvalidTable
            // 
            this.lblvalidTable.AutoSize = true;
            this.lblvalidTable.Location = new System.Drawing.Point(6, 20);
            this.lblvalidTable.Name = "lblvalidTable";
            this.lblvalidTable.Size = new System.Drawing.Size(179, 16);
            this.lblvalidTable.TabIndex = 8;
            this.lblvalidTable.Text = "Please select a validation table:";
            // 
            // gboxCalib
            // 
            this.gboxCalib.Controls.Add(this.cboxCalibClass);
            this.gboxCalib.Controls.Add(this.lblCalibClass);
            this.gboxCalib.Controls.Add(this.lviewCalibAttributes);
            this.gboxCalib.Controls.Add(this.lblAttributes);
            this.gboxCalib.Controls.Add(this.btnOpenCalib);
            this.gboxCalib.Controls.Add(this.lblCalibTable);
            this.gboxCalib.Dock = System.Windows.Forms.DockStyle.Top;
            this.gboxCalib.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.gboxCalib.Location = new System.Drawing.Point(0, 0);
            this.gboxCalib.Name = "gboxCalib";
            this.gboxCalib.Size = new System.Drawing.Size(388, 249);
            this.gboxCalib.TabIndex = 0;
            this.gboxCalib.TabStop = false;
            this.gboxCalib.Text = "Calibration Setup";
            // 
            // cboxCalibClass
            // 
            this.cboxCalibClass.FormattingEnabled = true;
            this.cboxCalibClass.Location = new System.Drawing.Point(211, 75);
            this.cboxCalibClass.Name = "cboxCalibClass";
            this.cboxCalibClass.Size = new System.Drawing.Size(167, 24);
            this.cboxCalibClass.TabIndex = 7;
            // 
            // lblCalibClass
            // 
            this.lblCalibClass.AutoSize = true;
            this.lblCalibClass.Location = new System.Drawing.Point(10, 78);
            this.lblCalibClass.Name = "lblCalibClass";
            this.lblCalibClass.Size = new System.Drawing.Size(166, 16);
            this.lblCalibClass.TabIndex = 6;
            this.lblCalibClass.Text = "Please assign the class field:";
            // 
            // lviewCalibAttributes
            // 
            this.lviewCalibAttributes.CheckBoxes = true;
            this.lviewCalibAttributes.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lviewCalibAttributes.Location = new System.Drawing.Point(3, 149);
            this.lviewCalibAttributes.Name = "lviewCalibAttributes";
            this.lviewCalibAttributes.Size = new System.Drawing.Size(382, 97);
            this.lviewCalibAttributes.TabIndex = 5;
            this.lviewCalibAttributes.UseCompatibleStateImageBehavior = false;
            // 
            // lblAttributes
            // 
            this.lblAttributes.AutoSize = true;
            this.lblAttributes.Location = new System.Drawing.Point(10, 117);
            this.lblAttributes.Name = "lblAttributes";
            this.lblAttributes.Size = new System.Drawing.Size(138, 16);
            this.lblAttributes.TabIndex = 4;
            this.lblAttributes.Text = "Please select attributes:";
            // 
            // btnOpenCalib
            // 
            this.btnOpenCalib.Location = new System.Drawing.Point(211, 29);
            this.btnOpenCalib.Name = "btnOpenCalib";
            this.btnOpenCalib.Size = new System.Drawing.Size(118, 23);
            this.btnOpenCalib.TabIndex = 3;
            this.btnOpenCalib.Text = "OPEN";
            this.btnOpenCalib.UseVisualStyleBackColor = true;
            this.btnOpenCalib.Click += new System.EventHandler(this.btnOpenCalib_Click);
            // 
            // lblCalibTable
            // 
            this.lblCalibTable.AutoSize = true;
            this.lblCalibTable.Location = new System.Drawing.Point(10, 29);
            this.lblCalibTable.Name = "lblCalibTable";
            this.lblCalibTable.Size = new System.Drawing.Size(184, 16);
            this.lblCalibTable.TabIndex = 2;
            this.lblCalibTable.Text = "Please select a calibration table:";
            // 
            // btnExecute
            // 
            this.btnExecute.Location = new System.Drawing.Point(28, 117);
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.Size = new System.Drawing.Size(336, 23);
            this.btnExecute.TabIndex = 9;
            this.btnExecute.Text = "BATCH PROCESS";
            this.btnExecute.UseVisualStyleBackColor = true;
            this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(264, 74);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(118, 23);
            this.btnSave.TabIndex = 8;
            this.btnSave.Text = "SAVE";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // tboxSavePath
            // 
            this.tboxSavePath.Location = new System.Drawing.Point(114, 73);
            this.tboxSavePath.Name = "tboxSavePath";
            this.tboxSavePath.Size = new System.Drawing.Size(138, 24);
            this.tboxSavePath.TabIndex = 7;
            // 
            // lblsave
            // 
            this.lblsave.AutoSize = true;
            this.lblsave.Location = new System.Drawing.Point(10, 76);
            this.lblsave.Name = "lblsave";
            this.lblsave.Size = new System.Drawing.Size(90, 16);
            this.lblsave.TabIndex = 6;
            this.lblsave.Text = "Save to folder:";
            // 
            // tboxBatch
            // 
            this.tboxBatch.Location = new System.Drawing.Point(114, 35);
            this.tboxBatch.Name = "tboxBatch";
            this.tboxBatch.Size = new System.Drawing.Size(138, 24);
            this.tboxBatch.TabIndex = 5;
            // 
            // lblBatch
            // 
            this.lblBatch.AutoSize = true;
            this.lblBatch.Location = new System.Drawing.Point(10, 38);
            this.lblBatch.Name = "lblBatch";
            this.lblBatch.Size = new System.Drawing.Size(82, 16);
            this.lblBatch.TabIndex = 4;
            this.lblBatch.Text = "Batch Times:";
            // 
            // rbtnSVM
            // 
            this.rbtnSVM.AutoSize = true;
            this.rbtnSVM.Location = new System.Drawing.Point(263, 9);
            this.rbtnSVM.Name = "rbtnSVM";
            this.rbtnSVM.Size = new System.Drawing.Size(55, 20);
            this.rbtnSVM.TabIndex = 3;
            this.rbtnSVM.TabStop = true;
            this.rbtnSVM.Text = "SVM";
            this.rbtnSVM.UseVisualStyleBackColor = true;
            this.rbtnSVM.CheckedChanged += new System.EventHandler(this.rbtnSVM_CheckedChanged);
            // 
            // rbtnOptinc
            // 
            this.rbtnOptinc.AutoSize = true;
            this.rbtnOptinc.Location = new System.Drawing.Point(180, 9);
            this.rbtnOptinc.Name = "rbtnOptinc";
            this.rbtnOptinc.Size = new System.Drawing.Size(77, 20);
            this.rbtnOptinc.TabIndex = 2;
            this.rbtnOptinc.TabStop = true;
            this.rbtnOptinc.Text = "OPTINC";
            this.rbtnOptinc.UseVisualStyleBackColor = true;
            this.rbtnOptinc.CheckedChanged += new System.EventHandler(this.rbtnOptinc_CheckedChanged);
            // 
            // rbtnAINet
            // 
            this.rbtnAINet.AutoSize = true;
            this.rbtnAINet.Location = new System.Drawing.Point(114, 8);
            this.rbtnAINet.Name = "rbtnAINet";
            this.rbtnAINet.Size = new System.Drawing.Size(60, 20);
            this.rbtnAINet.TabIndex = 1;
            this.rbtnAINet.TabStop = true;
            this.rbtnAINet.Text = "AINet";
            this.rbtnAINet.UseVisualStyleBackColor = true;
            this.rbtnAINet.CheckedChanged += new System.EventHandler(this.rbtnAINet_CheckedChanged);
            // 
            // lblOperations
            // 
            this.lblOperations.AutoSize = true;
            this.lblOperations.Location = new System.Drawing.Point(10, 9);
            this.lblOperations.Name = "lblOperations";
            this.lblOperations.Size = new System.Drawing.Size(97, 16);
            this.lblOperations.TabIndex = 0;
            this.lblOperations.Text = "OPERATIONS:";
            // 
            // btnRandomExecute
            // 
            this.btnRandomExecute.Location = new System.Drawing.Point(28, 151);
            this.btnRandomExecute.Name = "btnRandomExecute";
            this.btnRandomExecute.Size = new System.Drawing.Size(336, 23);
            this.btnRandomExecute.TabIndex = 10;
            this.btnRandomExecute.Text = "RANDOM BATCH PROCESS";
            this.btnRandomExecute.UseVisualStyleBackColor = true;
            this.btnRandomExecute.Click += new System.EventHandler(this.btnRandomExecute_Click);
            // 
            // BatchFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(392, 616);
            this.Controls.Add(this.splitContainer1);
            this.Font = new System.Drawing.Font("Times New Roman", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "BatchFrm";
            this.Text = "Batch Processing";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.gboxValid.ResumeLayout(false);
            this.gboxValid.PerformLayout();
            this.gboxCalib.ResumeLayout(false);
            this.gboxCalib.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.GroupBox gboxCalib;
        private System.Windows.Forms.Button btnOpenCalib;
        private System.Windows.Forms.Label lblCalibTable;
        private System.Windows.Forms.GroupBox gboxValid;
        private System.Windows.Forms.ComboBox cboxCalibClass;
        private System.Windows.Forms.Label lblCalibClass;
        private System.Windows.Forms.ListView lviewCalibAttributes;
        private System.Windows.Forms.Label lblAttributes;
        private System.Windows.Forms.Label lblvalidTable;
        private System.Windows.Forms.ListView lviewValidAttributes;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnOpenValid;
        private System.Windows.Forms.RadioButton rbtnAINet;
        private System.Windows.Forms.Label lblOperations;
        private System.Windows.Forms.RadioButton rbtnSVM;
        private System.Windows.Forms.RadioButton rbtnOptinc;
        private System.Windows.Forms.TextBox tboxBatch;
        private System.Windows.Forms.Label lblBatch;
        private System.Windows.Forms.Button btnExecute;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox tboxSavePath;
        private System.Windows.Forms.Label lblsave;
        private System.Windows.Forms.Button btnRandomExecute;
    }
}
