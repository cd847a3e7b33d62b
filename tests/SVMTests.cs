using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

public class SVMTests
{
    // Writes samples as a libsvm file ("label 1:x 2:y") and reads it back as the callers do.
    static SVM.Problem Write(List<double[]> samples)
    {
        string path = Path.GetTempFileName();
        File.WriteAllLines(path, samples.Select(s => string.Format(CultureInfo.InvariantCulture, "{0} 1:{1} 2:{2}", s[0], s[1], s[2])));
        return SVM.Problem.Read(path);
    }

    // Points on a grid in [0,1]^2 labelled by rule (label, x, y).
    static List<double[]> Grid(Func<double, double, double> rule)
    {
        var samples = new List<double[]>();
        for (double x = 0.05; x < 1; x += 0.1)
            for (double y = 0.05; y < 1; y += 0.1)
                samples.Add(new[] { rule(x, y), x, y });
        return samples;
    }

    static double Accuracy(SVM.Model model, List<double[]> samples)
    {
        return samples.Count(s => SVM.Prediction.Predict(model, new[] { new SVM.Node(1, s[1]), new SVM.Node(2, s[2]) }) == s[0]) / (double)samples.Count;
    }

    static readonly Func<double, double, double> Stripes = (x, y) => x < 0.33 ? 1 : x < 0.66 ? 2 : 3;
    static readonly Func<double, double, double> Ring = (x, y) => (x - 0.5) * (x - 0.5) + (y - 0.5) * (y - 0.5) < 0.09 ? 1 : 2;

    [Fact]
    public void DefaultParameterTrainsThreeClassesAndPredictsThem()
    {
        var samples = Grid(Stripes);
        SVM.Model model = SVM.Training.Train(Write(samples), new SVM.Parameter());
        Assert.Equal(1.0, Accuracy(model, samples));
    }

    [Theory]
    [InlineData(SVM.KernelType.LINEAR, false)]
    [InlineData(SVM.KernelType.SIGMOID, false)]
    [InlineData(SVM.KernelType.POLY, true)]
    [InlineData(SVM.KernelType.RBF, true)]
    public void EachKernelSeparatesWhatItCan(SVM.KernelType kernel, bool nonLinear)
    {
        var stripes = Grid(Stripes);
        var ring = Grid(Ring);
        var p = new SVM.Parameter { KernelType = kernel, C = 100, Gamma = kernel == SVM.KernelType.SIGMOID ? 0.5 : 10, Degree = 2, Coefficient0 = kernel == SVM.KernelType.POLY ? 1 : 0 };
        Assert.True(Accuracy(SVM.Training.Train(Write(stripes), p), stripes) >= 0.97);
        double ringAccuracy = Accuracy(SVM.Training.Train(Write(ring), p), ring);
        if (nonLinear)
            Assert.True(ringAccuracy >= 0.97, ringAccuracy.ToString());
        else
            Assert.True(ringAccuracy < 0.9, ringAccuracy.ToString());
    }

    [Fact]
    public void GridSearchReturnsTheMostAccuratePair()
    {
        var ring = Grid(Ring);
        string output = Path.GetTempFileName();
        double c, gamma;
        SVM.ParameterSelection.Grid(Write(ring), new SVM.Parameter(), output, out c, out gamma);
        var lines = File.ReadAllLines(output).Select(l => l.Split(' ').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray()).ToList();
        double best = lines.Max(l => l[2]);
        Assert.True(best >= 0.95 && lines.Min(l => l[2]) < 0.8);
        Assert.Equal(best, lines.Single(l => l[0] == c && l[1] == gamma)[2]);
        Assert.True(Accuracy(SVM.Training.Train(Write(ring), new SVM.Parameter { C = c, Gamma = gamma }), ring) >= 0.95);
    }
}
