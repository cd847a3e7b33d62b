// Stands in for the SVM library (libsvm's C# port API) the classifiers call: a trained
// multi-class C-SVC, one binary machine for each pair of classes (one-against-one).
using System;
using System.Collections.Generic;

namespace SVM
{
    public class Model
    {
        internal KernelType Kernel;
        internal int Degree;
        internal double Gamma, Coefficient0;
        internal int Features;
        internal double[] Labels;
        // Machines[a, b] (a < b) tells class Labels[a] (positive) from Labels[b].
        internal Machine[,] Machines;

        internal class Machine
        {
            internal List<double[]> Vectors = new List<double[]>();
            internal List<double> Coefficients = new List<double>(); // alpha * y of each vector
            internal double Rho;
        }

        internal double K(double[] x, double[] z)
        {
            switch (Kernel)
            {
                case KernelType.LINEAR:
                    return Dot(x, z);
                case KernelType.POLY:
                    return Math.Pow(Gamma * Dot(x, z) + Coefficient0, Degree);
                case KernelType.SIGMOID:
                    return Math.Tanh(Gamma * Dot(x, z) + Coefficient0);
                default:
                    double d = 0;
                    for (int i = 0; i < x.Length; i++)
                        d += (x[i] - z[i]) * (x[i] - z[i]);
                    return Math.Exp(-Gamma * d);
            }
        }

        static double Dot(double[] x, double[] z)
        {
            double s = 0;
            for (int i = 0; i < x.Length; i++)
                s += x[i] * z[i];
            return s;
        }

        // The label that wins most pairwise votes (ties go to the class seen first in training).
        internal double Predict(double[] x)
        {
            int n = Labels.Length;
            var votes = new int[n];
            for (int a = 0; a < n; a++)
                for (int b = a + 1; b < n; b++)
                {
                    Machine m = Machines[a, b];
                    double f = -m.Rho;
                    for (int s = 0; s < m.Vectors.Count; s++)
                        f += m.Coefficients[s] * K(m.Vectors[s], x);
                    votes[f > 0 ? a : b]++;
                }
            int best = 0;
            for (int c = 1; c < n; c++)
                if (votes[c] > votes[best])
                    best = c;
            return Labels[best];
        }
    }
}
