// Stands in for the SVM library (libsvm's C# port API) the classifiers call: a training set read
// from libsvm's text format, one sample a line: "label index:value index:value ...", 1-based
// indices, absent features 0.
using System;
using System.Collections.Generic;
using System.IO;

namespace SVM
{
    public class Problem
    {
        internal double[] Y;
        internal double[][] X;

        internal Problem(double[] y, double[][] x)
        {
            Y = y;
            X = x;
        }

        public static Problem Read(string path)
        {
            var labels = new List<double>();
            var rows = new List<Node[]>();
            int features = 0;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0)
                    continue;
                labels.Add(double.Parse(parts[0]));
                var nodes = new Node[parts.Length - 1];
                for (int i = 1; i < parts.Length; i++)
                {
                    string[] pair = parts[i].Split(':');
                    nodes[i - 1] = new Node(int.Parse(pair[0]), double.Parse(pair[1]));
                    features = Math.Max(features, nodes[i - 1].Index);
                }
                rows.Add(nodes);
            }
            var x = new double[rows.Count][];
            for (int r = 0; r < rows.Count; r++)
                x[r] = Dense(rows[r], features);
            return new Problem(labels.ToArray(), x);
        }

        // The feature vector of length n that the nodes describe.
        internal static double[] Dense(Node[] nodes, int n)
        {
            var v = new double[n];
            foreach (Node node in nodes)
                if (node.Index >= 1 && node.Index <= n)
                    v[node.Index - 1] = node.Value;
            return v;
        }
    }
}
