/*
 * Holds a trained AINet classifier and writes it to XML. The antibodies come in through the
 * constructor, and the ED/SA ratios, class count and attribute ranges are set through properties
 * afterwards. Save writes them in a fixed order under one root element: the two ratios, the class
 * count, one Range per attribute row, then each antibody with its class and attribute values.
 * RangesofAttributes and the antibodies must be set before Save runs.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace PRINORIA.AINet
{
    /// <summary>
    /// The trained AINet classifier: the best antibodies with the ED/SA weights they were chosen
    /// under, the class count and the attribute ranges used to normalise new data.
    /// </summary>
    public class AINetModel
    {
        private IList<ImmuneUnit> __antibodies;
        private double __EDratio;
        private double __SAratio;
        private int __numberofClasses;
        //-a row per attribute: [i,0] minimum, [i,1] maximum
        private double[,] __ranges;

        public AINetModel(IList<ImmuneUnit> antibodies)
        {
            // The caller's list is kept by reference, so later changes to it show in this model
            // and in what Save writes.
            __antibodies = antibodies;
        }

        public IList<ImmuneUnit> Antibodies
        {
            get { return __antibodies; }
        }
        public double EuclideanDistanceRatio
        {
            get { return __EDratio; }
            set { __EDratio = value; }
        }
        public double SpectralAngleRatio
        {
            get { return __SAratio; }
            set { __SAratio = value; }
        }
        public int numberofClasses
        {
            get { return __numberofClasses; }
            set { __numberofClasses = value; }
        }
        public double[,] RangesofAttributes
        {
            get { return __ranges; }
            set { __ranges = value; }
        }

        /// <summary>
        ///Saves this model to a XML file.
        /// </summary>
        public bool Save(string filepath)
        {
            try
            {
                // If the writer or any later step throws, the catch wraps the error in a new
                // Exception naming the file path.
                XmlTextWriter writer = new XmlTextWriter(filepath, null);

                writer.WriteStartDocument();

                writer.WriteStartElement("AINetModel");

                writer.WriteStartElement("EDRatio");
                writer.WriteString(__EDratio.ToString());
                writer.WriteEndElement();

                writer.WriteStartElement("SARatio");
                writer.WriteString(__SAratio.ToString());
                writer.WriteEndElement();

                writer.WriteStartElement("NumberofClasses");
                writer.WriteString(__numberofClasses.ToString());
                writer.WriteEndElement();

                writer.WriteStartElement("RangesofAttributes");
                // GetUpperBound(0) is the last row index, so a 4x2 ranges array gives i = 0..3 and
                // four Range elements.
                for (int i = 0; i <= __ranges.GetUpperBound(0); i++)
                {
                    writer.WriteStartElement("Range");
                    writer.WriteAttributeString("Minimum", __ranges[i, 0].ToString());
                    writer.WriteAttributeString("Maximum", __ranges[i, 1].ToString());
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();

                writer.WriteStartElement("Antibodies");
                foreach (ImmuneUnit ab in __antibodies)
                {
                    writer.WriteStartElement("Antibody");
                    writer.WriteAttributeString("Class", ab.ClassNumber.ToString());
                    // Each antibody writes its own NumberOfAttributes values, so antibodies are
                    // not checked against the range count.
                    for (int i = 0; i < ab.NumberOfAttributes; i++)
                    {
                        writer.WriteStartElement("Attribute");
                        writer.WriteString(ab.Attributes[i].ToString());
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();

                writer.WriteEndElement();

                // Close flushes the document to the file; Save returns only true and reports any
                // failure by throwing.
                writer.Close();
                return true;
            }
            catch (Exception e) { throw new Exception("Failed to save to " + filepath + ". Because of " + e.Message + "."); }
        }
    }
}
