/*
 * Tests the supervised classifier on a synthetic table with three well-separated classes. They
 * cover the preprocessor's column order and min-max normalisation, the libsvm text file it writes,
 * the accuracy report, and validation and image classification with an SVM model. TrainSvm writes
 * the table with SVMpreprocess, reads it back and trains on it, returning the per-attribute ranges
 * that the forms need to scale new data the same way. Forms are never shown: controls are found by
 * name, and private click handlers are invoked by reflection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using OSGeo.GDAL;
using PRINORIA.DataIO;
using PRINORIA.SupervisedClassifier;
using Xunit;

public class SupervisedTests
{
    // Band values of class k (1..3) in the training table and in the test image.
    static double[] Bands(int k) { return new double[] { 40 * k, 200 - 50 * k, 20 * k * k }; }

    // A table as the importers give it (text cells): b1, class, b2, b3; ten rows per class.
    static DataTable Training()
    {
        var t = new DataTable();
        foreach (var c in new[] { "b1", "class", "b2", "b3" }) t.Columns.Add(c);
        for (int i = 0; i < 30; i++)
        {
            // Here d cycles over -2..2 once every three rows, so each class gets offsets -2..2
            // twice. For b1, class 1 spans 38..42 and class 3 spans 118..122, giving the range
            // {38, 122}.
            int k = i % 3 + 1; double[] b = Bands(k); int d = i / 3 % 5 - 2;
            t.Rows.Add((b[0] + d).ToString(), k.ToString(), (b[1] - d).ToString(), (b[2] + d).ToString());
        }
        return t;
    }

    /// <summary>
    /// These are column indices into Training(): b1, b2 and b3 come first and class comes last,
    /// which is the order the extracted table must keep.
    /// </summary>
    static readonly IList<int> Selected = new List<int> { 0, 2, 3, 1 };

    /// <summary>
    /// The search includes nested controls; indexing [0] throws when no control has that name.
    /// </summary>
    static T Ctl<T>(Form f, string name) where T : Control { return (T)f.Controls.Find(name, true)[0]; }

    static void Handler(Form f, string name)
    {
        // The handler must be a private instance method taking (sender, EventArgs). It is called
        // with a null sender.
        f.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
    }

    static string Temp() { string d = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()); Directory.CreateDirectory(d); return d; }

    static SVM.Model TrainSvm(out double[,] ranges)
    {
        var pp = new Preprocessor();
        // The ranges come from the same extracted table that SVMpreprocess scales, so the forms
        // normalise new pixels exactly as the training file was normalised.
        ranges = pp.FindScale(pp.ExtractReference(Training(), Selected));
        string file = Path.Combine(Temp(), "libsvm.txt");
        pp.SVMpreprocess(Training(), Selected, file);
        return SVM.Training.Train(SVM.Problem.Read(file), new SVM.Parameter());
    }

    [Fact]
    public void PreprocessorKeepsTheSelectedOrderAndNormalisesByTheAttributeRanges()
    {
        var pp = new Preprocessor();
        DataTable e = pp.ExtractReference(Training(), Selected);
        Assert.Equal(new[] { "b1", "b2", "b3", "class" }, new[] { e.Columns[0].ColumnName, e.Columns[1].ColumnName, e.Columns[2].ColumnName, e.Columns[3].ColumnName });
        double[,] r = pp.FindScale(e);
        Assert.Equal(new double[,] { { 38, 122 }, { 48, 152 }, { 18, 182 } }, r);

        DataTable n = pp.preprocess(Training(), Selected);
        // Row 0 is class 1 with d = -2: b1 38 is the minimum, b2 152 the maximum, b3 18 the minimum.
        Assert.Equal(new object[] { 0.0, 1.0, 0.0, "1" }, n.Rows[0].ItemArray);
        // Row 1 is class 2 with d = -2, so b1 is 80 - 2 = 78 and scales over the range 38..122
        // (width 84).
        Assert.Equal((78 - 38) / 84.0, (double)n.Rows[1][0], 12);

        DataTable v = new DataTable(); v.Columns.Add("x"); v.Columns.Add("y"); v.Rows.Add("25", "10");
        pp.Normailize(ref v, new double[,] { { 10, 30 }, { 20, 40 } });
        Assert.Equal(new object[] { 0.75, 0.5 }, v.Rows[0].ItemArray);

        // Column index 1 is the class column; each class has ten rows.
        Assert.Equal(10, pp.GetClassSamples(Training(), 1)["2"]);
        Assert.Equal(new[] { 1, 2, 3 }, pp.GetClasses(Training(), 1));
    }

    [Fact]
    public void SVMpreprocessWritesTheLabelThenOneBasedNormalisedAttributes()
    {
        string file = Path.Combine(Temp(), "libsvm.txt");
        new Preprocessor().SVMpreprocess(Training(), Selected, file);
        string[] lines = File.ReadAllLines(file);
        Assert.Equal(30, lines.Length);
        Assert.Equal("1 1:0 2:1 3:0", lines[0]);
        // Row 1: b1 78 gives 40/84, b2 100 + 2 = 102 gives 54/104, and b3 80 - 2 = 78 gives
        // 60/164. The "R" format matches the round-trip text in the file.
        Assert.Equal(string.Format("2 1:{0:R} 2:{1:R} 3:{2:R}", 40 / 84.0, 54 / 104.0, 60 / 164.0), lines[1]);
    }

    [Fact]
    public void AccuracyAssessmentCountsAssignedRowsAgainstReferenceColumns()
    {
        var t = new DataTable(); t.Columns.Add("ref"); t.Columns.Add("assigned");
        // Three of the four rows agree, so overall accuracy is 75%. Chance agreement is 2/4·1/4 +
        // 2/4·3/4 = 0.5, so kappa is (0.75 - 0.5)/(1 - 0.5) = 0.5.
        t.Rows.Add("1", "1"); t.Rows.Add("1", "2"); t.Rows.Add("2", "2"); t.Rows.Add("2", "2");
        var f = new AccuracyAssessmentFrm();
        f.AccessReference(null, new Importfrm.DataEvents(t));
        Ctl<ComboBox>(f, "cboxReference").Text = "ref";
        Ctl<ComboBox>(f, "cboxAssigned").Text = "assigned";
        Handler(f, "btnAssess_Click");
        string report = Ctl<RichTextBox>(f, "rtBoxAccuracy").Text;
        // [assigned, reference]: class 1 has producer's accuracy 1/2 and user's accuracy 1/1.
        Assert.Contains("class1     1       0", report);
        Assert.Contains("class2     1       2", report);
        Assert.Contains("class1:      50.00                 100.00", report);
        Assert.Contains("Overall Accuracy (%): 75.0000", report);
        Assert.Contains("Kappa: 0.5000", report);
    }

    [Fact]
    public void ValidateClassifiesTheCheckedAttributesWithTheTrainedModel()
    {
        double[,] ranges;
        SVM.Model model = TrainSvm(out ranges);
        var f = new AccuracyAssessmentFrm(ranges) { SVMmodel = model };
        f.AccessReference(null, new Importfrm.DataEvents(Training()));
        // The attribute list follows the table's columns (b1, class, b2, b3), so unchecking item 1
        // leaves only the three bands as model inputs.
        Ctl<ListView>(f, "lViewAttributes").Items[1].Checked = false;
        Ctl<ComboBox>(f, "cboxReference").Text = "class";
        Handler(f, "btnAssess_Click");
        string report = Ctl<RichTextBox>(f, "rtBoxAccuracy").Text;
        Assert.Contains("Validation of the SVM model", report);
        // The model is validated on its own training rows, whose classes lie far apart, so every
        // row should match.
        Assert.Contains("Overall Accuracy (%): 100.0000", report);
    }

    [Fact]
    public void ClassifyWritesAClassMapOfTheImageRegions()
    {
        // A 3-band byte image of 12 x 4 pixels: columns 0-3 are class 1, 4-7 class 2, 8-11 class 3.
        string dir = Temp(), image = Path.Combine(dir, "in.tif"), map = Path.Combine(dir, "map.tif");
        var io = new GeodatasetIO();
        // This geotransform puts the origin at (0, 0) with 1-unit pixels and y decreasing
        // downward.
        Assert.True(io.CreateImage(12, 4, 3, DataType.GDT_Byte, image, "", new double[] { 0, 1, 0, 0, 0, -1 }));
        for (int b = 0; b < 3; b++)
        {
            byte[] data = new byte[48];
            // i % 12 is the column, and dividing by 4 gives region 0..2. Each pixel takes its
            // class's band values with d = 0.
            for (int i = 0; i < 48; i++) data[i] = (byte)Bands(i % 12 / 4 + 1)[b];
            io.WriteData2File(0, 0, 12, 4, b + 1, data, image);
        }
        double[,] ranges;
        var f = new ClassifyFrm(TrainSvm(out ranges), ranges);
        Ctl<TextBox>(f, "tboxInput").Text = image;
        Ctl<TextBox>(f, "tboxOutput").Text = map;
        Handler(f, "btnClassify_Click");

        byte[,] classes;
        // classes[0, i] is band 0 at pixel i in row-major order, so it is compared with the same
        // region formula used when writing.
        new GeodatasetIO(Gdal.Open(map, Access.GA_ReadOnly)).getAllBandsData(out classes);
        for (int i = 0; i < 48; i++) Assert.Equal(i % 12 / 4 + 1, classes[0, i]);
    }

    [Fact]
    public void ClassifyWithoutATrainedModelSaysSoAndCannotRun()
    {
        // Casting null to AINetModel picks the constructor overload that takes an AINet model.
        var f = new ClassifyFrm((PRINORIA.AINet.AINetModel)null);
        Assert.False(Ctl<Button>(f, "btnClassify").Enabled);
        Assert.Contains("No AINet model", Ctl<Label>(f, "lblStatus").Text);
    }
}
