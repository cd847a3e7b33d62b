/*
 * Shows a small import dialog whose controls depend on a file extension, lets the user pick a
 * matching file, reads it into a DataTable through a reader object, then passes the table to the
 * Import delegate and closes. The format string set by the constructor drives two switches:
 * InitializeForm uses it to choose the layout, and ImportFile_Click uses it to choose the reader.
 * The checkbox and combo box handlers update the first-line flag and the delimiter name, which are
 * read only when the import button is clicked. The import button and these fields are set up only
 * by the constructor that takes a format.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;


namespace PRINORIA.DataIO
{
    public class Importfrm: Form
    {
        /// <summary>
        /// Extension with its leading dot, such as ".txt", compared case-sensitively in both
        /// switches, so ".TXT" matches no case and leaves the form without import controls.
        /// </summary>
        private string __format;
        /// <summary>
        /// Table from the last read; if a .txt delimiter name matches none of the three cases it is
        /// not reassigned and keeps its previous value, which is null on a first import.
        /// </summary>
        private DataTable __dataTable;
        private string __filepath;
        /// <summary>
        /// Handler signature for Import; the DataEvents argument carries the table that was read.
        /// </summary>
        public delegate void ImportEvent(Object sender, DataEvents e);
        /// <summary>
        /// Public delegate field, so callers assign or combine handlers directly; On_Import invokes
        /// it once after each file is chosen.
        /// </summary>
        public ImportEvent Import;
        /// <summary>
        /// Mirrors the "first line is title" checkbox and starts true to match that box's initial
        /// Checked state.
        /// </summary>
        private Boolean __firstline;
        /// <summary>
        /// Holds the combo box text as shown, compared lowercased later, so "Comma", "comma" or
        /// typed "TAB" all match; the "Comma" default stays in effect until the combo text changes,
        /// since no item is preselected.
        /// </summary>
        private string __delimitor;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Runs only the designer setup; __format stays null and InitializeForm is not called, so
        /// no import controls appear.
        /// </summary>
        public Importfrm()
        {
            InitializeComponent();
        }
        #region Windows Form Designer generated code
        /// <summary>
        ///Clean up all used resource.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only an explicit Dispose call releases the container; the base call runs on both
            // paths.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///This is a method for Designer supporting. You don't have to change.
        ///Please don't change this method in your code editor.
        ///按照下面的程序加载图像资源
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Importfrm));
            this.SuspendLayout();
            // 
            // Importfrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Icon = ((System.Drawing.Icon)resources.GetObject("$this.Icon"));
            this.Name = "Importfrm";
            this.Text = "Importfrm";
            this.ResumeLayout(false);
        }
            #endregion

        //加载数据写入程序
        public Importfrm(string format)
        {
            // This constructor does not call InitializeComponent, so the designer icon and size
            // are not applied; InitializeForm sets its own size and title instead.
            __format = format;
            __firstline = true;
            __delimitor = "Comma";
            InitializeForm();
        }

        //下面是具体控件的完善
        private void InitializeForm()
        {
            this.Size = new System.Drawing.Size(350, 250);
            this.Text = "Import reference data...";
            this.MaximizeBox = false;
            // Each recognised extension builds its own labels and an IMPORT button; any other
            // value leaves the form with only its title and size.
            switch (__format)
            {
                case ".txt":
                    this.Controls.Clear();
                    CheckBox checkBox1 = new CheckBox();
                    checkBox1.Text = "first line is title";
                    checkBox1.Location = new Point(50, 120);
                    checkBox1.Size = new Size(180, 25);
                    checkBox1.Font = new System.Drawing.Font("Times New Roman", 15, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    // Checked is set before the handler is attached, so this assignment does not
                    // call checkBox_Changed; __firstline is already true to match.
                    checkBox1.Checked=true;
                    checkBox1.CheckedChanged += new System.EventHandler(checkBox_Changed);
                    this.Controls.Add(checkBox1);

                    Label lb = new Label();
                    lb.Size=new Size(200,25);
                    lb.Font = new System.Drawing.Font("Times New Roman", 15, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    lb.Text = "Select the separator:";
                    lb.Location = new Point(50, 30);
                    this.Controls.Add(lb);

                    ComboBox comboBox = new ComboBox();
                    comboBox.Items.Add("Comma");
                    comboBox.Items.Add("Space");
                    comboBox.Items.Add("Tab");
                    comboBox.Font = new System.Drawing.Font("Times New Roman", 15, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    comboBox.Location = new Point(50, 80);
                    comboBox.Size = new Size(200, 25);
                    // TextChanged fires both when an item is picked and when text is typed, and
                    // each change overwrites __delimitor.
                    comboBox.TextChanged += new System.EventHandler(combo_TextChanged);
                    this.Controls.Add(comboBox);
                    

                    Button button1 = new Button();
                    button1.Font = new System.Drawing.Font("Times New Roman", 15, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    button1.Text = "IMPORT";
                    button1.Location = new Point(50, 150);
                    button1.Size = new Size(200, 40);
                    button1.Click += new System.EventHandler(ImportFile_Click);
                    this.Controls.Add(button1);
                    this.Invalidate();
                    break;
                // No separator choice here because CSVIO receives only the path and the first-line
                // flag.
                case ".csv":
                    CheckBox checkBox2 = new CheckBox();
                    checkBox2.Font = new System.Drawing.Font("Times New Roman", 15, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    checkBox2.Text = "first Line is title";
                    checkBox2.Location =new Point(30,50);
                    checkBox2.Size = new Size(200, 25);
                    checkBox2.Checked = true;
                    checkBox2.CheckedChanged += new System.EventHandler(checkBox_Changed);
                    this.Controls.Add(checkBox2);

                    Label lb2 = new Label();
                    lb2.Location = new Point(30, 100);
                    lb2.Size = new Size(400, 25);
                    lb2.Font = new System.Drawing.Font("Times New Roman", 15, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    lb2.Text = "Select the reference data and import:";
                    this.Controls.Add(lb2);
                    Button button2 = new Button();
                    button2.Text = "IMPORT";
                    button2.Location = new Point(50, 150);
                    button2.Size = new Size(200, 40);
                    button2.Font = new System.Drawing.Font("Times New Roman", 15, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    button2.Click += new System.EventHandler(ImportFile_Click);
                    this.Controls.Add(button2);
                    this.Invalidate();
                    break;
                // The .dbf and .shp layouts are identical and offer no options, since ShapeIO
                // receives only the path.
                case ".dbf":
                    this.Controls.Clear();
                    Label lb3 = new Label();
                    lb3.Location = new Point(50, 80);
                    lb3.Size = new Size(250, 25);
                    lb3.Font = new System.Drawing.Font("Times New Roman", 12, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    lb3.Text = "Select the reference data and import:";
                    this.Controls.Add(lb3);
                    Button button3 = new Button();
                    button3.Font = new System.Drawing.Font("Times New Roman", 12, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    button3.Text = "IMPORT";
                    button3.Location = new Point(50, 120);
                    button3.Size = new Size(200, 50);
                    button3.Click += new System.EventHandler(ImportFile_Click);
                    this.Controls.Add(button3);
                    this.Invalidate();
                    break;
                case ".shp":
                    this.Controls.Clear();
                    Label lb4 = new Label();
                    lb4.Location = new Point(50, 80);
                    lb4.Size = new Size(250, 25);
                    lb4.Font = new System.Drawing.Font("Times New Roman", 12, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    lb4.Text = "Select the reference data and import:";
                    this.Controls.Add(lb4);
                    Button button4 = new Button();
                    button4.Font = new System.Drawing.Font("Times New Roman", 12, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    button4.Text = "IMPORT";
                    button4.Location = new Point(50, 120);
                    button4.Size = new Size(200, 50);
                    button4.Click += new System.EventHandler(ImportFile_Click);
                    this.Controls.Add(button4);
                    this.Invalidate();
                    break;
                default:
                    break;
            }
        }

        //事件处理
        private void ImportFile_Click(Object Sender,EventArgs e)
        {
            // The filter follows the format so the dialog lists only files of that type; an
            // unknown format leaves the filter unset.
            OpenFileDialog openFile = new OpenFileDialog();
            switch (__format)
            {
                case ".txt":
                    openFile.Filter = "txt files|*.txt";
                    break;
                case ".csv":
                    openFile.Filter = "Office Excel comma delimited file|*.csv";
                    break;
                case ".dbf":
                    openFile.Filter = "dBASE IV files|*.dbf";
                    break;
                case ".shp":
                    openFile.Filter = "ESRI Shapefiles|*.shp";
                    break;
                default:
                    break;
            }
            openFile.Title = "Please select the reference file";
            //如果用户取消导入，出现提示并提供选择的机会
            if (openFile.ShowDialog() == DialogResult.OK)
            {
                // The chosen path is stored before the dialog is disposed; the cancel branch
                // disposes it as well.
                __filepath = openFile.FileName;
                openFile.Dispose();
                switch (__format)
                {
                    case ".txt":
                        // Maps the delimiter name to a one-element char array for TXTIO, e.g.
                        // selecting "Tab" lowercases to "tab" and passes "\t".ToCharArray(), a
                        // single tab character.
                        switch (__delimitor.ToLower())
                        {
                            case "comma":
                                DataIO reader = new TXTIO(__filepath, ",".ToCharArray(), __firstline);
                                reader.import();
                                __dataTable = reader.Data;
                                break;
                            case "tab":
                                DataIO reader1 = new TXTIO(__filepath, "\t".ToCharArray(), __firstline);
                                reader1.import();
                                __dataTable = reader1.Data;
                                break;
                            case "space":
                                DataIO reader2 = new TXTIO(__filepath, " ".ToCharArray(), __firstline);
                                reader2.import();
                                __dataTable = reader2.Data;
                                break;
                            // Unmatched delimiter text skips reading, and __dataTable is left as
                            // it was.
                            default:
                                break;
                        }

                        break;
                    case ".csv":
                        DataIO reader3 = new CSVIO(__filepath, __firstline);
                        reader3.import();
                        __dataTable = reader3.Data;
                        break;
                    // The shapefile driver also reads a lone .dbf table.
                    case ".dbf":
                    case ".shp":
                        DataIO reader4 = new ShapeIO(__filepath);
                        reader4.import();
                        __dataTable = reader4.Data;
                        break;
                    default:
                        break;

                }
            }
            else
            {
                // A cancelled dialog shows a prompt and returns before Import is raised, leaving
                // the form open so the user can click IMPORT again.
                MessageBox.Show("Please select a reference file before start!");
                openFile.Dispose();
                return;
            }
            // Reached only after a file was chosen; the table, which may be null as described
            // above, is wrapped and handed to On_Import, which also closes the form.
            DataEvents de = new DataEvents(__dataTable);
            On_Import(de);
        }
        private void checkBox_Changed(Object sender, EventArgs e)
        {
            // The cast relies on this handler being attached only to the checkboxes built in
            // InitializeForm.
            __firstline = ((CheckBox)sender).Checked;
        }
        private void combo_TextChanged(Object sender, EventArgs e)
        {
            // Stores the raw text; matching against the delimiter names happens only at import
            // time.
            __delimitor = ((ComboBox)sender).Text;
        }
        
        //为了后来的数据引用所建立的，简化了类的封装
        public class DataEvents : EventArgs
        {
            private DataTable __dt;
            public DataEvents(DataTable dt)
            {
                __dt = dt;
            }
            /// <summary>
            /// Returns the same table instance that was passed to the constructor.
            /// </summary>
            public DataTable reference
            {
                get { return __dt; }
            }
        }

        //事件调用与对应窗体的关闭，采用委托和实例事件的方式
        public void On_Import(DataEvents e)
        {
            // With no handlers attached the invocation is skipped, but the form still closes.
            if (Import!=null)
            {
                Import(this, e);
            }
            // Close runs after every handler has returned, so handlers execute while the dialog is
            // still open.
            this.Close();
        }
    }
}
