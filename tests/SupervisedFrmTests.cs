/*
 * Exercises SCMainFrm, the supervised classification window. Its menu items and buttons are
 * clicked through private fields read by reflection, and tests check the grid, graphs, reports and
 * models the handlers leave in other private fields. Sample tables go in through
 * Importfrm.On_Import rather than a file, so no file dialog opens. ClosingMessages closes modal
 * message boxes on a timer and returns their captions. Import must run before the training, chart
 * and batch jobs, which read the imported table, the chosen class field and the attribute checks.
 * Dispose disposes every open form outside the WinForms assembly and deletes the temporary folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PRINORIA.AINet;
using PRINORIA.DataIO;
using PRINORIA.SupervisedClassifier;
using Xunit;

// The supervised classification window's jobs, driven through its menu items and the forms they
// open. File dialogs are modal, so the save/load jobs are driven beneath them.
public class SupervisedFrmTests : IDisposable
{
    const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
    readonly string __dir = Path.Combine(Path.GetTempPath(), "scfrm" + Guid.NewGuid().ToString("N"));
    readonly SCMainFrm __frm = new SCMainFrm();

    public SupervisedFrmTests() { Directory.CreateDirectory(__dir); }

    public void Dispose()
    {
        // Forms left undisposed crash Mono at exit (a tool strip host's finalizer lays out).
        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Assembly != typeof(Form).Assembly).ToArray())
            f.Dispose();
        __frm.Dispose();
        Directory.Delete(__dir, true);
    }

    /// <summary>
    /// Reads any instance field, public or private, by name; a wrong name fails on the null
    /// FieldInfo.
    /// </summary>
    static object F(object o, string name) { return o.GetType().GetField(name, All).GetValue(o); }
    static void Click(object o, string name)
    {
        object c = F(o, name);
        // Menu entries are ToolStripItems; anything else is cast to Button.
        if (c is ToolStripItem) ((ToolStripItem)c).PerformClick(); else ((Button)c).PerformClick();
    }
    /// <summary>
    /// Handlers open a new form each time, so the newest one of type T is taken.
    /// </summary>
    static T Opened<T>() where T : Form { return Application.OpenForms.OfType<T>().Last(); }
    /// <summary>
    /// The curves of the graph window opened last.
    /// </summary>
    static ZedGraph.CurveList Curves() { return Opened<GraphFrm>().Graphics.GraphPane.CurveList; }

    // Three well separated classes of 15 samples on three attributes, as text like the readers give.
    static DataTable Samples()
    {
        var t = new DataTable();
        foreach (string c in new[] { "b1", "b2", "b3", "class" }) t.Columns.Add(c);
        for (int i = 0; i < 45; i++)
        {
            int c = i % 3 + 1;
            // c = i % 3 + 1 gives 15 rows per class. b1 is 40c + i%5: 40–44, 80–84 or 120–124. b2
            // is 200 − 50c + i%3, and since i%3 = c − 1 it is exactly 150, 101 or 52. b3 is
            // 150–153 for class 2 and 40–43 otherwise.
            t.Rows.Add((40 * c + i % 5).ToString(), (200 - 50 * c + i % 3).ToString(), ((c == 2 ? 150 : 40) + i % 4).ToString(), c.ToString());
        }
        return t;
    }

    // Imports through the .csv menu item's import form, picks "class" and unchecks it.
    void Import()
    {
        // The .csv item opens the import form, and On_Import hands it the table directly.
        Click(__frm, "csvToolStripMenuItem");
        Opened<Importfrm>().On_Import(new Importfrm.DataEvents(Samples()));
        ((ComboBox)F(__frm, "cboxClass")).Text = "class";
        ((ListView)F(__frm, "lViewAttributes")).Items[3].Checked = false;
        ((AINetParameters)F(__frm, "__AINparam")).Generation = 10;
    }

    // Runs a handler that ends in message boxes (or a file dialog), closing each one; returns
    // their captions.
    static List<string> ClosingMessages(Action handler)
    {
        var captions = new List<string>();
        var timer = new Timer { Interval = 100 };
        // Each tick records the caption of every matching form, then closes it.
        timer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" || f.GetType().Name == "DialogForm").ToArray())
            {
                captions.Add(f.Text);
                f.Close();
            }
        };
        timer.Start();
        // Disposed even when the handler throws, so the timer cannot close forms of later tests.
        try { handler(); } finally { timer.Dispose(); }
        return captions;
    }

    [Fact]
    public void ToolbarButtonsEachOpenTheWindow()
    {
        int before = Application.OpenForms.OfType<SCMainFrm>().Count();
        var aiNet = new cSCAINet();
        var svm = new cSCSVM();
        aiNet.OnClick();
        svm.OnClick();
        // Each command's click opens its own new window.
        Assert.Equal(before + 2, Application.OpenForms.OfType<SCMainFrm>().Count());
        Assert.NotNull(aiNet.BitMap);
        Assert.NotNull(svm.BitMap);
    }

    [Fact]
    public void ImportFillsGridAttributeListAndClassField()
    {
        Import();
        // All 45 rows reach the grid.
        Assert.Equal(45, ((DataTable)((DataGridView)F(__frm, "dgViewdata")).DataSource).Rows.Count);
        Assert.Equal(new[] { "b1", "b2", "b3", "class" }, ((ListView)F(__frm, "lViewAttributes")).Items.Cast<ListViewItem>().Select(i => i.Text));
        // Every column, the class one included, is offered as the class field.
        Assert.Equal(4, ((ComboBox)F(__frm, "cboxClass")).Items.Count);
    }

    [Fact]
    public void SavedTablesImportAgain()
    {
        // As the Save handlers write them (.txt with the "   " separator, .csv) and the import
        // form reads them (.txt with "Space").
        DataTable t = new Preprocessor().ExtractReference(Samples(), new[] { 0, 2, 3 });
        // Saved with a three-space separator.
        var txt = new TXTIO { SavePath = Path.Combine(__dir, "s.txt"), Data = t, deliminator = "   ".ToCharArray() };
        txt.save();
        var csv = new CSVIO { SavePath = Path.Combine(__dir, "s.csv"), Data = t };
        csv.save();
        // The text reader splits on a single space, and the header row becomes the column names in
        // both readers.
        foreach (DataIO reader in new DataIO[] { new TXTIO(txt.SavePath, " ".ToCharArray(), true), new CSVIO(csv.SavePath, true) })
        {
            reader.import();
            // Columns 0, 2 and 3 of the samples.
            Assert.Equal(new[] { "b1", "b3", "class" }, reader.Data.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(t.Rows[7].ItemArray, reader.Data.Rows[7].ItemArray);
        }
    }

    [Fact]
    public void ClassSamplesDrawsOneSlicePerClass()
    {
        Import();
        Click(__frm, "classSamplesToolStripMenuItem");
        // 15 of 45 rows per class gives 33.33%; sorting makes the check independent of slice
        // order.
        Assert.Equal(new[] { "1: 33.33%", "2: 33.33%", "3: 33.33%" }, Curves().Select(c => c.Label.Text).OrderBy(s => s));
    }

    [Fact]
    public void ScatterPointPlotsTheChosenAttributesPerClassOrAsOne()
    {
        Import();
        Click(__frm, "scatterPointToolStripMenuItem");
        var af = Opened<AttributesSelectFrm>();
        ((ComboBox)F(af, "cboxYField")).SelectedIndex = 2;
        Click(af, "btnPlot");
        // Y index 2 is b3.
        Assert.Equal("b3", Opened<GraphFrm>().Graphics.GraphPane.YAxis.Title.Text);
        Assert.Equal(new[] { 15, 15, 15 }, Curves().Select(c => c.Points.Count));
        // The second curve's first point is 151, the b3 of row i = 1, the first class-2 sample:
        // 150 + 1 % 4.
        Assert.Equal(151.0, Curves()[1].Points[0].Y);
        ((CheckBox)F(af, "chkSameLabel")).Checked = true;
        Click(af, "btnPlot");
        // With one label, all classes merge into a single curve of 45 points.
        Assert.Equal(45, Curves().Single().Points.Count);
    }

    [Fact]
    public void AINetParameterSetupStartsFromTheDefaultsAndSetsTheWindowsParameters()
    {
        var p = (AINetParameters)F(__frm, "__AINparam");
        // The window starts with these defaults; EDratio and SAMratio sum to 1.
        Assert.Equal(new object[] { 100, 10, 20, 0.4, 0.8, true, 0.8, 0.2 },
            new object[] { p.Generation, p.NumberofAB, p.NumberofCloneAB, p.selectionRatio, p.mutationRatio, p.FixMutationRate, p.EDratio, p.SAMratio });
        Click(__frm, "parameterSetupToolStripMenuItem");
        var f = Opened<AINparamFrm>();
        ((NumericUpDown)F(f, "nudGeneration")).Value = 30;
        ((NumericUpDown)F(f, "nudED")).Value = 0.6m;
        Click(f, "btnSet");
        p = (AINetParameters)F(__frm, "__AINparam");
        Assert.Equal(30, p.Generation);
        // Setting EDratio to 0.6 leaves SAMratio 0.4; the 10-digit precision allows floating
        // rounding.
        Assert.Equal(0.4, p.SAMratio, 10);
        // The parameter form disposes itself after Set.
        Assert.True(f.IsDisposed);
    }

    [Theory]
    [InlineData("aINetToolStripMenuItem1")]
    [InlineData("oPTINCToolStripMenuItem")]
    public void TrainingReportsAccuracyAndTheModelSavesAsXml(string item)
    {
        Import();
        Click(__frm, item);
        // Training draws two curves, OverallAccuracy and Kappa.
        Assert.Equal(new[] { "OverallAccuracy", "Kappa" }, Curves().Select(c => c.Label.Text));
        string report = ((RichTextBox)F(__frm, "rtBoxAccuracy")).Text;
        Assert.Contains("Numbers of classes: 3", report);
        // The classes separate fully, so Kappa reaches 1.
        Assert.Contains("Kappa: 1.0000", report);
        var model = (AINetModel)F(__frm, "AINmodel");
        // [min, max] of b1, b2 and b3: 40–124, 52–150 (b2 only takes 150, 101 and 52), and 40–153.
        Assert.Equal(new double[,] { { 40, 124 }, { 52, 150 }, { 40, 153 } }, model.RangesofAttributes);
        // Save Model, beneath its file dialog.
        string path = Path.Combine(__dir, "m.xml");
        // Saved straight to a path in the test folder.
        model.Save(path);
        Assert.Equal("AINetModel", System.Xml.Linq.XDocument.Load(path).Root.Name.LocalName);
    }

    [Fact]
    public void SaveModelWithoutTrainingSaysSo()
    {
        // With no trained model, Save Model shows one message captioned Error.
        Assert.Equal(new[] { "Error" }, ClosingMessages(() => Click(__frm, "modelToolStripMenuItem")));
    }

    // BatchFrm opened from the window, its tables imported through its import forms.
    BatchFrm Batch(string operation)
    {
        Import();
        Click(__frm, "bATCHToolStripMenuItem");
        var b = Opened<BatchFrm>();
        // Both the calibration and the validation table come from the same samples, fed straight
        // to each import form.
        Click(b, "btnOpenCalib");
        Opened<Importfrm>().On_Import(new Importfrm.DataEvents(Samples()));
        Click(b, "btnOpenValid");
        Opened<Importfrm>().On_Import(new Importfrm.DataEvents(Samples()));
        ((ComboBox)F(b, "cboxCalibClass")).Text = "class";
        ((ListView)F(b, "lviewCalibAttributes")).Items[3].Checked = false;
        ((ListView)F(b, "lviewValidAttributes")).Items[3].Checked = false;
        ((TextBox)F(b, "tboxSavePath")).Text = __dir;
        ((TextBox)F(b, "tboxBatch")).Text = "2";
        ((RadioButton)F(b, operation)).Checked = true;
        return b;
    }

    [Theory]
    [InlineData("rbtnAINet", "btnExecute", "AINet", "AINmodel0.xml")]
    [InlineData("rbtnOptinc", "btnRandomExecute", "OPTINC", "AINparameter1.xml")]
    [InlineData("rbtnOptinc", "btnExecute", "OPTINC", "AINmodel0.xml")]
    public void BatchWritesModelsAndTheClassificationOfEachRun(string operation, string button, string field, string file)
    {
        BatchFrm b = Batch(operation);
        // One Information message for a finished batch.
        Assert.Equal(new[] { "Information" }, ClosingMessages(() => Click(b, button)));
        // A second click without reloading writes the same; run i's model is AINmodel{i}.
        Assert.Equal(new[] { "Information" }, ClosingMessages(() => Click(b, button)));
        Assert.True(File.Exists(Path.Combine(__dir, file)));
        // Two runs are numbered 0 and 1, so there is no third model.
        Assert.False(File.Exists(Path.Combine(__dir, "AINmodel2.xml")));
        var csv = new CSVIO(Path.Combine(__dir, "BatchClassification.csv"), true);
        csv.import();
        Assert.Equal(new[] { "b1", "b2", "b3", "class", field + "0", field + "1" }, csv.Data.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
        // The last run's predicted column matches the class on every row.
        Assert.All(csv.Data.Rows.Cast<DataRow>(), r => Assert.Equal(r["class"], r[field + "1"]));
    }

    [Theory]
    [InlineData("cboxCalibClass", "")]
    [InlineData("tboxBatch", "ten")]
    [InlineData("__CalibTable", null)]
    public void BatchWithBadInputSaysSoAndWritesNothing(string field, string text)
    {
        BatchFrm b = Batch("rbtnAINet");
        // A null table stands for one never loaded.
        if (text == null) b.GetType().GetField(field, All).SetValue(b, null); // never loaded
        else ((Control)F(b, field)).Text = text;
        Assert.Equal(new[] { "Error" }, ClosingMessages(() => Click(b, "btnExecute")));
        // A refused batch leaves the folder with no files at all.
        Assert.Empty(Directory.GetFiles(__dir));
    }

    [Fact]
    public void SVMParameterSetupSetsTheWindowsParameters()
    {
        Click(__frm, "parameterSetupToolStripMenuItem1");
        var f = Opened<SVMparamFrm>();
        // The kernel starts as RBF.
        Assert.Equal("RBF", ((ComboBox)F(f, "cboxKernel")).Text);
        ((ComboBox)F(f, "cboxKernel")).SelectedItem = "POLY";
        ((NumericUpDown)F(f, "nudPenalty")).Value = 10;
        ((NumericUpDown)F(f, "nudDegree")).Value = 2;
        Click(f, "btnSet");
        var p = (SVM.Parameter)F(__frm, "__SVMparam");
        Assert.Equal(new object[] { SVM.KernelType.POLY, 10.0, 2 }, new object[] { p.KernelType, p.C, p.Degree });
    }

    [Theory]
    [InlineData("sVMTrainToolStripMenuItem")]
    [InlineData("parameterOptimizeToolStripMenuItem")]
    public void SVMTrainingGivesAModelThatClassifiesTheSamples(string item)
    {
        Import();
        // Under Mono the closing message box is not always seen here when another class's forms
        // ran first, so the trained model is what is checked.
        ClosingMessages(() => Click(__frm, item));
        var model = (SVM.Model)F(__frm, "SVMmodel");
        // A numeric table of all four columns; feature i goes in as node index i + 1.
        DataTable t = new Preprocessor().preprocess(Samples(), new[] { 0, 1, 2, 3 });
        foreach (DataRow r in t.Rows)
            Assert.Equal(Convert.ToDouble(r[3]), SVM.Prediction.Predict(model, Enumerable.Range(0, 3).Select(i => new SVM.Node(i + 1, (double)r[i])).ToArray()));
        // A retraining that fails (a class named, not numbered) keeps the model and its ranges.
        object ranges = F(__frm, "__Range");
        ((ListView)F(__frm, "lViewAttributes")).Items[2].Checked = false;
        ((DataTable)((DataGridView)F(__frm, "dgViewdata")).DataSource).Rows[0][3] = "forest";
        // The class of row 0 is now "forest", so retraining fails with an Error message.
        Assert.Contains("Error", ClosingMessages(() => Click(__frm, item)));
        Assert.Same(model, F(__frm, "SVMmodel"));
        // The very same instances are kept, not equal copies.
        Assert.Same(ranges, F(__frm, "__Range"));
    }

    [Fact]
    public void ExitClosesTheWindow()
    {
        __frm.Show();
        Click(__frm, "eXITToolStripMenuItem");
        // Exit disposes the window rather than only hiding it.
        Assert.True(__frm.IsDisposed);
    }
}
