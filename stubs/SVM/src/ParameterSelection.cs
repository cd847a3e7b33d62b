// Stands in for the SVM library (libsvm's C# port API) the classifiers call: a grid search of C
// and Gamma (powers of two, C from 2^-3 to 2^9, Gamma from 2^-7 to 2^3) by 5-fold cross-validated
// accuracy.
using System;
using System.Globalization;
using System.IO;

namespace SVM
{
    public static class ParameterSelection
    {
        // Writes "C Gamma accuracy" for each pair to outputFile and returns the most accurate pair
        // (the first found on a tie); the other settings are taken from parameter.
        public static void Grid(Problem problem, Parameter parameter, string outputFile, out double C, out double Gamma)
        {
            const int folds = 5;
            int n = problem.Y.Length;
            // Samples are dealt to folds in a fixed shuffled order so each fold mixes the classes.
            var order = new int[n];
            var keys = new double[n];
            var random = new Random(0);
            for (int i = 0; i < n; i++) { order[i] = i; keys[i] = random.NextDouble(); }
            Array.Sort(keys, order);

            C = parameter.C;
            Gamma = parameter.Gamma;
            double best = -1;
            using (var writer = new StreamWriter(outputFile))
            {
                for (int ci = -3; ci <= 9; ci += 2)
                    for (int gi = -7; gi <= 3; gi += 2)
                    {
                        var p = new Parameter
                        {
                            KernelType = parameter.KernelType,
                            Degree = parameter.Degree,
                            Coefficient0 = parameter.Coefficient0,
                            C = Math.Pow(2, ci),
                            Gamma = Math.Pow(2, gi)
                        };
                        int correct = 0;
                        for (int f = 0; f < folds; f++)
                        {
                            int m = 0;
                            for (int i = 0; i < n; i++) if (i % folds != f) m++;
                            var y = new double[m];
                            var x = new double[m][];
                            m = 0;
                            for (int i = 0; i < n; i++)
                                if (i % folds != f) { y[m] = problem.Y[order[i]]; x[m++] = problem.X[order[i]]; }
                            Model model = Training.Train(new Problem(y, x), p);
                            for (int i = f; i < n; i += folds)
                                if (model.Predict(problem.X[order[i]]) == problem.Y[order[i]])
                                    correct++;
                        }
                        double accuracy = (double)correct / n;
                        writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", p.C, p.Gamma, accuracy));
                        if (accuracy > best)
                        {
                            best = accuracy;
                            C = p.C;
                            Gamma = p.Gamma;
                        }
                    }
            }
        }
    }
}
