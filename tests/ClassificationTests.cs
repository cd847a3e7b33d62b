using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using OSGeo.GDAL;
using PRINORIA.AINet;
using PRINORIA.Classification;
using PRINORIA.DataIO;
using Xunit;

public class ClassificationTests
{
    // Three well-separated spectra, one per class 1..3 (band values 0..255).
    static readonly int[][] Spectra = { new[] { 30, 40, 200 }, new[] { 200, 50, 40 }, new[] { 80, 220, 120 } };

    // Region (class 1..3) of a pixel: three vertical stripes.
    static int Region(int x, int w) { return x * 3 / w + 1; }

    static string Temp(string name)
    {
        string dir = Path.Combine(Path.GetTempPath(), "cls" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return Path.Combine(dir, name);
    }

    // Writes a 3-band GeoTIFF of the three stripes with a little texture; pixels in noData
    // (x0, y0, x1, y1) hold -32768 in the first noDataBands bands (Int16 images only).
    static Dataset Image(int w, int h, DataType type, int[] noData = null, int noDataBands = 3)
    {
        Gdal.AllRegister();
        string path = Temp("in.tif");
        Dataset ds = Gdal.GetDriverByName("GTiff").Create(path, w, h, 3, type, null);
        for (int b = 0; b < 3; b++)
        {
            int[] data = new int[w * h];
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    bool nd = noData != null && b < noDataBands && x >= noData[0] && y >= noData[1] && x < noData[2] && y < noData[3];
                    data[y * w + x] = nd ? -32768 : Spectra[Region(x, w) - 1][b] + (x * 7 + y * 3) % 11 - 5;
                }
            ds.WriteRaster(0, 0, w, h, data, w, h, b + 1, 0, 0, 0);
        }
        ds.Dispose();
        return Gdal.Open(path, Access.GA_ReadOnly);
    }

    // A training table as AINet reads it (attributes in [0,1], class last), sampled from the
    // image through ReadNormIMGdata with the image's ranges.
    static DataTable Samples(Dataset ds, double[,] ranges)
    {
        int w = ds.RasterXSize, h = ds.RasterYSize;
        double[,] norm = new Classifier().ReadNormIMGdata(ds, ranges, 0, 0, w, h);
        var dt = new DataTable();
        foreach (var c in new[] { "b1", "b2", "b3" }) dt.Columns.Add(c, typeof(double));
        dt.Columns.Add("class", typeof(int));
        for (int i = 0; i < w * h; i += 97)
            if (Math.Abs(norm[0, i]) <= 1)
                dt.Rows.Add(norm[0, i], norm[1, i], norm[2, i], Region(i % w, w));
        return dt;
    }

    static AINetParameters Parameters(int numberOfAB)
    {
        return new AINetParameters { Generation = 10, NumberofAB = numberOfAB, NumberofCloneAB = 20, selectionRatio = 0.4, mutationRatio = 0.8, FixMutationRate = true, EDratio = 0.8, DivisionPercentage = 0.7 };
    }

    static AINetModel TrainAINet(DataTable dt, double[,] ranges, bool optinc, int numberOfAB = 10)
    {
        var ain = new AINet(dt, Parameters(numberOfAB));
        ain.NonSplit();
        if (optinc) { double ed, sa; ain.OPTINCprocess(out ed, out sa); }
        else ain.Process();
        AINetModel model = ain.AINmodel;
        model.RangesofAttributes = ranges;
        return model;
    }

    static SVM.Model TrainSVM(DataTable dt)
    {
        string path = Temp("train.svm");
        File.WriteAllLines(path, dt.Rows.Cast<DataRow>().Select(r => string.Format(CultureInfo.InvariantCulture,
            "{0} 1:{1} 2:{2} 3:{3}", r[3], r[0], r[1], r[2])));
        return SVM.Training.Train(SVM.Problem.Read(path), new SVM.Parameter());
    }

    // Classifies the image with the chosen classifier and returns the one-band class map.
    static byte[] ClassMap(Dataset ds, bool svm)
    {
        double[,] ranges = new GeodatasetIO(ds).GetRanges();
        DataTable dt = Samples(ds, ranges);
        string output = Temp("out.tif");
        if (svm) new Classifier().SVMClassifyIMG(ds, TrainSVM(dt), ranges, output);
        else new Classifier().AINetClassifyIMG(ds, TrainAINet(dt, ranges, false), output);
        Dataset result = Gdal.Open(output, Access.GA_ReadOnly);
        Assert.Equal(1, result.RasterCount);
        byte[] map = new byte[ds.RasterXSize * ds.RasterYSize];
        result.GetRasterBand(1).ReadRaster(0, 0, ds.RasterXSize, ds.RasterYSize, map, ds.RasterXSize, ds.RasterYSize, 0, 0);
        result.Dispose();
        return map;
    }

    static void AssertRegions(byte[] map, int w, int h, int[] noData = null)
    {
        for (int y = 0; y < h; y++)
            for (int x = 0; x < w; x++)
            {
                bool nd = noData != null && x >= noData[0] && y >= noData[1] && x < noData[2] && y < noData[3];
                Assert.True((nd ? 0 : Region(x, w)) == map[y * w + x], "pixel " + x + "," + y + " is " + map[y * w + x]);
            }
    }

    // Two antibodies at selection ratio 0.4 leave one to clone, which then takes every clone.
    [Theory]
    [InlineData(false, 10)]
    [InlineData(true, 10)]
    [InlineData(false, 2)]
    public void AINetTrainsAccurateModelAndSavesIt(bool optinc, int numberOfAB)
    {
        var r = new Random(1);
        var dt = new DataTable();
        foreach (var c in new[] { "b1", "b2", "b3" }) dt.Columns.Add(c, typeof(double));
        dt.Columns.Add("class", typeof(int));
        for (int k = 0; k < 3; k++)
            for (int i = 0; i < 20; i++)
                dt.Rows.Add(Spectra[k][0] / 255.0 + r.NextDouble() * 0.1, Spectra[k][1] / 255.0 + r.NextDouble() * 0.1, Spectra[k][2] / 255.0 + r.NextDouble() * 0.1, k + 1);
        AINetModel model = TrainAINet(dt, new double[,] { { 0, 255 }, { 0, 255 }, { 0, 255 } }, optinc, numberOfAB);

        double[,] matrix = new double[3, dt.Rows.Count];
        for (int i = 0; i < dt.Rows.Count; i++)
            for (int b = 0; b < 3; b++) matrix[b, i] = (double)dt.Rows[i][b];
        byte[] classes = new Classifier().AINetClassify(matrix, model);
        Assert.True(Enumerable.Range(0, dt.Rows.Count).Count(i => classes[i] == (int)dt.Rows[i][3]) >= 0.95 * dt.Rows.Count);
        Assert.Equal(3, model.numberofClasses);

        string path = Temp("model.xml");
        Assert.True(model.Save(path));
        var xml = new XmlDocument();
        xml.Load(path);
        Assert.Equal(model.Antibodies.Count, xml.SelectNodes("/AINetModel/Antibodies/Antibody").Count);
        Assert.Equal(3, xml.SelectNodes("/AINetModel/RangesofAttributes/Range").Count);
    }

    // 320 x 170 is no multiple of the 150-pixel tile: the edge tiles are 20 pixels wide and high.
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ClassifyImageGivesClassMapOfRegions(bool svm)
    {
        Dataset ds = Image(320, 170, DataType.GDT_Byte);
        AssertRegions(ClassMap(ds, svm), 320, 170);
    }

    // Width and height multiples of 150 make the tile 151: the last tile column is 149 wide and
    // the single tile row is the whole height.
    [Fact]
    public void TileGridCoversImageEdges()
    {
        Dataset ds = Image(300, 150, DataType.GDT_Byte);
        AssertRegions(ClassMap(ds, false), 300, 150);
    }

    // Pixels beyond the no-data magnitude (9999) in every band, or in the first band only, get
    // class 0 from both classifiers.
    [Theory]
    [InlineData(false, 3)]
    [InlineData(true, 3)]
    [InlineData(false, 1)]
    [InlineData(true, 1)]
    public void NoDataPixelsGetClassZero(bool svm, int noDataBands)
    {
        int[] noData = { 10, 5, 40, 25 };
        Dataset ds = Image(90, 60, DataType.GDT_Int16, noData, noDataBands);
        AssertRegions(ClassMap(ds, svm), 90, 60, noData);
    }

    // Mutants of equal antibodies each draw their own factor, SuppressV2 drops only the unit near
    // another, a unit is at angle 0 to itself (where rounding puts the cosine above 1), and the
    // kappa variance term a2A pairs cell (i, j) with row j and column i.
    [Fact]
    public void ImmuneOperationsAndKappaTermsOnKnownUnits()
    {
        Type ops = typeof(AINet).Assembly.GetType("PRINORIA.AINet.AIoperations");
        object op = Activator.CreateInstance(ops);
        IList<ImmuneUnit> abs = Enumerable.Range(0, 100).Select(i => (ImmuneUnit)new Antibody(new[] { 0.0, 0.0, 0.0 })).ToList();
        var mutants = (IList<ImmuneUnit>)ops.GetMethod("Mutate").Invoke(op, new object[] { new Antigen(new[] { 1.0, 1.0, 1.0 }, 1), abs, 0.5 });
        Assert.Equal(100, mutants.Select(m => m.Attributes[0]).Distinct().Count());

        IList<ImmuneUnit> pool = new double[][] { new[] { 0.0, 0, 0 }, new[] { 1.0, 1, 1 }, new[] { 0.0, 1, 0 }, new[] { 0.01, 0, 0 } }
            .Select(a => (ImmuneUnit)new Antibody(a)).ToList();
        ops.GetMethod("SuppressV2").Invoke(op, new object[] { pool });
        Assert.Equal(new[] { 0.0, 1.0, 0.0 }, pool.Select(u => u.Attributes[0]));

        Assert.Equal(0, new Antibody(new[] { 1.0, 1.0, 1.0 }) ^ new Antibody(new[] { 1.0, 1.0, 1.0 }));
        Assert.Equal(68 / 64.0, new Accuracy(new[,] { { 1, 1 }, { 0, 2 } }).a2A, 12);
    }

    [Fact]
    public void KMeansClassifyLabelsEachPixelByNearestCentre()
    {
        Dataset ds = Image(60, 40, DataType.GDT_Byte);
        double[,] ranges = new GeodatasetIO(ds).GetRanges();
        var centres = Spectra.Select(s => new PRINORIA.UnsupervisedClassifier.ClusterCenter(
            Enumerable.Range(0, 3).Select(b => (s[b] - ranges[b, 0]) / (ranges[b, 1] - ranges[b, 0])).ToArray())).ToList();
        var c = new Classifier();
        AssertRegions(c.KMeansClassify(c.ReadNormIMGdata(ds, ranges, 0, 0, 60, 40), centres), 60, 40);
    }
}
