namespace PRINORIA.SupervisedClassifier
{
    partial class SCMainFrm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PRINORIA.SupervisedClassifier.SCMainFrm));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsSBtnFile = new System.Windows.Forms.ToolStripSplitButton();
            this.iMPORTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.txtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.csvToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.shpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.sAVEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.referenceTableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.allFieldsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.figuresToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.eXITToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsSBtnPreprocess = new System.Windows.Forms.ToolStripSplitButton();
            this.dataAnalysisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.classSamplesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.attributesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scatterPointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.curveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.dataTransformToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsSBtnTrain = new System.Windows.Forms.ToolStripSplitButton();
            this.aINETToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadParameterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.parameterSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.aINetToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.oPTINCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bATCHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.sAVEToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.parameterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sVMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadParameterToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.parameterSetupToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.sVMTrainToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.parameterOptimizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.saveToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.parameterToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSBtnTest = new System.Windows.Forms.ToolStripSplitButton();
            this.validateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.accuracyAssessmentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.tsSBtnClassify = new System.Windows.Forms.ToolStripSplitButton();
            this.aINetToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.sVMToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.sstripStatus = new System.Windows.Forms.StatusStrip();
            this.tsslblLogo = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsspbar = new System.Windows.Forms.ToolStripProgressBar();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tPageData = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dgViewdata = new System.Windows.Forms.DataGridView();
            this.cboxClass = new System.Windows.Forms.ComboBox();
            this.lblClass = new System.Windows.Forms.Label();
            this.btnUnselectAll = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.lViewAttributes = new System.Windows.Forms.ListView();
            this.lblAttributes = new System.Windows.Forms.Label();
            this.tPageReport = new System.Windows.Forms.TabPage();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tPageDocument = new System.Windows.Forms.TabPage();
            this.rtBoxAccuracy = new System.Windows.Forms.RichTextBox();
            this.toolStrip1.SuspendLayout();
            this.sstripStatus.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tPageData.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgViewdata)).BeginInit();
            this.tPageReport.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tPageDocument.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsSBtnFile,
            this.toolStripSeparator3,
            this.tsSBtnPreprocess,
            this.toolStripSeparator5,
            this.tsSBtnTrain,
            this.tsSBtnTest,
            this.toolStripSeparator8,
            this.tsSBtnClassify});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(492, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsSBtnFile
            // 
            this.tsSBtnFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsSBtnFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.iMPORTToolStripMenuItem,
            this.toolStripSeparator1,
            this.sAVEToolStripMenuItem,
            this.toolStripSeparator2,
            this.eXITToolStripMenuItem});
            this.tsSBtnFile.Font = new System.Drawing.Font("Times New Roman", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsSBtnFile.Image = ((System.Drawing.Image)(resources.GetObject("tsSBtnFile.Image")));
            this.tsSBtnFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSBtnFile.Name = "tsSBtnFile";
            this.tsSBtnFile.Size = new System.Drawing.Size(32, 22);
            this.tsSBtnFile.Text = "File";
            // 
            // iMPORTToolStripMenuItem
            // 
            this.iMPORTToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.txtToolStripMenuItem,
            this.csvToolStripMenuItem,
            this.toolStripSeparator15,
            this.shpToolStripMenuItem});
            this.iMPORTToolStripMenuItem.Name = "iMPORTToolStripMenuItem";
            this.iMPORTToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.iMPORTToolStripMenuItem.Text = "IMPORT";
            // 
            // txtToolStripMenuItem
            // 
            this.txtToolStripMenuItem.Name = "txtToolStripMenuItem";
            this.txtToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.txtToolStripMenuItem.Text = ".txt";
            this.txtToolStripMenuItem.Click += new System.EventHandler(this.txtToolStripMenuItem_Click);
            // 
            // csvToolStripMenuItem
            // 
            this.csvToolStripMenuItem.Name = "csvToolStripMenuItem";
            this.csvToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.csvToolStripMenuItem.Text = ".csv";
            this.csvToolStripMenuItem.Click += new System.EventHandler(this.csvToolStripMenuItem_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(97, 6);
            // 
            // shpToolStripMenuItem
            // 
            this.shpToolStripMenuItem.Name = "shpToolStripMenuItem";
            this.shpToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.shpToolStripMenuItem.Text = ".shp";
            this.shpToolStripMenuItem.Click += new System.EventHandler(this.shpToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(126, 6);
            // 
            // sAVEToolStripMenuItem
            // 
            this.sAVEToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.referenceTableToolStripMenuItem,
            this.allFieldsToolStripMenuItem,
            this.toolStripSeparator6,
            this.figuresToolStripMenuItem});
            this.sAVEToolStripMenuItem.Name = "sAVEToolStripMenuItem";
            this.sAVEToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.sAVEToolStripMenuItem.Text = "SAVE";
            // 
            // referenceTableToolStripMenuItem
            // 
            this.referenceTableToolStripMenuItem.Name = "referenceTableToolStripMenuItem";
            this.referenceTableToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.referenceTableToolStripMenuItem.Text = "SelectedFields";
            this.referenceTableToolStripMenuItem.Click += new System.EventHandler(this.referenceTableToolStripMenuItem_Click);
            // 
            // allFieldsToolStripMenuItem
            // 
            this.allFieldsToolStripMenuItem.Name = "allFieldsToolStripMenuItem";
            this.allFieldsToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.allFieldsToolStripMenuItem.Text = "AllFields";
            this.allFieldsToolStripMenuItem.Click += new System.EventHandler(this.allFieldsToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(153, 6);
            // 
            // figuresToolStripMenuItem
            // 
            this.figuresToolStripMenuItem.Name = "figuresToolStripMenuItem";
            this.figuresToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.figuresToolStripMenuItem.Text = "Figures";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(126, 6);
            // 
            // eXITToolStripMenuItem
            // 
            this.eXITToolStripMenuItem.Name = "eXITToolStripMenuItem";
            this.eXITToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.eXITToolStripMenuItem.Text = "EXIT";
            this.eXITToolStripMenuItem.Click += new System.EventHandler(this.eXITToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tsSBtnPreprocess
            // 
            this.tsSBtnPreprocess.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsSBtnPreprocess.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dataAnalysisToolStripMenuItem,
            this.toolStripSeparator4,
            this.dataTransformToolStripMenuItem});
            this.tsSBtnPreprocess.Font = new System.Drawing.Font("Times New Roman", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsSBtnPreprocess.Image = ((System.Drawing.Image)(resources.GetObject("tsSBtnPreprocess.Image")));
            this.tsSBtnPreprocess.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSBtnPreprocess.Name = "tsSBtnPreprocess";
            this.tsSBtnPreprocess.Size = new System.Drawing.Size(32, 22);
            this.tsSBtnPreprocess.Text = "Preprocess";
            // 
            // dataAnalysisToolStripMenuItem
            // 
            this.dataAnalysisToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.classSamplesToolStripMenuItem,
            this.toolStripSeparator7,
            this.attributesToolStripMenuItem});
            this.dataAnalysisToolStripMenuItem.Name = "dataAnalysisToolStripMenuItem";
            this.dataAnalysisToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.dataAnalysisToolStripMenuItem.Text = "Data Analysis";
            // 
            // classSamplesToolStripMenuItem
            // 
            this.classSamplesToolStripMenuItem.Name = "classSamplesToolStripMenuItem";
            this.classSamplesToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.classSamplesToolStripMenuItem.Text = "ClassSamples";
            this.classSamplesToolStripMenuItem.Click += new System.EventHandler(this.classSamplesToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(150, 6);
            // 
            // attributesToolStripMenuItem
            // 
            this.attributesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.scatterPointToolStripMenuItem,
            this.curveToolStripMenuItem});
            this.attributesToolStripMenuItem.Name = "attributesToolStripMenuItem";
            this.attributesToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.attributesToolStripMenuItem.Text = "Attributes";
            // 
            // scatterPointToolStripMenuItem
            // 
            this.scatterPointToolStripMenuItem.Name = "scatterPointToolStripMenuItem";
            this.scatterPointToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.scatterPointToolStripMenuItem.Text = "ScatterPoint";
            this.scatterPointToolStripMenuItem.Click += new System.EventHandler(this.scatterPointToolStripMenuItem_Click);
            // 
            // curveToolStripMenuItem
            // 
            this.curveToolStripMenuItem.Name = "curveToolStripMenuItem";
            this.curveToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.curveToolStripMenuItem.Text = "Curve";
            this.curveToolStripMenuItem.Click += new System.EventHandler(this.curveToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(164, 6);
            // 
            // dataTransformToolStripMenuItem
            // 
            this.dataTransformToolStripMenuItem.Name = "dataTransformToolStripMenuItem";
            this.dataTransformToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.dataTransformToolStripMenuItem.Text = "Data Transform";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // tsSBtnTrain
            // 
            this.tsSBtnTrain.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsSBtnTrain.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aINETToolStripMenuItem,
            this.sVMToolStripMenuItem});
            this.tsSBtnTrain.Font = new System.Drawing.Font("Times New Roman", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsSBtnTrain.Image = ((System.Drawing.Image)(resources.GetObject("tsSBtnTrain.Image")));
            this.tsSBtnTrain.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSBtnTrain.Name = "tsSBtnTrain";
            this.tsSBtnTrain.Size = new System.Drawing.Size(32, 22);
            this.tsSBtnTrain.Text = "Calibration";
            // 
            // aINETToolStripMenuItem
            // 
            this.aINETToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadParameterToolStripMenuItem,
            this.parameterSetupToolStripMenuItem,
            this.toolStripSeparator9,
            this.aINetToolStripMenuItem1,
            this.oPTINCToolStripMenuItem,
            this.bATCHToolStripMenuItem,
            this.toolStripSeparator10,
            this.sAVEToolStripMenuItem1});
            this.aINETToolStripMenuItem.Name = "aINETToolStripMenuItem";
            this.aINETToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.aINETToolStripMenuItem.Text = "AINET";
            // 
            // loadParameterToolStripMenuItem
            // 
            this.loadParameterToolStripMenuItem.Name = "loadParameterToolStripMenuItem";
            this.loadParameterToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.loadParameterToolStripMenuItem.Text = "LoadParameter";
            this.loadParameterToolStripMenuItem.Click += new System.EventHandler(this.loadParameterToolStripMenuItem_Click);
            // 
            // parameterSetupToolStripMenuItem
            // 
            this.parameterSetupToolStripMenuItem.Name = "parameterSetupToolStripMenuItem";
            this.parameterSetupToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.parameterSetupToolStripMenuItem.Text = "ParameterSetup";
            this.parameterSetupToolStripMenuItem.Click += new System.EventHandler(this.parameterSetupToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(162, 6);
            // 
            // aINetToolStripMenuItem1
            // 
            this.aINetToolStripMenuItem1.Name = "aINetToolStripMenuItem1";
            this.aINetToolStripMenuItem1.Size = new System.Drawing.Size(165, 22);
            this.aINetToolStripMenuItem1.Text = "AINet";
            this.aINetToolStripMenuItem1.Click += new System.EventHandler(this.aINetToolStripMenuItem1_Click);
            // 
            // oPTINCToolStripMenuItem
            // 
            this.oPTINCToolStripMenuItem.Name = "oPTINCToolStripMenuItem";
            this.oPTINCToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.oPTINCToolStripMenuItem.Text = "OPTINC";
            this.oPTINCToolStripMenuItem.Click += new System.EventHandler(this.oPTINCToolStripMenuItem_Click);
            // 
            // bATCHToolStripMenuItem
            // 
            this.bATCHToolStripMenuItem.Name = "bATCHToolStripMenuItem";
            this.bATCHToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.bATCHToolStripMenuItem.Text = "BATCH";
            this.bATCHToolStripMenuItem.Click += new System.EventHandler(this.bATCHToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(162, 6);
            // 
            // sAVEToolStripMenuItem1
            // 
            this.sAVEToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.parameterToolStripMenuItem,
            this.modelToolStripMenuItem});
            this.sAVEToolStripMenuItem1.Name = "sAVEToolStripMenuItem1";
            this.sAVEToolStripMenuItem1.Size = new System.Drawing.Size(165, 22);
            this.sAVEToolStripMenuItem1.Text = "SAVE";
            // 
            // parameterToolStripMenuItem
            // 
            this.parameterToolStripMenuItem.Name = "parameterToolStripMenuItem";
            this.parameterToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.parameterToolStripMenuItem.Text = "Parameter";
            this.parameterToolStripMenuItem.Click += new System.EventHandler(this.parameterToolStripMenuItem_Click);
            // 
            // modelToolStripMenuItem
            // 
            this.modelToolStripMenuItem.Name = "modelToolStripMenuItem";
            this.modelToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.modelToolStripMenuItem.Text = "Model";
            this.modelToolStripMenuItem.Click += new System.EventHandler(this.modelToolStripMenuItem_Click);
            // 
            // sVMToolStripMenuItem
            // 
            this.sVMToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadParameterToolStripMenuItem1,
            this.parameterSetupToolStripMenuItem1,
            this.toolStripSeparator13,
            this.sVMTrainToolStripMenuItem,
            this.toolStripSeparator12,
            this.parameterOptimizeToolStripMenuItem,
            this.toolStripSeparator14,
            this.saveToolStripMenuItem2});
            this.sVMToolStripMenuItem.Name = "sVMToolStripMenuItem";
            this.sVMToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.sVMToolStripMenuItem.Text = "SVM";
            // 
            // loadParameterToolStripMenuItem1
            // 
            this.loadParameterToolStripMenuItem1.Name = "loadParameterToolStripMenuItem1";
            this.loadParameterToolStripMenuItem1.Size = new System.Drawing.Size(183, 22);
            this.loadParameterToolStripMenuItem1.Text = "LoadParameter";
            this.loadParameterToolStripMenuItem1.Click += new System.EventHandler(this.loadParameterToolStripMenuItem1_Click);
            // 
            // parameterSetupToolStripMenuItem1
            // 
            this.parameterSetupToolStripMenuItem1.Name = "parameterSetupToolStripMenuItem1";
            this.parameterSetupToolStripMenuItem1.Size = new System.Drawing.Size(183, 22);
            this.parameterSetupToolStripMenuItem1.Text = "ParameterSetup";
            this.parameterSetupToolStripMenuItem1.Click += new System.EventHandler(this.parameterSetupToolStripMenuItem1_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(180, 6);
            // 
            // sVMTrainToolStripMenuItem
            // 
            this.sVMTrainToolStripMenuItem.Name = "sVMTrainToolStripMenuItem";
            this.sVMTrainToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.sVMTrainToolStripMenuItem.Text = "SVMTrain";
            this.sVMTrainToolStripMenuItem.Click += new System.EventHandler(this.sVMTrainToolStripMenuItem_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(180, 6);
            // 
            // parameterOptimizeToolStripMenuItem
            // 
            this.parameterOptimizeToolStripMenuItem.Name = "parameterOptimizeToolStripMenuItem";
            this.parameterOptimizeToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.parameterOptimizeToolStripMenuItem.Text = "ParameterOptimize";
            this.parameterOptimizeToolStripMenuItem.Click += new System.EventHandler(this.parameterOptimizeToolStripMenuItem_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(180, 6);
            // 
            // saveToolStripMenuItem2
            // 
            this.saveToolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.parameterToolStripMenuItem1});
            this.saveToolStripMenuItem2.Name = "saveToolStripMenuItem2";
            this.saveToolStripMenuItem2.Size = new System.Drawing.Size(183, 22);
            this.saveToolStripMenuItem2.Text = "Save";
            // 
            // parameterToolStripMenuItem1
            // 
            this.parameterToolStripMenuItem1.Name = "parameterToolStripMenuItem1";
            this.parameterToolStripMenuItem1.Size = new System.Drawing.Size(133, 22);
            this.parameterToolStripMenuItem1.Text = "Parameter";
            this.parameterToolStripMenuItem1.Click += new System.EventHandler(this.parameterToolStripMenuItem1_Click);
            // 
            // tsSBtnTest
            // 
            this.tsSBtnTest.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsSBtnTest.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.validateToolStripMenuItem,
            this.toolStripSeparator11,
            this.accuracyAssessmentToolStripMenuItem});
            this.tsSBtnTest.Font = new System.Drawing.Font("Times New Roman", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsSBtnTest.Image = ((System.Drawing.Image)(resources.GetObject("tsSBtnTest.Image")));
            this.tsSBtnTest.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSBtnTest.Name = "tsSBtnTest";
            this.tsSBtnTest.Size = new System.Drawing.Size(32, 22);
            this.tsSBtnTest.Text = "Validation";
            // 
            // validateToolStripMenuItem
            // 
            this.validateToolStripMenuItem.Name = "validateToolStripMenuItem";
            this.validateToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.validateToolStripMenuItem.Text = "Validate";
            this.validateToolStripMenuItem.Click += new System.EventHandler(this.validateToolStripMenuItem_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(195, 6);
            // 
            // accuracyAssessmentToolStripMenuItem
            // 
            this.accuracyAssessmentToolStripMenuItem.Name = "accuracyAssessmentToolStripMenuItem";
            this.accuracyAssessmentToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.accuracyAssessmentToolStripMenuItem.Text = "AccuracyAssessment";
            this.accuracyAssessmentToolStripMenuItem.Click += new System.EventHandler(this.accuracyAssessmentToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // tsSBtnClassify
            // 
            this.tsSBtnClassify.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsSBtnClassify.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aINetToolStripMenuItem2,
            this.sVMToolStripMenuItem1});
            this.tsSBtnClassify.Font = new System.Drawing.Font("Times New Roman", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsSBtnClassify.Image = ((System.Drawing.Image)(resources.GetObject("tsSBtnClassify.Image")));
            this.tsSBtnClassify.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSBtnClassify.Name = "tsSBtnClassify";
            this.tsSBtnClassify.Size = new System.Drawing.Size(32, 22);
            this.tsSBtnClassify.Text = "Classification";
            // 
            // aINetToolStripMenuItem2
            // 
            this.aINetToolStripMenuItem2.Name = "aINetToolStripMenuItem2";
            this.aINetToolStripMenuItem2.Size = new System.Drawing.Size(110, 22);
            this.aINetToolStripMenuItem2.Text = "AINet";
            this.aINetToolStripMenuItem2.Click += new System.EventHandler(this.aINetToolStripMenuItem2_Click);
            // 
            // sVMToolStripMenuItem1
            // 
            this.sVMToolStripMenuItem1.Name = "sVMToolStripMenuItem1";
            this.sVMToolStripMenuItem1.Size = new System.Drawing.Size(110, 22);
            this.sVMToolStripMenuItem1.Text = "SVM";
            this.sVMToolStripMenuItem1.Click += new System.EventHandler(this.sVMToolStripMenuItem1_Click);
            // 
            // sstripStatus
            // 
            this.sstripStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslblLogo,
            this.tsslblStatus,
            this.tsspbar});
            this.sstripStatus.Location = new System.Drawing.Point(0, 441);
            this.sstripStatus.Name = "sstripStatus";
            this.sstripStatus.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            this.sstripStatus.Size = new System.Drawing.Size(492, 25);
            this.sstripStatus.TabIndex = 1;
            this.sstripStatus.Text = "statusStrip1";
            // 
            // tsslblLogo
            // 
            this.tsslblLogo.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tsslblLogo.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.tsslblLogo.Font = new System.Drawing.Font("Times New Roman", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsslblLogo.Name = "tsslblLogo";
            this.tsslblLogo.Size = new System.Drawing.Size(91, 20);
            this.tsslblLogo.Text = "     PRINORIA     ";
            // 
            // tsslblStatus
            // 
            this.tsslblStatus.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tsslblStatus.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.tsslblStatus.Font = new System.Drawing.Font("Times New Roman", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsslblStatus.Name = "tsslblStatus";
            this.tsslblStatus.Size = new System.Drawing.Size(104, 20);
            this.tsslblStatus.Text = "     STATUS     ";
            // 
            // tsspbar
            // 
            this.tsspbar.Name = "tsspbar";
            this.tsspbar.Size = new System.Drawing.Size(100, 19);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tPageData);
            this.tabControl1.Controls.Add(this.tPageReport);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Font = new System.Drawing.Font("Times New Roman", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl1.Location = new System.Drawing.Point(0, 25);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(492, 416);
            this.tabControl1.TabIndex = 2;
            // 
            // tPageData
            // 
            this.tPageData.Controls.Add(this.splitContainer1);
            this.tPageData.Location = new System.Drawing.Point(4, 25);
            this.tPageData.Margin = new System.Windows.Forms.Padding(4);
            this.tPageData.Name = "tPageData";
            this.tPageData.Padding = new System.Windows.Forms.Padding(4);
            this.tPageData.Size = new System.Drawing.Size(484, 387);
            this.tPageData.TabIndex = 0;
            this.tPageData.Text = "DATA";
            this.tPageData.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(4, 4);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(4);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dgViewdata);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.cboxClass);
            this.splitContainer1.Panel2.Controls.Add(this.lblClass);
            this.splitContainer1.Panel2.Controls.Add(this.btnUnselectAll);
            this.splitContainer1.Panel2.Controls.Add(this.btnSelectAll);
            this.splitContainer1.Panel2.Controls.Add(this.lViewAttributes);
            this.splitContainer1.Panel2.Controls.Add(this.lblAttributes);
            this.splitContainer1.Size = new System.Drawing.Size(476, 379);
            this.splitContainer1.SplitterDistance = 152;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 0;
            // 
            // dgViewdata
            // 
            this.dgViewdata.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgViewdata.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgViewdata.Location = new System.Drawing.Point(0, 0);
            this.dgViewdata.Name = "dgViewdata";
            this.dgViewdata.RowTemplate.Height = 23;
            this.dgViewdata.Size = new System.Drawing.Size(472, 148);
            this.dgViewdata.TabIndex = 0;
            // 
            // cboxClass
            // 
            this.cboxClass.FormattingEnabled = true;
            this.cboxClass.Location = new System.Drawing.Point(109, 184);
            this.cboxClass.Name = "cboxClass";
            this.cboxClass.Size = new System.Drawing.Size(217, 24);
            this.cboxClass.TabIndex = 5;
            // 
            // lblClass
            // 
            this.lblClass.AutoSize = true;
            this.lblClass.Font = new System.Drawing.Font("Times New Roman", 10.5F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClass.Location = new System.Drawing.Point(15, 187);
            this.lblClass.Name = "lblClass";
            this.lblClass.Size = new System.Drawing.Size(77, 17);
            this.lblClass.TabIndex = 4;
            this.lblClass.Text = "Class Field:";
            // 
            // btnUnselectAll
            // 
            this.btnUnselectAll.Location = new System.Drawing.Point(338, 124);
            this.btnUnselectAll.Name = "btnUnselectAll";
            this.btnUnselectAll.Size = new System.Drawing.Size(129, 45);
            this.btnUnselectAll.TabIndex = 3;
            this.btnUnselectAll.Text = "UNSELECT ALL";
            this.btnUnselectAll.UseVisualStyleBackColor = true;
            this.btnUnselectAll.Click += new System.EventHandler(this.btnUnselectAll_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Location = new System.Drawing.Point(337, 30);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(129, 45);
            this.btnSelectAll.TabIndex = 2;
            this.btnSelectAll.Text = "SELECT ALL";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // lViewAttributes
            // 
            this.lViewAttributes.CheckBoxes = true;
            this.lViewAttributes.Location = new System.Drawing.Point(18, 31);
            this.lViewAttributes.Name = "lViewAttributes";
            this.lViewAttributes.Size = new System.Drawing.Size(308, 138);
            this.lViewAttributes.TabIndex = 1;
            this.lViewAttributes.UseCompatibleStateImageBehavior = false;
            // 
            // lblAttributes
            // 
            this.lblAttributes.AutoSize = true;
            this.lblAttributes.Font = new System.Drawing.Font("Times New Roman", 10.5F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAttributes.Location = new System.Drawing.Point(15, 6);
            this.lblAttributes.Name = "lblAttributes";
            this.lblAttributes.Size = new System.Drawing.Size(90, 17);
            this.lblAttributes.TabIndex = 0;
            this.lblAttributes.Text = "Attribute List:";
            // 
            // tPageReport
            // 
            this.tPageReport.Controls.Add(this.tabControl2);
            this.tPageReport.Location = new System.Drawing.Point(4, 25);
            this.tPageReport.Margin = new System.Windows.Forms.Padding(4);
            this.tPageReport.Name = "tPageReport";
            this.tPageReport.Size = new System.Drawing.Size(484, 387);
            this.tPageReport.TabIndex = 2;
            this.tPageReport.Text = "REPORT";
            this.tPageReport.UseVisualStyleBackColor = true;
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tPageDocument);
            this.tabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl2.Location = new System.Drawing.Point(0, 0);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(484, 387);
            this.tabControl2.TabIndex = 0;
            // 
            // tPageDocument
            // 
            this.tPageDocument.Controls.Add(this.rtBoxAccuracy);
            this.tPageDocument.Location = new System.Drawing.Point(4, 25);
            this.tPageDocument.Name = "tPageDocument";
            this.tPageDocument.Padding = new System.Windows.Forms.Padding(3);
            this.tPageDocument.Size = new System.Drawing.Size(476, 358);
            this.tPageDocument.TabIndex = 1;
            this.tPageDocument.Text = "DOCUMENT";
            this.tPageDocument.UseVisualStyleBackColor = true;
            // 
            // rtBoxAccuracy
            // 
            this.rtBoxAccuracy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtBoxAccuracy.Location = new System.Drawing.Point(3, 3);
            this.rtBoxAccuracy.Name = "rtBoxAccuracy";
            this.rtBoxAccuracy.Size = new System.Drawing.Size(470, 352);
            this.rtBoxAccuracy.TabIndex = 0;
            this.rtBoxAccuracy.Text = "";
            // 
            // SCMainFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(492, 466);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.sstripStatus);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("Times New Roman", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "SCMainFrm";
            this.Text = "SCMainFrm";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.sstripStatus.ResumeLayout(false);
            this.sstripStatus.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tPageData.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgViewdata)).EndInit();
            this.tPageReport.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.tPageDocument.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripSplitButton tsSBtnFile;
        private System.Windows.Forms.ToolStripMenuItem iMPORTToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem sAVEToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem eXITToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSplitButton tsSBtnPreprocess;
        private System.Windows.Forms.ToolStripMenuItem dataAnalysisToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem dataTransformToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSplitButton tsSBtnClassify;
        private System.Windows.Forms.StatusStrip sstripStatus;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tPageData;
        private System.Windows.Forms.TabPage tPageReport;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView dgViewdata;
        private System.Windows.Forms.ListView lViewAttributes;
        private System.Windows.Forms.Label lblAttributes;
        private System.Windows.Forms.Label lblClass;
        private System.Windows.Forms.Button btnUnselectAll;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.ComboBox cboxClass;
        private System.Windows.Forms.ToolStripMenuItem txtToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem csvToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem referenceTableToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem allFieldsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem classSamplesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem figuresToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem attributesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem scatterPointToolStripMenuItem;
        private System.Windows.Forms.ToolStripSplitButton tsSBtnTrain;
        private System.Windows.Forms.ToolStripSplitButton tsSBtnTest;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem aINETToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem parameterSetupToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem aINetToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem oPTINCToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sVMToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem sAVEToolStripMenuItem1;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tPageDocument;
        private System.Windows.Forms.RichTextBox rtBoxAccuracy;
        private System.Windows.Forms.ToolStripMenuItem validateToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem accuracyAssessmentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem parameterSetupToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem parameterOptimizeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sVMTrainToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripStatusLabel tsslblLogo;
        private System.Windows.Forms.ToolStripProgressBar tsspbar;
        private System.Windows.Forms.ToolStripMenuItem aINetToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem sVMToolStripMenuItem1;
        private System.Windows.Forms.ToolStripStatusLabel tsslblStatus;
        private System.Windows.Forms.ToolStripMenuItem parameterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem modelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadParameterToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem loadParameterToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem parameterToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem bATCHToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem shpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem curveToolStripMenuItem;
    }
}
