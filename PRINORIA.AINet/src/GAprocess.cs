/*
 * Searches by genetic algorithm for the ED ratio handed to AINet, with the SA ratio always one
 * minus it. Each chromosome holds three decimal digits read as a ratio from 0 to 0.999. Its
 * fitness is the share of unknown antigens whose own ClassNumber matches what
 * AINet.SingleAGClassify returns against the held antibodies. Evolution drives every generation
 * through Evaluate, Eleitism, CrossOver, Mutate and a final sort, all on one shared list. Fitness
 * must be current at each step, because Eleitism, CrossOver and Mutate each sort by it first.
 */
using System;
using System.Collections.Generic;

namespace PRINORIA.AINet
{
    /// <summary>
    /// This GAprocess class aims to perform the Genetic Algorithm based Artificial Immune Network
    /// </summary>
    public class GAprocess
    {
        /// <summary>
        /// number of chromesomes
        /// </summary>
        private int __NofChromosomes;
        /// <summary>
        /// number of generation
        /// </summary>
        private int __NofGeneration;
        /// <summary>
        /// mutation ratio
        /// </summary>
        private double __MutationRate;
        /// <summary>
        /// crossover ratio, not used now.
        /// </summary>
        private double __CrossOverRate;
        /// <summary>
        /// seleciton ratio
        /// </summary>
        private double __SelectionRate;
        /// <summary>
        /// the ED ratio found before, which Initialize seeds as a chromosome (0: none)
        /// </summary>
        private double __previousEDratio;
        /// <summary>
        /// the existing antibodies obtained in the last generation
        /// </summary>
        private IList<ImmuneUnit> __Antibodies;
        /// <summary>
        /// the unknown antigens, it is usually the training datasets
        /// </summary>
        private IList<ImmuneUnit> __unknownAntigens;
        /// <summary>
        /// Constructors
        /// </summary>
        public GAprocess()
        {
            // With no antibodies or antigens, these lists stay empty, and the ED ratio keeps its
            // default of zero, so Initialize adds no seed chromosome.
            __NofChromosomes = 10;
            __NofGeneration = 10;
            __MutationRate = 0.2;
            __CrossOverRate = 0.8;
            __SelectionRate = 0.3;

            __Antibodies = new List<ImmuneUnit>();
            __unknownAntigens = new List<ImmuneUnit>();
        }
        public GAprocess(int nChrome, int nGens, double mRate, double crRate, double sRate)
        {
            __NofChromosomes = nChrome;
            __NofGeneration = nGens;
            __MutationRate = mRate;
            __CrossOverRate = crRate;
            __SelectionRate = sRate;
            __previousEDratio = 0;

            __Antibodies = new List<ImmuneUnit>();
            __unknownAntigens = new List<ImmuneUnit>();
        }
        /// <summary>
        /// Copies the element references into new lists, so later adds or removals on the caller's
        /// lists do not reach the fitness evaluation.
        /// </summary>
        public GAprocess(IList<ImmuneUnit> antibodies, IList<ImmuneUnit> unknownantigens)
        {
            __Antibodies = new List<ImmuneUnit>();
            __unknownAntigens = new List<ImmuneUnit>();
            foreach (ImmuneUnit a in antibodies)
            {
                __Antibodies.Add(a);
            }
            foreach (ImmuneUnit b in unknownantigens)
            {
                __unknownAntigens.Add(b);
            }

            __NofChromosomes = 10;
            __NofGeneration = 10;
            __MutationRate = 0.2;
            __SelectionRate = 0.3;
            __previousEDratio = 0; //for initial state, do not use previous EDratio
        }
        /// <summary>
        /// Same as the two-list constructor, but it runs three generations instead of ten and seeds
        /// the first population with the given ED ratio, unless that ratio is zero.
        /// </summary>
        public GAprocess(IList<ImmuneUnit> antibodies, IList<ImmuneUnit> unknownantigens, double EDratio)
        {
            __Antibodies = new List<ImmuneUnit>();
            __unknownAntigens = new List<ImmuneUnit>();
            foreach (ImmuneUnit a in antibodies)
            {
                __Antibodies.Add(a);
            }
            foreach (ImmuneUnit b in unknownantigens)
            {
                __unknownAntigens.Add(b);
            }

            __NofChromosomes = 10;
            __NofGeneration = 3;
            __MutationRate = 0.2;
            __SelectionRate = 0.3;
            __previousEDratio = EDratio; 
        }
        /// <summary>
        /// To convert the percentage value (a double) to a chromesome
        /// </summary>
        /// <param name="percentage">the percentage value</param>
        private Chromosome percent2chrome(double percentage)
        {
            // Scales to thousandths and splits the result into digits. For example, 0.456 gives v
            // = 456, second = 56 and third = 6, so the genes are (4, 5, 6), which
            // fitnessCalculation decodes back to 0.456. Convert.ToInt32 rounds to the nearest
            // integer, with halves going to even. Only values in [0, 1) keep every gene a single
            // digit.
            int v = System.Convert.ToInt32(percentage * 1000);
            int second = v % 100;
            int third = v % 10;
            Chromosome chrome = new Chromosome();
            for (int i = 0; i < 3; i++)
            {
                chrome.AddGene(0);
            }
            chrome.Genes[0] = (v - second) / 100;
            chrome.Genes[1] = (second - third) / 10;
            chrome.Genes[2] = third;
            return chrome;
        }
        /// <summary>
        /// Properties here
        /// </summary>
        public int NumbChromosomes
        {
            get { return __NofChromosomes; }
            set{__NofChromosomes = value;}
        }
        public int NumbGeneration
        {
            get { return __NofGeneration; }
            set { __NofGeneration = value; }
        }
        public double MutationRate
        {
            get { return __MutationRate; }
            set { __MutationRate = value; }
        }
        public double SelectionRate
        {
            get { return __SelectionRate; }
            set { __SelectionRate = value; }
        }

        /// <summary>
        /// Any real values between (a,b) can be encoded by three digit integer string, for example, the value 0.456 in the interval (0, 1) can be encoded by (4,5,6). 0.0 to 0.1 can be represented by 0 , 0.1 to 0.2 can be represented by 1, ...., 0.9 to 1.0 can be represented by 9.
        /// </summary>
        public IList<Chromosome> Initialize()
        {
            IList<Chromosome> chromes = new List<Chromosome>();  
            // A nonzero previous ratio becomes an extra first chromosome, so the population then
            // has NofChromosomes + 1 members.
            if (__previousEDratio != 0)
            {
                chromes.Add(percent2chrome(__previousEDratio));
            }
            for (int i = 0; i < __NofChromosomes; i++)
            {
              chromes.Add(  InitializeChrome());
            }
            return chromes;

        }

        public Chromosome InitializeChrome()
        {
            IList<int> genes = new List<int>();
            for (int j = 0; j < 3; j++)
            {
                // A fresh Random per digit, seeded from a new Guid's hash, keeps chromosomes built
                // in quick succession from sharing a seed. Next(10) yields a digit from 0 to 9,
                // and the new chromosome's Fitness stays 0 until it is evaluated.
                System.Random gRnd = new Random((Guid.NewGuid().GetHashCode()));
                genes.Add(gRnd.Next(10));
            }
            return new Chromosome(genes); 
        }
        public void Evaluate(ref IList<Chromosome> chromes)
        {
            // The list is only read by foreach while Fitness is written through the index, so the
            // enumeration is not disturbed; chromes[i] is the same object as chrome. Each call
            // runs one full classification pass per chromosome.
            int i = 0;
            foreach (Chromosome chrome in chromes)
            {
                chromes[i].Fitness = fitnessCalculation(chrome);
                i++;
            }
        }
        public void SortChromosomes(ref IList<Chromosome> chromes)
        {
            // Bubble sort in place, highest Fitness first. A pass with no swap ends it early, and
            // equal fitnesses keep their order because only a strict < causes a swap.
            int i, j;
            bool sorted = false;
            for (j = 1; j < chromes.Count && !sorted; j++)
            {
                sorted = true;
                for (i = 0; i < chromes.Count - j; i++)
                {
                    if (chromes[i].Fitness < chromes[i + 1].Fitness)
                    {
                        sorted = false;
                        Chromosome temp = chromes[i];
                        chromes[i] = chromes[i + 1];
                        chromes[i + 1] = temp;
                    }
                }
            }
        }
        public IList<Chromosome> Eleitism(IList<Chromosome> chromes)
        {
            SortChromosomes(ref chromes);
            // Indices 0 through max survive, so max + 1 chromosomes are kept. For example, 11
            // chromosomes at rate 0.3 give 3.3, rounded to 3, which keeps the best 4 and fills the
            // other 7 with random chromosomes of fitness 0. The population size never changes, and
            // the sort also reorders the caller's list.
            int max = Convert.ToInt16(chromes.Count * __SelectionRate);
            int i = 0;
            IList<Chromosome> chromeSelect = new List<Chromosome>();
            foreach (Chromosome chrome in chromes)
            {
                if (i <= max)
                    chromeSelect.Add(chromes[i]);
                else
                    chromeSelect.Add(InitializeChrome());
                i++;
            }
            return chromeSelect;
        }
        public void CrossOver(ref IList<Chromosome> chromes)
        {
            SortChromosomes(ref chromes);
            IList<Chromosome> temChromes = new List<Chromosome>();
            double[] parentCirteria = new double[chromes.Count];
            // Placeholders for six children; every gene in them is overwritten below.
            for (int i = 0; i < 3; i++)
            {
                temChromes.Add(InitializeChrome());
                temChromes.Add(InitializeChrome());
            }
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < chromes.Count; j++)
                {
                    System.Random gRnd = new Random((Guid.NewGuid().GetHashCode()));
                    // Each parent score is random in [0, Fitness) in steps of 0.01, so fitter
                    // chromosomes tend to score higher. A Fitness of 0 gives Next(0), which
                    // returns 0.
                    parentCirteria[j] = (gRnd.Next(Convert.ToInt16(chromes[j].Fitness * 100))) / 100.0;
                }
                int Parent1 = 0, Parent2 = 0;
                double MaxValue = 0;
                // Ties go to the later index because of >=. When all scores are 0, Parent1 is the
                // last chromosome and Parent2 the one before it.
                for (int j = 0; j < chromes.Count; j++)
                    if (parentCirteria[j] >= MaxValue)
                    {
                        Parent1 = j;
                        MaxValue = parentCirteria[j];
                    }
                MaxValue = 0;
                for (int j = 0; j < chromes.Count; j++)
                    if (parentCirteria[j] >= MaxValue && (j != Parent1))
                    {
                        Parent2 = j;
                        MaxValue = parentCirteria[j];
                    }
                // Crossover after the first gene: the first child takes Parent1's first digit and
                // Parent2's other two, and the second child takes the reverse.
                temChromes[i * 2].Genes[0] = chromes[Parent1].Genes[0];
                temChromes[i * 2].Genes[1] = chromes[Parent2].Genes[1];
                temChromes[i * 2].Genes[2] = chromes[Parent2].Genes[2];

                temChromes[i * 2 + 1].Genes[0] = chromes[Parent2].Genes[0];
                temChromes[i * 2 + 1].Genes[1] = chromes[Parent1].Genes[1];
                temChromes[i * 2 + 1].Genes[2] = chromes[Parent1].Genes[2];
            }
            // The six children overwrite the last six, lowest-fitness slots of the sorted list, so
            // at least six chromosomes are needed; with fewer, k starts negative and the indexing
            // throws. Fitness is then recomputed for every member.
            for (int k = chromes.Count - 6; k < chromes.Count; k++)
            {
                chromes[k] = new Chromosome(temChromes[6 + k - chromes.Count].Genes);
            }
            Evaluate(ref chromes);
        }
        public void Mutate(ref IList<Chromosome> chromes)
        {
            // The sort puts the best chromosome at index 0, and the loop starting at 1 means it is
            // never replaced.
            SortChromosomes(ref chromes);
            double parentCirteria = 0;
            for (int j = 1; j < chromes.Count; j++)
            {
                System.Random gRnd = new Random((Guid.NewGuid().GetHashCode()));
                // A chromosome is replaced when its random score falls below the mutation rate, so
                // weaker ones are replaced more often. With Fitness 0.5 the score is one of 0.00
                // to 0.49, and at rate 0.2 twenty of those fifty values trigger, a 40% chance.
                // Fitness 0 always triggers for any positive rate.
                parentCirteria = (gRnd.Next(Convert.ToInt16(chromes[j].Fitness * 100))) / 100.0;
                if (parentCirteria < __MutationRate)
                {
                    chromes[j] = InitializeChrome();
                }
            }
            Evaluate(ref chromes);
        }
        private double fitnessCalculation(Chromosome chrome)
        {
            // Decodes the digits as thousandths: (4, 5, 6) gives (40 + 5 + 0.6) / 100 = 0.456, so
            // the ratio runs from 0 to 0.999.
            double EDratio = (chrome.Genes[0] * 10 + chrome.Genes[1] + chrome.Genes[2] * 0.1) / 100;
            double SAratio = 1 - EDratio;
            AINet ainet = new AINet(EDratio, SAratio);
            int accuratelyc = 0;
            double fitness = 0;
            foreach (ImmuneUnit unknownAntigen in __unknownAntigens)
            {
                int ClassNumber = ainet.SingleAGClassify(unknownAntigen, __Antibodies);
                if (ClassNumber == unknownAntigen.ClassNumber)
                    accuratelyc++;
            }
            // Share of correctly classified antigens, from 0 to 1. With no unknown antigens this
            // is 0.0 / 0, which gives NaN.
            fitness = (accuratelyc * 1.0 / __unknownAntigens.Count);
            return fitness;
        }
        public Chromosome Evolution(out double bestFitness)
        {
            Chromosome bestChrome = new Chromosome();
            IList<Chromosome> chromes = new List<Chromosome>();
            IList<Chromosome> chromeSelect = new List<Chromosome>();
            for (int i = 0; i < (this.__NofGeneration); i++)
            {
                // Only the first generation builds a population; later generations continue from
                // the previous chromeSelect.
                if (i == 0)
                {
                    chromes = Initialize();
                    Evaluate(ref chromes);
                    chromeSelect = Eleitism(chromes);
                    CrossOver(ref chromeSelect);
                    Mutate(ref chromeSelect);
                    SortChromosomes(ref chromeSelect);
                    // After the final sort, index 0 holds the highest fitness of this generation.
                    bestChrome = chromeSelect[0];
                }
                else
                {
                    // Eleitism returned a new list, so clearing chromes leaves chromeSelect's
                    // entries intact before they are copied back as the next population.
                    chromes.Clear();
                    for (int k = 0; k < chromeSelect.Count; k++)
                        chromes.Add(chromeSelect[k]);
                    Evaluate(ref chromes);
                    chromeSelect = Eleitism(chromes);
                    CrossOver(ref chromeSelect);
                    Mutate(ref chromeSelect);
                    SortChromosomes(ref chromeSelect);
                    bestChrome = chromeSelect[0];
                }
            }
            // If NofGeneration is zero or less, the loop never runs and an empty chromosome with
            // fitness 0 is returned.
            bestFitness =  bestChrome.Fitness;
            return bestChrome;
        }
        /// <summary>
        /// Returns the distinct class numbers in order of first appearance. ClassIsNew is true when
        /// a class has not been seen yet. An empty list throws, because the first element is read
        /// directly.
        /// </summary>
        private IList<int> ListClassNumber(IList<ImmuneUnit> ImmuneUnits)
        {
            IList<int> ClassList = new List<int>();
            // Because the first class is added before the loop, the loop finds it already listed.
            ClassList.Add(ImmuneUnits[0].ClassNumber);
            foreach (ImmuneUnit Immune in ImmuneUnits)
            {
                int ClassNumber = Immune.ClassNumber;
                bool ClassIsNew = true;
                foreach (int curClass in ClassList)
                {
                    if (ClassNumber == curClass)
                    {
                        ClassIsNew = false;
                        break;
                    }
                }
                if (ClassIsNew == true)
                    ClassList.Add(ClassNumber);
            }
            return ClassList;
        }
    }
}
