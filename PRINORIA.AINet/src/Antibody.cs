/*
 * An ImmuneUnit subtype whose constructors only forward to the base. Its initialize gives every
 * attribute a random double in [0, 1), each drawn from a fresh Random seeded by a new Guid's hash,
 * and stores them in a new array, so an array passed to the constructor is left unchanged.
 */
using System;

namespace PRINORIA.AINet
{
    [Serializable]
    public class Antibody: ImmuneUnit
    {
        public Antibody(int NumberofAttributes): base(NumberofAttributes)
        {
        }
        public Antibody(double[] attributes):base(attributes)
        {
        }
        public Antibody(double[] attributes, int classNumber): base(attributes, classNumber)
        {
        }

        public override void initialize()
        {
            double[] attributes = new double[this.Attributes.Length];
            for (int i = 0; i < this.Attributes.Length; i++)
            {
                attributes[i] = ProduceDblRandom();
            }
            this.Attributes=attributes;
        }
        private static double ProduceDblRandom()
        {
            return new Random((Guid.NewGuid().GetHashCode())).NextDouble();
        }
    }
}
