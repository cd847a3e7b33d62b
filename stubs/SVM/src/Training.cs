// Stands in for the SVM library (libsvm's C# port API) the classifiers call: trains a multi-class
// soft-margin SVM (C-SVC), one binary machine per pair of classes, each solved by SMO with the
// maximal-violating-pair choice of libsvm.
using System;
using System.Collections.Generic;

namespace SVM
{
    public static class Training
    {
        public static Model Train(Problem problem, Parameter parameter)
        {
            int features = problem.X.Length > 0 ? problem.X[0].Length : 0;
            var model = new Model
            {
                Kernel = parameter.KernelType,
                Degree = parameter.Degree,
                Gamma = parameter.Gamma != 0 ? parameter.Gamma : 1.0 / Math.Max(features, 1),
                Coefficient0 = parameter.Coefficient0,
                Features = features
            };
            var labels = new List<double>();
            foreach (double y in problem.Y)
                if (!labels.Contains(y))
                    labels.Add(y);
            model.Labels = labels.ToArray();
            model.Machines = new Model.Machine[labels.Count, labels.Count];
            for (int a = 0; a < labels.Count; a++)
                for (int b = a + 1; b < labels.Count; b++)
                {
                    var x = new List<double[]>();
                    var y = new List<double>();
                    for (int i = 0; i < problem.Y.Length; i++)
                        if (problem.Y[i] == labels[a] || problem.Y[i] == labels[b])
                        {
                            x.Add(problem.X[i]);
                            y.Add(problem.Y[i] == labels[a] ? 1 : -1);
                        }
                    model.Machines[a, b] = Solve(model, x, y.ToArray(), parameter.C);
                }
            return model;
        }

        // Minimises 0.5 a'Qa - sum(a) with 0 <= a <= C and y'a = 0, Q[i,j] = y[i] y[j] K(x[i], x[j]).
        static Model.Machine Solve(Model model, List<double[]> x, double[] y, double c)
        {
            int n = y.Length;
            var k = new double[n, n];
            for (int i = 0; i < n; i++)
                for (int j = 0; j <= i; j++)
                    k[i, j] = k[j, i] = model.K(x[i], x[j]);
            var alpha = new double[n];
            var g = new double[n]; // gradient Qa - 1
            for (int i = 0; i < n; i++)
                g[i] = -1;

            for (int iter = 0; iter < Math.Max(100000, 100 * n); iter++)
            {
                // i: the sample that may move up with the largest -y*g; j: down, with the smallest.
                int bi = -1, bj = -1;
                double max = double.NegativeInfinity, min = double.PositiveInfinity;
                for (int t = 0; t < n; t++)
                {
                    double v = -y[t] * g[t];
                    if ((y[t] > 0 ? alpha[t] < c : alpha[t] > 0) && v > max) { max = v; bi = t; }
                    if ((y[t] > 0 ? alpha[t] > 0 : alpha[t] < c) && v < min) { min = v; bj = t; }
                }
                if (bi < 0 || bj < 0 || max - min < 1e-3)
                    break;
                // Step along alpha[bi] += y[bi] t, alpha[bj] -= y[bj] t, which keeps y'a = 0.
                double eta = Math.Max(k[bi, bi] + k[bj, bj] - 2 * k[bi, bj], 1e-12);
                double step = (max - min) / eta;
                step = Math.Min(step, y[bi] > 0 ? c - alpha[bi] : alpha[bi]);
                step = Math.Min(step, y[bj] > 0 ? alpha[bj] : c - alpha[bj]);
                alpha[bi] = Snap(alpha[bi] + y[bi] * step, c);
                alpha[bj] = Snap(alpha[bj] - y[bj] * step, c);
                for (int t = 0; t < n; t++)
                    g[t] += y[t] * step * (k[t, bi] - k[t, bj]);
            }

            // rho: the mean of y*g over free vectors, else the middle of its feasible range.
            double sum = 0, ub = double.PositiveInfinity, lb = double.NegativeInfinity;
            int free = 0;
            for (int t = 0; t < n; t++)
            {
                double yg = y[t] * g[t];
                if (alpha[t] > 0 && alpha[t] < c) { sum += yg; free++; }
                else if ((alpha[t] >= c) == (y[t] < 0)) ub = Math.Min(ub, yg);
                else lb = Math.Max(lb, yg);
            }
            var machine = new Model.Machine { Rho = free > 0 ? sum / free : (ub + lb) / 2 };
            for (int t = 0; t < n; t++)
                if (alpha[t] > 0)
                {
                    machine.Vectors.Add(x[t]);
                    machine.Coefficients.Add(alpha[t] * y[t]);
                }
            return machine;
        }

        // Rounding must not leave a bound alpha a hair inside [0, C].
        static double Snap(double a, double c)
        {
            return a < 1e-12 * c ? 0 : a > c * (1 - 1e-12) ? c : a;
        }
    }
}
