/*
 * Main window of the supervised classifier: it imports a table through Importfrm, shows it in the
 * grid, and lists its columns as checkable attributes beside a class-field choice. Training and
 * the selected-fields save build a column index list from the checked attributes and append the
 * class column last, then hand it with __reference to Preprocessor. AINet and SVM training store
 * their models in AINmodel and SVMmodel and the attribute scaling in __Range, which the validation
 * and classification forms later receive. Parameter objects are edited in child forms that raise
 * events back here, or saved to and loaded from XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.XPath;
using PRINORIA.DataIO;
using System.Data;
using System.IO;
using ZedGraph;
using System.Drawing;
using System.Windows;
using System.Xml;
using PRINORIA.AINet;
using PRINORIA.PluginEngine;
namespace PRINORIA.SupervisedClassifier
{
    public partial class SCMainFrm : Form
    {
        //reference is the dataset after importing
        DataTable __reference;
        /// <summary>
        /// Filled in the constructor from the embedded AInetParametersetup.xml; the AINet parameter
        /// form, the load menu and BatchFrm all work from whatever object this field holds at the
        /// time.
        /// </summary>
        AINetParameters __AINparam = new AINetParameters();
        /// <summary>
        /// SVMTrain uses it as it stands; ParameterOptimize replaces it with a fresh Parameter
        /// holding the grid-search C and gamma, and the load menu overwrites only the fields its
        /// kernel uses.
        /// </summary>
        SVM.Parameter __SVMparam = new SVM.Parameter();
        /// <summary>
        /// Per-attribute scaling from Preprocessor.FindScale over the training columns; null until
        /// a training run sets it. It must belong to the same column selection as the model it
        /// travels with, since the AINet model, the validation form and the SVM classification form
        /// all receive it.
        /// </summary>
        double[,] __Range = null;
        /// <summary>
        /// Both models stay null until a training run sets them; Validate passes only those that
        /// are set, and the model save menu refuses a null AINmodel.
        /// </summary>
        SVM.Model SVMmodel = null;
        PRINORIA.AINet.AINetModel AINmodel = null;
        /// <summary>
        /// Holds the padded text last put on the status label.
        /// </summary>
        string __Status = null;

        public SCMainFrm()
        {
            InitializeComponent();
            // The toolbar images set by the designer are replaced by pictures embedded in this
            // assembly and looked up by manifest resource name; ImageScaling None draws each at
            // its own size instead of the toolbar's image size.
            tsSBtnFile.Image =
    new Bitmap(this.GetType().Assembly.GetManifestResourceStream("PRINORIA.SupervisedClassifier.File.jpg"));
            tsSBtnFile.ImageScaling = ToolStripItemImageScaling.None;
            tsSBtnPreprocess.Image =
                new Bitmap(this.GetType().Assembly.GetManifestResourceStream("PRINORIA.SupervisedClassifier.Preprocess.jpg"));
            tsSBtnPreprocess.ImageScaling = ToolStripItemImageScaling.None;
            tsSBtnClassify.Image =
                new Bitmap(this.GetType().Assembly.GetManifestResourceStream("PRINORIA.SupervisedClassifier.classification.jpg"));
            tsSBtnClassify.ImageScaling = ToolStripItemImageScaling.None;

            tsSBtnTrain.Image =
                new Bitmap(this.GetType().Assembly.GetManifestResourceStream("PRINORIA.SupervisedClassifier.calibration.png"));
            tsSBtnTrain.ImageScaling = ToolStripItemImageScaling.None;


            tsSBtnTest.Image =
                new Bitmap(this.GetType().Assembly.GetManifestResourceStream("PRINORIA.SupervisedClassifier.test.gif"));
            tsSBtnTest.ImageScaling = ToolStripItemImageScaling.None;

            // Default AINet parameters come from an embedded XML file, read with the default
            // XPathDocument settings rather than through LoadXPathDocument.
            XPathDocument xp = new System.Xml.XPath.XPathDocument(this.GetType().Assembly.GetManifestResourceStream("PRINORIA.SupervisedClassifier.AInetParametersetup.xml"));
            this.__AINparam.Load(xp);

            // The spaces pad the text inside the sunken status label.
            __Status = "     Status     ";
            tsslblStatus.Text = __Status;
        }  

        private void txtToolStripMenuItem_Click(object sender, EventArgs e)
        {
            __Status = "     Status: importing data...     ";
            tsslblStatus.Text = __Status;
            // Importfrm is shown modeless, so this handler returns at once; the table arrives
            // later through the Import event in AccessReference, which also replaces the importing
            // status.
            var imp = new Importfrm(".txt");
            imp.Import += AccessReference;
            imp.Show();

        }
  
        private void csvToolStripMenuItem_Click(object sender, EventArgs e)
        {
            __Status = "     Status: importing data...     ";
            tsslblStatus.Text = __Status;
            // Same as the .txt import except for the extension handed to Importfrm.
            var imp = new Importfrm(".csv");
            imp.Import += AccessReference;
            imp.Show();
        }

        /// <summary>
        /// Replaces the working table and rebuilds both attribute widgets from its columns. For
        /// each column i the list view gets item i and the class combo gets entry i, both showing
        /// the caption, so item positions equal column positions; the selection loops elsewhere
        /// rely on this when they turn checked items into column indexes.
        /// </summary>
        public void AccessReference(object sender, PRINORIA.DataIO.Importfrm.DataEvents e)
        { 
             __reference=e.reference;
             dgViewdata.DataSource = __reference;
             cboxClass.Items.Clear();

             // Details view with two columns shows each attribute's caption beside its .NET type
             // name, for example System.Double.
             lViewAttributes.View = View.Details;
             lViewAttributes.GridLines = true;
             lViewAttributes.Items.Clear();
             lViewAttributes.Columns.Clear();
             lViewAttributes.Columns.Add("Attribute Name",150,HorizontalAlignment.Left);
             lViewAttributes.Columns.Add("Attribute Type", 150, HorizontalAlignment.Left);
            for(int i=0;i<__reference.Columns.Count;i++)
            {
                 var listViewItem = new ListViewItem(__reference.Columns[i].Caption);
                 listViewItem.SubItems.Add(__reference.Columns[i].DataType.ToString());
                 lViewAttributes.Items.Add(listViewItem);
                 // Every attribute starts checked, so a training run straight after import uses
                 // all columns.
                 lViewAttributes.Items[i].Checked = true;

                 cboxClass.Items.Add(__reference.Columns[i].Caption);
            }
            __Status = "     Status: data imported     ";
            tsslblStatus.Text = __Status;
        }

        /// <summary>
        /// Changes only the selection that later index lists are built from, not the table itself.
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lViewAttributes.Items.Count;i++)
            {
                lViewAttributes.Items[i].Checked = true;
            }
        }

        private void btnUnselectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lViewAttributes.Items.Count; i++)
            {
                lViewAttributes.Items[i].Checked = false;
            }
        }

        /// <summary>
        /// Writes the whole imported table. The writer is chosen by the extension of the chosen
        /// name, compared exactly, so a name ending in anything other than ".txt" or ".csv" (".TXT"
        /// included) closes the dialog without writing a file.
        /// </summary>
        private void allFieldsToolStripMenuItem_Click(object sender, EventArgs e)
        {
             SaveFileDialog sdialog = new SaveFileDialog();
             sdialog.Filter = "TXT file|*.txt*|CSV file|*.csv";

             if (sdialog.ShowDialog() == DialogResult.OK)
             { 
                 string filename=sdialog.FileName;

                 if (System.IO.Path.GetExtension(filename) == ".txt")
                 { 
                     TXTIO txt=new TXTIO();
                     txt.SavePath = filename;
                     txt.Data = __reference;
                     // TXTIO gets three spaces as its delimiter characters; CSVIO below uses its
                     // own.
                     txt.deliminator = "   ".ToCharArray();
                     txt.save();
                 }
                 else if (System.IO.Path.GetExtension(filename) == ".csv")
                 {    
                     CSVIO csv=new CSVIO();
                     csv.SavePath = filename;
                     csv.Data = __reference;
                     csv.save();
                 }
             }
             else
             { 

             }
             
        }

        /// <summary>
        /// Saves only the checked attributes plus the class field. Indexes of checked items come
        /// first in list order, then the first item whose caption equals the combo text: with
        /// columns A, B, C, A and C checked and class B, the list is {0, 2, 1}. If the class column
        /// is also checked its index appears twice, and if the combo text matches no caption
        /// nothing is appended.
        /// </summary>
        private void referenceTableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
            IList<int> selecteIndex = new List<int>();
            int index = 0;
            while (index < lViewAttributes.Items.Count)
            {
                 if (lViewAttributes.Items[index].Checked==true)
                 {
                     selecteIndex.Add(index);
                 }
                 index++;
            }
            index = 0;
            while (index < lViewAttributes.Items.Count)
            {
                 // SubItems[0] is the item's own text, which AccessReference set to the column
                 // caption.
                 if (cboxClass.Text == lViewAttributes.Items[index].SubItems[0].Text)
                 { 
                     selecteIndex.Add(index);
                     break;
                 }
                 index++;
            }


            // ExtractReference receives the index list and returns the table written below.
            Preprocessor pp = new Preprocessor();
            DataTable extracted = pp.ExtractReference(__reference,selecteIndex);
            
            #region save
            // Same extension-driven writer choice as the all-fields save.
            SaveFileDialog sdialog = new SaveFileDialog();
            sdialog.Filter = "TXT file|*.txt*|CSV file|*.csv";

            if (sdialog.ShowDialog() == DialogResult.OK)
            {
                string filename = sdialog.FileName;

                if (System.IO.Path.GetExtension(filename) == ".txt")
                {
                    TXTIO txt = new TXTIO();
                    txt.SavePath = filename;
                    txt.Data = extracted;
                    txt.deliminator = "   ".ToCharArray();
                    txt.save();
                }
                else if (System.IO.Path.GetExtension(filename) == ".csv")
                {
                    CSVIO csv = new CSVIO();
                    csv.SavePath = filename;
                    csv.Data = extracted;
                    csv.save();
                }
            }
            else
            {

            }
            #endregion
        }
        /// <summary>
        /// Counts samples per class value and shows the counts as a pie chart. The loop has no
        /// break, so the last caption equal to the combo text wins; if none matches, classindex
        /// stays 0 and the first column is counted as the class.
        /// </summary>
        private void classSamplesToolStripMenuItem_Click(object sender, EventArgs e)
        {
             int classindex = 0;
             int index = 0;
             while (index < lViewAttributes.Items.Count)
             {
                 if (cboxClass.Text == lViewAttributes.Items[index].SubItems[0].Text)
                     classindex = index;                                                                                                                              
                 index++;
             }
             Preprocessor pp = new Preprocessor();
             // GetClassSamples maps each class label to its sample count, and each entry becomes
             // one slice.
             Dictionary<string,int> label_counts=pp.GetClassSamples(__reference, classindex);

             var gf = new GraphFrm();
             CreatePieChart(gf.Graphics, label_counts);
             gf.Show();
        }
		/// <summary>
		/// Draws one slice per class with a random color and a label giving its share. With counts
		/// {A: 30, B: 10} the total is 40, so the labels read "A: 75.00%" and "B: 25.00%" and the
		/// caption reads "Total Samples are: 40". Clearing the curve and object lists first lets
		/// the same control be redrawn without keeping old slices.
		/// </summary>
		public void CreatePieChart( ZedGraph.ZedGraphControl zgc ,Dictionary<string,int> Samples)
		{
            
            GraphPane panel = zgc.GraphPane;
            // Clear any existing curves, titles, and text
            panel.CurveList.Clear();
            panel.GraphObjList.Clear();

            panel.Title.Text = "Class Samples Distribution";
            panel.Title.FontSpec.IsItalic = true;
            panel.Title.FontSpec.Size = 24f;
            panel.Title.FontSpec.Family = "Times New Roman";
            // A white-to-goldenrod gradient at 45 degrees fills the whole pane; the chart area
            // gets no fill, so the gradient shows through.
            panel.Fill = new Fill(Color.White, Color.Goldenrod, 45F);
            panel.Chart.Fill.Type = FillType.None;
            // The legend is hidden because each slice label already carries the class name and
            // percentage.
            panel.Legend.IsVisible = false;

            //calculate  the total number of samples
            int sum = 0;
            foreach (var sample in Samples)
                sum +=sample.Value;

            //create pie slice for every class and calculate the prercentage of every class
            foreach (var sample in Samples)
            {
                string item = sample.Key ;
                int[] color=GetRandomColor();
                // Multiplying by 1.0 makes the count a double before the division, so a share
                // below the total does not truncate to 0 as integer division would.
                double percent = sample.Value * 1.0 / sum * 100.0;
                // Each slice has white as its second gradient color, a 45 degree fill angle and a
                // displacement of 0, so no slice is pulled out of the pie.
                panel.AddPieSlice(sample.Value, Color.FromArgb(color[0],color[1],color[2]), Color.White, 45f, 0, item + ": " + percent.ToString("F2")+"%");
            }
           
            //add the total number of samples
            var text = new TextObj("Total Samples are: " + sum.ToString(), 0.18, 0.4, CoordType.PaneFraction);
            // The caption is placed by pane fraction, 18% from the left and 40% from the top,
            // centered horizontally with its bottom edge at that point.
            text.Location.AlignH = AlignH.Center;
            text.Location.AlignV = AlignV.Bottom;

            // Make the border invisible
            text.FontSpec.Border.IsVisible = false;
            // Add some interesting color
            text.FontSpec.Fill = new Fill(Color.White, Color.FromArgb(255, 100, 100), 45F);
            text.FontSpec.StringAlignment = StringAlignment.Center;
            // Add the TextObj to the GraphPane
            panel.GraphObjList.Add(text);

            // Now add a drop-shadow for effect
            // First, make a copy of the original
            TextObj shadow = new TextObj(text);
            // Make it a solid black
            shadow.FontSpec.Fill = new Fill(Color.Black);
            // Shift the text to the right and down by 5 points
            shadow.Location.X += .008;
            // The shadow is a copy of the caption filled black and shifted by small pane
            // fractions; both objects sit in GraphObjList, so the next call's Clear removes them.
            shadow.Location.Y += .01;
            // Add the shadow to the GraphPane
            panel.GraphObjList.Add(shadow);
            // Calculate the Axis Scale Ranges
            zgc.AxisChange();
            // AxisChange recalculates the scales on the chart control; Invalidate asks this main
            // form to repaint.
            this.Invalidate();
        }

        /// <summary>
        /// Builds a color triple from two random values and a derived third. Each Random is seeded
        /// from a new GUID's hash code, so calls made within the same instant still differ, which
        /// clock-seeded instances would not guarantee. The third value brings the total toward 400:
        /// 100 and 150 give 150; 50 and 50 give 300, capped at 255; 250 and 200 exceed 400 and give
        /// 0. The array keeps the order the variables are named in.
        /// </summary>
        private int[] GetRandomColor()
        {
            Random rdm = new Random(Guid.NewGuid().GetHashCode());
            Random rdm1 = new Random(Guid.NewGuid().GetHashCode());
            int red = rdm.Next(256);
            int blue = rdm1.Next(256);
            int green = red + blue > 400 ? 0 : 400 - red - blue;
            green = green > 255 ? 255 : green;
            return new int[]{ red,blue,green};
        }

        /// <summary>
        /// Handler for AttributesSelectFrm, whose event carries the x and y column indexes. With no
        /// class field chosen, or when the user asks for one symbol, all rows become one series;
        /// otherwise the class column is found by caption, and stays 0 when no caption matches.
        /// </summary>
        public void AttributesPlot(object sender, PRINORIA.SupervisedClassifier.AttributesSelectFrm.PlotAttributesEventArgs e)
        {
            int xfield = e.IndexforXField;
            int yfield = e.IndexforYField;
            int classfield = 0;
            bool useSameLabel = e.UseSameLabel;
            
            GraphFrm gf = new GraphFrm();
            if (useSameLabel || cboxClass.Text=="")
            {
                CreateScatterPlotSameSign(gf.Graphics, __reference, xfield, yfield);
                gf.Show();
            }
            else
            {
                int column=0;
                while (column < __reference.Columns.Count)
                {
                    if (__reference.Columns[column].Caption == cboxClass.Text)
                    {
                        classfield = column;
                        break;
                    }
                    column++;
                }
                CreateScatterPlotDifferentSigns(gf.Graphics,__reference,xfield,yfield,classfield);
                gf.Show();
            }   
        }

        /// <summary>
        /// Draws one symbol-only series per label from GetClasses. Rows are scanned once per label,
        /// so the work is labels times rows; x and y must convert to double and the class value to
        /// Int16, or Convert throws. The first five labels get fixed colors and shapes (red circle,
        /// blue square, green triangle, yellow diamond, orange star), later ones a random color
        /// with the default symbol; each legend entry reads "class" plus the label, for example
        /// "class3".
        /// </summary>
        public void CreateScatterPlotDifferentSigns(ZedGraph.ZedGraphControl zgc, DataTable data, int xField, int yField,int ClassField)
        {
            GraphPane plane = zgc.GraphPane;
            // Clear any existing curves, titles, and text
            plane.CurveList.Clear();
            plane.GraphObjList.Clear();

            plane.Chart.Fill.Type = FillType.None;
            plane.Legend.IsVisible = true;

            Preprocessor pp = new Preprocessor();
            IList<int> classLabels = pp.GetClasses(data, ClassField);
            IList<PointPairList> lstPointPairCollect = new List<PointPairList>();

            foreach (var classLabel in classLabels)
            {
                PointPairList pointPairs = new PointPairList();

                foreach (DataRow row in data.Rows)
                {
                    double x = Convert.ToDouble(row.ItemArray[xField]);
                    double y = Convert.ToDouble(row.ItemArray[yField]);
                    int classFlag = Convert.ToInt16(row.ItemArray[ClassField]);
                    if (classFlag == classLabel)
                        pointPairs.Add(x, y);
                }

                lstPointPairCollect.Add(pointPairs);
            }
            int count = 0;
            foreach (var pointPairs in lstPointPairCollect)
            {
                // This item is overwritten in every branch below; count is the position shared by
                // classLabels and lstPointPairCollect, which were filled in the same order.
                LineItem lineItem = new LineItem("class"+classLabels[count].ToString(), lstPointPairCollect[count], Color.Red, SymbolType.Circle);
                if (count < 5)
                {
                    switch (count)
                    {
                        case 0:
                            lineItem = new LineItem("class" + classLabels[count].ToString(), lstPointPairCollect[count], Color.Red, SymbolType.Circle);
                            lineItem.Symbol.Size = 5; lineItem.Symbol.Fill.Color = Color.Red; lineItem.Symbol.Fill.IsVisible = true;
                            // Hiding the line keeps the series as scattered points instead of
                            // joining them in row order.
                            lineItem.Line.IsVisible = false;
                            break;
                        case 1:
                            lineItem = new LineItem("class" + classLabels[count].ToString(), lstPointPairCollect[count], Color.Blue, SymbolType.Square);
                            lineItem.Symbol.Size = 5; lineItem.Symbol.Fill.Color = Color.Blue; lineItem.Symbol.Fill.IsVisible = true;
                            lineItem.Line.IsVisible = false;
                            break;
                        case 2:
                            lineItem = new LineItem("class" + classLabels[count].ToString(), lstPointPairCollect[count], Color.Green, SymbolType.Triangle);
                            lineItem.Symbol.Size = 5; lineItem.Symbol.Fill.Color = Color.Green; lineItem.Symbol.Fill.IsVisible = true;
                            lineItem.Line.IsVisible = false;
                            break;
                        case 3:
                            lineItem = new LineItem("class" + classLabels[count].ToString(), lstPointPairCollect[count], Color.Yellow, SymbolType.Diamond);
                            lineItem.Symbol.Size = 5; lineItem.Symbol.Fill.Color = Color.Yellow; lineItem.Symbol.Fill.IsVisible = true;
                            lineItem.Line.IsVisible = false;
                            break;
                        case 4:
                            lineItem = new LineItem("class" + classLabels[count].ToString(), lstPointPairCollect[count], Color.Orange, SymbolType.Star);
                            lineItem.Symbol.Size = 5; lineItem.Symbol.Fill.Color = Color.Orange; lineItem.Symbol.Fill.IsVisible = true;
                            lineItem.Line.IsVisible = false;
                            break;
                    }

                }
                else
                {
                    int[] color = GetRandomColor();
                    lineItem = new LineItem("class" + classLabels[count].ToString(), lstPointPairCollect[count], Color.FromArgb(color[0],color[1],color[2]), SymbolType.Default);
                    lineItem.Symbol.Size = 5; lineItem.Symbol.Fill.Color =Color.FromArgb(color[0],color[1],color[2]); lineItem.Symbol.Fill.IsVisible = true;
                    lineItem.Line.IsVisible = false;
                }
                plane.CurveList.Add(lineItem);
                count++;
            }
            // Set the titles and axis labels
            plane.Title.Text = "Attributes Scatter Plot";
            plane.Title.FontSpec.Size = 14;
            // Axis titles take the captions of the plotted columns.
            plane.XAxis.Title.Text = data.Columns[xField].Caption;
            plane.YAxis.Title.Text = data.Columns[yField].Caption;

            // Calculate the Axis Scale Ranges
            plane.AxisChange();
        }

        /// <summary>
        /// Plots every row as one dark blue circle series named "AllClasses"; x and y must convert
        /// to double.
        /// </summary>
        public void CreateScatterPlotSameSign(ZedGraph.ZedGraphControl zgc,DataTable data,int xField,int yField)
        {
            GraphPane plane = zgc.GraphPane;

            plane.Chart.Fill.Type = FillType.None;

            plane.Legend.IsVisible = true;
            // Remove any previous Graph Pane
            plane.CurveList.Clear();
            plane.GraphObjList.Clear();
            PointPairList ppl = new PointPairList();
            foreach (DataRow row in data.Rows)
            {
                double x = Convert.ToDouble(row.ItemArray[xField]);
                double y = Convert.ToDouble(row.ItemArray[yField]);
                ppl.Add(x, y);
            }

            LineItem lineItem = new LineItem("AllClasses", ppl, Color.DarkBlue, SymbolType.Circle);
            lineItem.Symbol.Size = 5; lineItem.Symbol.Fill.Color = Color.DarkBlue; lineItem.Symbol.Fill.IsVisible = true;
            lineItem.Line.IsVisible = false;
            // Set the titles and axis labels
            plane.Title.Text = "Attributes Scatter Plot";
            plane.Title.FontSpec.Size = 14;
            plane.XAxis.Title.Text = data.Columns[xField].Caption;
            plane.YAxis.Title.Text = data.Columns[yField].Caption;
            plane.CurveList.Add(lineItem);
            // Calculate the Axis Scale Ranges
            plane.AxisChange();
            this.Invalidate();
        }

        private void scatterPointToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The selection form gets the whole imported table and reports the chosen columns back
            // through AttributesSet.
            AttributesSelectFrm af = new AttributesSelectFrm(__reference);
            af.AttributesSet += this.AttributesPlot;
            af.Show();            
        }

        private void parameterSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The form edits the current AINet parameters and hands a parameter object back
            // through ParameterChange.
            PRINORIA.SupervisedClassifier.AINparamFrm af = new AINparamFrm(__AINparam);
            af.ParameterChange += OnParameterChanged;
            af.Show();
        }

        public void OnParameterChanged(object sender, PRINORIA.SupervisedClassifier.AINparamFrm.AINetParamArgs ae)
        {
            // Swaps in the object from the event, so later training runs and BatchFrm use it.
            this.__AINparam = ae.AINparameter;
        }

        private void aINetToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            AINetProcess();

        }

        /// <summary>
        /// Trains an AINet model on the preprocessed selection and reports its accuracy.
        /// TablePreprocessing also sets __Range, which is then copied onto the new model so that
        /// the ranges go with it to validation and classification.
        /// </summary>
        private void AINetProcess()
        {

            // The bar accepts 1 to 100, so setting Value to CurrentGeneration throws if that
            // number falls outside the range; Value is set once, before training starts.
            tsspbar.Minimum = 1; tsspbar.Maximum = 100;

            DataTable trainingTable = TablePreprocessing();

             AINet.AINet ain = new AINet.AINet(trainingTable, __AINparam);
             tsspbar.Value = ain.CurrentGeneration;
             //train model
             ain.NonSplit();
             // NonSplit is called before Process, the same order the OPTINC path keeps with
             // OPTINCprocess.
             ain.Process();
             AINmodel = ain.AINmodel;
             AINmodel.RangesofAttributes = __Range;
             //report the accuracy and based on the training data.
             ReportAccuracy(ain);
        }

        /// <summary>
        /// Shows the per-generation training curves in a new graph window, then writes the final
        /// figures to the DOCUMENT tab.
        /// </summary>
        private void ReportAccuracy(PRINORIA.AINet.AINet ain)
        {
            GraphFrm gf = new GraphFrm();
            PlotAccuracy(gf.Graphics, ain.TrainingAccuracies);
            gf.Show();
            DocumentFinalAccuracy(ain);
        }

        /// <summary>
        /// Plots one point per generation, numbered from 0 in list order. OverallAccuracy is
        /// plotted as given, while Kappa is multiplied by 100 so that both share the percent axis:
        /// a kappa of 0.85 is drawn at 85.
        /// </summary>
        private void PlotAccuracy(ZedGraph.ZedGraphControl zgc, IList<Accuracy> accuracies)
        {
            GraphPane plane = zgc.GraphPane;

            plane.Chart.Fill.Type = FillType.None;
            plane.Legend.IsVisible = true;
            plane.CurveList.Clear();
            plane.GraphObjList.Clear();
            PointPairList ppl = new PointPairList();
            PointPairList ppl2 = new PointPairList();
            int count = 0;      
            foreach (var accuracy in accuracies)
            {
                ppl.Add(Convert.ToDouble(count), accuracy.OverallAccuracy);
                ppl2.Add(Convert.ToDouble(count), accuracy.Kappa*100.0d);
                count++;
            }

            LineItem lineItem = new LineItem("OverallAccuracy", ppl, Color.DarkBlue, SymbolType.Circle);
            lineItem.Symbol.Size = 5; lineItem.Symbol.Fill.Color = Color.DarkBlue; 
            lineItem.Symbol.Fill.IsVisible = true;
            lineItem.Line.IsVisible = true;

            LineItem lineItem2 = new LineItem("Kappa", ppl2, Color.Red, SymbolType.Square);
            lineItem2.Symbol.Size = 5; lineItem2.Symbol.Fill.Color = Color.Red; lineItem2.Symbol.Fill.IsVisible = true;
            lineItem2.Line.IsVisible = true;

            // Set the titles and axis labels
            plane.Title.Text = "Accuracy of each generation during the training";
            plane.Title.FontSpec.Size = 14;
            plane.XAxis.Title.Text = "Generation";
            plane.YAxis.Title.Text = "Accuracy(%)";

            plane.CurveList.Add(lineItem);
            plane.CurveList.Add(lineItem2);
            // Calculate the Axis Scale Ranges
            plane.AxisChange();
            this.Invalidate();
        }

        private void DocumentFinalAccuracy(PRINORIA.AINet.AINet ain)
        {
            // Replaces the report text rather than appending to it.
            this.rtBoxAccuracy.Text = AccuracyReport(ain.TrainingClassList, ain.FinalAccuracy);
        }

        /// <summary>
        /// The confusion matrix, producer's and user's accuracy, overall accuracy and kappa as
        /// text; AccuracyAssessmentFrm reports with it too.
        /// </summary>
        internal static string AccuracyReport(IList<int> classList, Accuracy accuracy)
        {
            // The matrix and both accuracy arrays are indexed by position in classList, so they
            // need at least classList.Count entries in that order. For classList {1, 2} the header
            // reads "class1     class2     " and row n prints confusionMatrix[n, 0] and [n, 1].
            // Producer's and user's accuracies print with two decimals, overall accuracy and kappa
            // with four.
            int[,] confusionMatrix = accuracy.ConfusionMatrix;
            double[] producersAccuracy = accuracy.ProducerAccuracy;
            double[] usersAccuracy = accuracy.UserAccuracy;
            double overallAccuracy = accuracy.OverallAccuracy;
            double kappa = accuracy.Kappa;
           
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("******************************************\n");
            sb.Append("Numbers of classes: " + classList.Count+"\n");
            sb.Append("\n");
            sb.Append("************CONFUSION MATRIX***********\n");
            sb.Append("          ");
            foreach (var item in classList)
                sb.Append("class" + item+"     ");
            sb.Append("\n");
            int n = 0;
            foreach (var item in classList)
            {
                sb.Append("class" + item+"    ");
                for (int j = 0; j < classList.Count; j++)
                {
                    sb.Append(" "+confusionMatrix[n,j]+"      ");
                }
                sb.Append("\n");
                n++;
            }
            sb.Append("*********Producer & User Accuracy***********\n");
            sb.Append("           Producer's Accuracy     User's Accuracy\n");
            int a=0;
            foreach (var item in classList)
            {
                sb.Append("class" + item + ":      "+producersAccuracy[a].ToString("F2")+"                 "+usersAccuracy[a].ToString("F2")+"\n");
                a++;
            }
            sb.Append("*****************Final********************\n");
            sb.Append("Overall Accuracy (%): " + overallAccuracy.ToString("F4") + "\n");
            sb.Append("Kappa: " + kappa.ToString("F4") + "\n");

            return sb.ToString();
        }

        /// <summary>
        /// Builds the training table from the checked attributes plus the class field, whose index
        /// is appended last from the first grid column whose header text equals the combo text.
        /// preprocess turns __reference and the index list into the returned table; the same
        /// columns are extracted again so that FindScale can store their ranges in __Range, which
        /// both AINet paths copy onto the model.
        /// </summary>
        private DataTable TablePreprocessing()
        {
            var dt = new DataTable();
            IList<int> index = new List<int>();
            int i = 0; int n = 0;
            while (i < lViewAttributes.Items.Count)
            {
                if (lViewAttributes.Items[i].Checked == true)
                {
                    index.Add(i);
                }
                n++;
                i++;
            }
            n = 0;
            while (n < dgViewdata.Columns.Count)
            {
                if (cboxClass.Text == dgViewdata.Columns[n].HeaderText)
                {
                    index.Add(n);
                    break;
                }
                n++;
            }

            Preprocessor pp = new Preprocessor();
            dt = pp.preprocess(__reference, index);
            DataTable extracted = pp.ExtractReference(__reference, index);
            __Range = pp.FindScale(extracted);
            return dt;
        }

        private void oPTINCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same flow as AINetProcess except that training runs through OPTINCprocess and the
            // progress bar is not touched.
            DataTable trainingTable = TablePreprocessing();

            AINet.AINet ain = new AINet.AINet(trainingTable, __AINparam);
            //train model
            ain.NonSplit();
            double ratioED, ratioSA;
            ain.OPTINCprocess(out ratioED, out ratioSA);
            AINmodel = ain.AINmodel;
            AINmodel.RangesofAttributes = __Range;
            //report the accuracy and based on the training data.
            ReportAccuracy(ain);
        }

        private void accuracyAssessmentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the assessment form with no ranges or models, unlike the Validate menu.
            AccuracyAssessmentFrm af = new AccuracyAssessmentFrm();
              af.Show();
        }


        private void parameterSetupToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The form is filled from the current SVM parameters when there are any, and its
            // ParameterSet event replaces them.
            var af = new SVMparamFrm();
            if (__SVMparam != null)
                af = new SVMparamFrm(__SVMparam);
            af.ParameterSet += OnSVMparameterChanged;
            af.Show();
        }

        public void OnSVMparameterChanged(object sender, SVMparamFrm.SVMargs se)
        {
            this.__SVMparam = se.SVMparameter;
        }

        /// <summary>
        /// Picks C and gamma by grid search, then trains an SVM with them. The column list is built
        /// as in TablePreprocessing; SVMpreprocess writes the selected columns of __reference to
        /// libsvm.txt in the startup folder and Problem.Read loads it back, so that file is
        /// overwritten on every run. Grid is given params.txt in the same folder. The new Parameter
        /// starts from defaults with only C and Gamma set, and it replaces __SVMparam, so kernel
        /// settings chosen earlier are dropped.
        /// </summary>
        private void parameterOptimizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IList<int> index = new List<int>();
            int i = 0; 
            int n = 0;
            while (i < lViewAttributes.Items.Count)
            {
                if (lViewAttributes.Items[i].Checked == true)
                {
                    index.Add(i);
                }
                n++;
                i++;
            }
            n = 0;
            while (n < dgViewdata.Columns.Count)
            {
                if (cboxClass.Text == dgViewdata.Columns[n].HeaderText)
                {
                    index.Add(n);
                    break;
                }
                n++;
            }
            try
            {
                Preprocessor pp = new Preprocessor();
                DataTable extracted = pp.ExtractReference(__reference, index);
                double[,] range = pp.FindScale(extracted);
                pp.SVMpreprocess(this.__reference, index, Application.StartupPath + "\\libsvm.txt");
                SVM.Problem trainingset = SVM.Problem.Read(Application.StartupPath + "\\libsvm.txt");
                
                var para = new SVM.Parameter();
                double bestC;
                double bestGamma;
                SVM.ParameterSelection.Grid(trainingset, para, Application.StartupPath + "\\params.txt", out bestC, out bestGamma);
                para.C = bestC;
                para.Gamma = bestGamma;
                this.__SVMparam = para;

                this.SVMmodel = SVM.Training.Train(trainingset, para);
                __Range = range;
                PRINORIA.PluginEngine.AppLog.log.Debug("Train the SVM model successfully.");
                MessageBox.Show("Train the SVM model successfully", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            catch (System.Exception ex)
            {
                // __Range takes the new ranges only with the new model, so on a failure both keep
                // their previous values.
                PRINORIA.PluginEngine.AppLog.log.Error("Failed to train the SVM model. Because " + ex.Message);
                MessageBox.Show("Failed to train the SVM model", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Trains an SVM with the current __SVMparam on the checked attributes plus the class
        /// field, through the same libsvm.txt round trip as ParameterOptimize.
        /// </summary>
        private void sVMTrainToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Range the data within the interval[0,1]
            IList<int> index = new List<int>();
            int i = 0; int n = 0;
            while (i < lViewAttributes.Items.Count)
            {
                if (lViewAttributes.Items[i].Checked == true)
                {
                    index.Add(i);
                }
                n++;
                i++;
            }
            n = 0;
            while (n < dgViewdata.Columns.Count)
            {
                if (cboxClass.Text == dgViewdata.Columns[n].HeaderText)
                {
                    index.Add(n);
                    break;
                }
                n++;
            }

            try
            {
                //preprocess the data
                DataIO.Preprocessor pp = new Preprocessor();
                DataTable extracted = pp.ExtractReference(__reference,index);
                double[,] range = pp.FindScale(extracted);
                //create the input file
                pp.SVMpreprocess(this.__reference, index, Application.StartupPath + "\\libsvm.txt");
                //compute the svm model using the input file
                SVM.Problem trainingset = SVM.Problem.Read(Application.StartupPath + "\\libsvm.txt");

                this.SVMmodel = SVM.Training.Train(trainingset, __SVMparam);
                __Range = range;
                PRINORIA.PluginEngine.AppLog.log.Debug("Train the SVM model successfully.");
                MessageBox.Show("Train the SVM model successfully", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                  
            }
            catch (Exception ex)
            {
                // As in the optimizing path, the model and __Range keep their previous values.
                PRINORIA.PluginEngine.AppLog.log.Error("Failed to train the SVM model. Because "+ex.Message);
                MessageBox.Show("Failed to train the SVM model", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void validateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gives the assessment form the stored ranges and whichever models exist; a model that
            // is still null is left unset.
            AccuracyAssessmentFrm af = new AccuracyAssessmentFrm(this.__Range);
            if (AINmodel != null)
                af.AINetModel = this.AINmodel;
            if (SVMmodel != null)
                af.SVMmodel = this.SVMmodel;
            
            af.Show();
        }

        private void aINetToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // The AINet model is passed alone because its ranges were copied into it at training,
            // while the SVM path below passes __Range beside the model; AINmodel may still be null
            // here.
            var cf = new ClassifyFrm(AINmodel);
            cf.Show();
        }

        private void sVMToolStripMenuItem1_Click(object sender, EventArgs e)
        {
             var cf =new ClassifyFrm(this.SVMmodel,__Range);
             cf.Show();
        }

        private void modelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Without a trained model the user gets a message and no dialog opens.
            if (AINmodel == null)
            {
                MessageBox.Show("No AINet model has been trained yet. Train a model first.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            SaveFileDialog sf = new SaveFileDialog();
            sf.Filter = "xml files|*.xml";
            if (sf.ShowDialog() == DialogResult.OK)
                AINmodel.Save(sf.FileName);
            else
                return;
        }

        private void parameterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Writes the current AINet parameters through their own Save, in the format the load
            // menu reads back.
            SaveFileDialog sf = new SaveFileDialog();
            sf.Filter = "xml files|*.xml";
            if (sf.ShowDialog() == DialogResult.OK)
                __AINparam.Save(sf.FileName);
            else return;
        }

        private void loadParameterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var op = new OpenFileDialog();
            op.Filter = "xml files|*.xml";
            if (op.ShowDialog() == DialogResult.OK)
            {
                // Loads into the existing parameter object rather than replacing it, so anything
                // already holding that object sees the new values.
                var doc = LoadXPathDocument(op.FileName);
                __AINparam.Load(doc);
            }
            else
                return;
        }

        private void parameterToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            SaveFileDialog sf = new SaveFileDialog();
            sf.Filter = "xml files|*.xml";
            if (sf.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Element names here must match the XPath queries in loadParameterToolStripMenuItem1_Click.
                    // Numbers are written and later parsed with the current culture, so a file
                    // saved with one decimal separator loads only where the same separator is in
                    // use.
                    XmlTextWriter writer = new XmlTextWriter(sf.FileName, null);
                    // XmlTextWriter with a null encoding writes UTF-8; the kernel is written by
                    // its enum name, for example RBF, which is what the load switch matches.
                    writer.WriteStartDocument();
                    writer.WriteStartElement("SVMparameters");
                    writer.WriteStartElement("KernelFunctions");
                    writer.WriteString(__SVMparam.KernelType.ToString());
                    writer.WriteEndElement();
                    writer.WriteStartElement("DegreeOfPolynomial");
                    writer.WriteString(__SVMparam.Degree.ToString());
                    writer.WriteEndElement();
                    writer.WriteStartElement("Bias");
                    writer.WriteString(__SVMparam.Coefficient0.ToString());
                    writer.WriteEndElement();
                    writer.WriteStartElement("Penalty");
                    writer.WriteString(__SVMparam.C.ToString());
                    writer.WriteEndElement();
                    writer.WriteStartElement("Gamma");
                    writer.WriteString(__SVMparam.Gamma.ToString());
                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                    writer.Close();
                }
                catch (System.Exception ex)
                {
                    PRINORIA.PluginEngine.AppLog.log.Error("Failed to save the SVM paramter. Because " + ex.Message);
                    MessageBox.Show("Failed to save the SVM parameters", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else return;
        }

        /// <summary>
        /// Reads the kernel name and then only the values that kernel uses; other fields keep what
        /// they held. A POLY file sets C, gamma, bias and degree, a LINEAR file only C. An unknown
        /// kernel name shows an error and changes nothing; a missing or non-numeric value throws
        /// from Parse, and nothing in this method catches it.
        /// </summary>
        private void loadParameterToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            var op = new OpenFileDialog();
            op.Filter = "xml files|*.xml";
            
            if (op.ShowDialog() == DialogResult.OK)
            {
                var doc = LoadXPathDocument(op.FileName);
                var kerneltype = getValueFromXMLnode(doc, "/SVMparameters/KernelFunctions");
                switch (kerneltype)
                {
                    case "RBF":
                           this.__SVMparam.KernelType = SVM.KernelType.RBF;
                           this.__SVMparam.C = double.Parse(getValueFromXMLnode(doc,"/SVMparameters/Penalty"));
                           this.__SVMparam.Gamma = double.Parse(getValueFromXMLnode(doc, "/SVMparameters/Gamma"));
                           break;
                    case "SIGMOID":
                           this.__SVMparam.KernelType = SVM.KernelType.SIGMOID;
                           this.__SVMparam.C = double.Parse(getValueFromXMLnode(doc,"/SVMparameters/Penalty"));
                           this.__SVMparam.Gamma = double.Parse(getValueFromXMLnode(doc, "/SVMparameters/Gamma"));
                           this.__SVMparam.Coefficient0 = double.Parse(getValueFromXMLnode(doc, "/SVMparameters/Bias"));
                           break;
                    case "LINEAR":
                           this.__SVMparam.KernelType = SVM.KernelType.LINEAR;
                           this.__SVMparam.C = double.Parse(getValueFromXMLnode(doc, "/SVMparameters/Penalty"));
                           break;
                    case "POLY":
                           this.__SVMparam.KernelType = SVM.KernelType.POLY;
                           this.__SVMparam.C = double.Parse(getValueFromXMLnode(doc, "/SVMparameters/Penalty"));
                           this.__SVMparam.Gamma = double.Parse(getValueFromXMLnode(doc, "/SVMparameters/Gamma"));
                           this.__SVMparam.Coefficient0 = double.Parse(getValueFromXMLnode(doc, "/SVMparameters/Bias"));
                           this.__SVMparam.Degree = int.Parse(getValueFromXMLnode(doc, "/SVMparameters/DegreeOfPolynomial"));
                           break;
                    default:
                        MessageBox.Show("Incorrect kernel type", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                }
            }
            else
                return;
        }

        /// <summary>
        /// Reads a file into an XPathDocument with DTD processing ignored and no resolver, so no
        /// DTD or external entity is fetched while loading.
        /// </summary>
        private XPathDocument LoadXPathDocument(string fileName)
        {
            var settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Ignore;
            settings.XmlResolver = null;
            using (XmlReader reader = XmlReader.Create(fileName, settings))
            {
                return new XPathDocument(reader);
            }
        }

        /// <summary>
        /// Returns the string value of the first node the query selects.
        /// </summary>
        private string getValueFromXMLnode(XPathDocument xpdoc, string xPathQuery)
        {
            XPathNavigator navigator = xpdoc.CreateNavigator();
            XPathExpression expression = navigator.Compile(xPathQuery);
            XPathNodeIterator iterator = navigator.Select(expression);
            iterator.MoveNext();
            return iterator.Current.Value;
        }

        private void bATCHToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // BatchFrm gets the current AINet parameters object.
            var batchfrm = new BatchFrm(this.__AINparam);
            batchfrm.Show();
            
        }

        private void shpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            __Status = "     Status: importing data...     ";
            tsslblStatus.Text = __Status;
             // Same as the other imports, with the .shp extension.
             var imp = new Importfrm(".shp");
             imp.Import += AccessReference;
             imp.Show();
        }

        private void eXITToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void curveToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

	}
}
