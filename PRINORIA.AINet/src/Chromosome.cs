using System;
using System.Collections.Generic;

namespace PRINORIA.AINet
{
    /// <summary>
    /// Chromosome class is the basic unit of the evoluation. It holds a list of integer genes (by default 3 decimal digits) and its fitness.
    /// </summary>
    [Serializable]
    public class Chromosome
    {
        private IList<int> __genes;
        private double __fitness;
        /// <summary>
        /// Constructors
        /// </summary>
        public Chromosome()
        {
            __genes = new List<int>();
            __fitness = 0;
        }
        public void AddGene(int gene)
        { 
            __genes.Add(gene);
        }
        /// <summary>
        /// Copies the given genes, so the new chromosome shares no list with its source. Fitness
        /// starts at 0.
        /// </summary>
        public Chromosome(IList<int> genes)
        {
            __genes = new List<int>();
            foreach (int gene in genes)
            {
                __genes.Add(gene);
            }
        }
        /// <summary>
        /// Properties here
        /// </summary>
        public IList<int> Genes
        {
            // The getter returns the live list, which callers write into; the setter copies.
            get { return __genes; }
            set 
            {
                __genes = new List<int>();
                foreach (int gene in value)
                {
                    __genes.Add(gene);
                }
            }
        }
        public double Fitness
        {
            get { return __fitness; }
            set { __fitness = value; }
        }

    }
}
