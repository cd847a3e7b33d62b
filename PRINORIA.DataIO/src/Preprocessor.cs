using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace PRINORIA.DataIO
{
    /// <summary>
    /// <para>Main functions: turns a reference table into the input the classifiers train on.</para>
    /// The selected column indexes come with the class column last. Attributes are normalised as
    /// GeodatasetIO.NormalizeImageData normalises image bands, |v - min| / |max - min|, so tables
    /// and image pixels share one scale when the ranges go with a model.
    /// </summary>
    public class Preprocessor
    {
        /// <summary>
        /// A new table of the selected columns in the order given. A column selected twice (the
        /// class column when it is also checked) gets its index appended to its name.
        /// </summary>
        public DataTable ExtractReference(DataTable reference, IList<int> selectedIndex)
        {
            DataTable dt = new DataTable();
            foreach (int index in selectedIndex)
            {
                string name = reference.Columns[index].ColumnName;
                if (dt.Columns.Contains(name))
                    name = name + index.ToString();
                dt.Columns.Add(name, reference.Columns[index].DataType).Caption = reference.Columns[index].Caption;
            }
            foreach (DataRow row in reference.Rows)
            {
                DataRow newRow = dt.NewRow();
                for (int i = 0; i < selectedIndex.Count; i++)
                    newRow[i] = row[selectedIndex[i]];
                dt.Rows.Add(newRow);
            }
            return dt;
        }

        /// <summary>
        /// The range of every column but the last (the class column): [i,0] is the minimum and
        /// [i,1] the maximum of column i.
        /// </summary>
        public double[,] FindScale(DataTable reference)
        {
            int attributes = reference.Columns.Count - 1;
            double[,] ranges = new double[attributes, 2];
            for (int i = 0; i < attributes; i++)
            {
                ranges[i, 0] = double.MaxValue;
                ranges[i, 1] = double.MinValue;
                foreach (DataRow row in reference.Rows)
                {
                    double v = Convert.ToDouble(row[i]);
                    if (v < ranges[i, 0]) ranges[i, 0] = v;
                    if (v > ranges[i, 1]) ranges[i, 1] = v;
                }
            }
            return ranges;
        }

        /// <summary>
        /// The selected columns with the attributes normalised by their own ranges and the class
        /// label last, as AINet reads a training table.
        /// </summary>
        public DataTable preprocess(DataTable reference, IList<int> selectedIndex)
        {
            DataTable extracted = ExtractReference(reference, selectedIndex);
            double[,] ranges = FindScale(extracted);
            int attributes = extracted.Columns.Count - 1;
            DataTable dt = new DataTable();
            for (int i = 0; i < attributes; i++)
                dt.Columns.Add(extracted.Columns[i].ColumnName, typeof(double));
            dt.Columns.Add(extracted.Columns[attributes].ColumnName, extracted.Columns[attributes].DataType);
            foreach (DataRow row in extracted.Rows)
            {
                DataRow newRow = dt.NewRow();
                for (int i = 0; i < attributes; i++)
                    newRow[i] = Normalize(Convert.ToDouble(row[i]), ranges[i, 0], ranges[i, 1]);
                newRow[attributes] = row[attributes];
                dt.Rows.Add(newRow);
            }
            return dt;
        }

        /// <summary>
        /// Replaces the table by one whose every column is normalised by ranges[column, *]; the
        /// table holds attributes only.
        /// </summary>
        public void Normailize(ref DataTable data, double[,] ranges)
        {
            DataTable dt = new DataTable();
            for (int i = 0; i < data.Columns.Count; i++)
                dt.Columns.Add(data.Columns[i].ColumnName, typeof(double));
            foreach (DataRow row in data.Rows)
            {
                DataRow newRow = dt.NewRow();
                for (int i = 0; i < data.Columns.Count; i++)
                    newRow[i] = Normalize(Convert.ToDouble(row[i]), ranges[i, 0], ranges[i, 1]);
                dt.Rows.Add(newRow);
            }
            data = dt;
        }

        /// <summary>
        /// The number of rows of each class value, keyed by the value as text.
        /// </summary>
        public Dictionary<string, int> GetClassSamples(DataTable reference, int classIndex)
        {
            Dictionary<string, int> counts = new Dictionary<string, int>();
            foreach (DataRow row in reference.Rows)
            {
                string label = row[classIndex].ToString();
                if (counts.ContainsKey(label))
                    counts[label]++;
                else
                    counts.Add(label, 1);
            }
            return counts;
        }

        /// <summary>
        /// The distinct class labels of the class column in ascending order; labels are read as
        /// Int16, as AINet reads them.
        /// </summary>
        public IList<int> GetClasses(DataTable reference, int classIndex)
        {
            List<int> classes = new List<int>();
            foreach (DataRow row in reference.Rows)
            {
                int label = Convert.ToInt16(row[classIndex]);
                if (!classes.Contains(label))
                    classes.Add(label);
            }
            classes.Sort();
            return classes;
        }

        /// <summary>
        /// Writes the selected rows as a libsvm training file: the class label, then "index:value"
        /// for each normalised attribute with 1-based indexes, one sample a line.
        /// </summary>
        public void SVMpreprocess(DataTable reference, IList<int> selectedIndex, string path)
        {
            DataTable dt = preprocess(reference, selectedIndex);
            int attributes = dt.Columns.Count - 1;
            using (StreamWriter writer = new StreamWriter(path))
            {
                foreach (DataRow row in dt.Rows)
                {
                    writer.Write(Convert.ToInt16(row[attributes]).ToString());
                    for (int i = 0; i < attributes; i++)
                        writer.Write(" " + (i + 1).ToString() + ":" + Convert.ToDouble(row[i]).ToString("R"));
                    writer.WriteLine();
                }
            }
        }

        private double Normalize(double value, double min, double max)
        {
            return Math.Abs(value - min) / Math.Abs(max - min);
        }
    }
}
