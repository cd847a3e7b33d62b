using System; 
using System.Collections.Generic;

namespace PRINORIA.AINet
{
    class AIoperations
    {
        private double __EDratio;
        private double __SAMratio;

        /// <summary>
        /// The default uses distance only.
        /// </summary>
        public AIoperations() {
            __EDratio = 1;
            __SAMratio = 0;
        }

        /// <summary>
        /// Each ratio must be at least 0, and together they may not exceed 1; a smaller sum is
        /// accepted.
        /// </summary>
        public AIoperations(double euclideanDistRatio, double SpectralAngleMapperRatio)
        {
            if (euclideanDistRatio + SpectralAngleMapperRatio > 1)
                throw new Exception("Sum of the ratio of euclidean distance and spectral angle mapper should be 1.");
            if (euclideanDistRatio < 0 | SpectralAngleMapperRatio < 0)
                throw new Exception("the ratio of for both euclidean distance and spectral angle mapper can not be smaller than 0.");
            __EDratio = euclideanDistRatio;
            __SAMratio = SpectralAngleMapperRatio; 
        }

        public double EDratio
        {
            get { return __EDratio; }
            // Checks only this ratio's 0 to 1 range, not its sum with SAMratio.
            set {
                if (value < 0) throw new Exception("the ratio can not be negative!");
                if (value > 1) throw new Exception("the ratio can not exceed 1!");
                __EDratio = value;
            }
        }

        public double SAMratio
        {
            get { return __SAMratio; }
            set {
                if (value < 0) throw new Exception("the ratio can not be negative!");
                if (value > 1) throw new Exception("the ratio can not exceed 1!"); 
                __SAMratio = value; 
            }
        }

        /// <summary>
        /// The method to select proportion of ImmuneUNIT (Ag),
        /// all selected ImmuneUNIT (Ag) are the best matched ones in an ImmuneUNIT (Ab) pool.
        /// </summary>
        /// <param name="refAntigen">The referenced ImmuneUNIT (Ag).</param>
        /// <param name="antibodies">The ImmuneUNIT (Ab) pool.</param>
        /// <param name="selectionRatio">The ratio of ImmuneUNIT (Ab) to be selected.</param>
        public IList<ImmuneUnit> select(ImmuneUnit refAntigen, IList<ImmuneUnit> antibodies, double selectionRatio) { 
            IList<ImmuneUnit> selectedAntibodies = new List<ImmuneUnit>();

            for (int i = 0; i < antibodies.Count; i++)
            {
                // Lower affinity means a closer match: the ascending sort below puts the closest
                // units first, and only the first ones are taken.
                antibodies[i].Affinity = __EDratio * (antibodies[i] - refAntigen) + __SAMratio * ((antibodies[i]) ^ refAntigen);
            }

            // Reorders the caller's list in place through its indexer, and the returned units are
            // those same objects.
            sort(ref antibodies);

            // Convert.ToInt16 rounds half to even, so 10 units at ratio 0.25 give 2. A ratio above
            // 1 would index past the end of the list.
            int selectiontIndex = Convert.ToInt16(antibodies.Count * selectionRatio);

            for (int i = 0; i < selectiontIndex; i++)
            {
                selectedAntibodies.Add(antibodies[i]);
            }

            return selectedAntibodies;
        }

        public IList<ImmuneUnit> Clone(ImmuneUnit refAntigen, IList<ImmuneUnit> antibodies, int NumberofCloneAB)
        {
            double sumAffinity = 0;
            double sumWeight = 0;

            int[] numOfClonedAB = new int[antibodies.Count];
            IList<ImmuneUnit> ClonedABList = new List<ImmuneUnit>();

            for (int i = 0; i < antibodies.Count; i++)
            {
                antibodies[i].Affinity = (antibodies[i] - refAntigen) * __EDratio + ((antibodies[i]) ^ refAntigen) * __SAMratio;
                sumAffinity += antibodies[i].Affinity;
            }

            for (int i = 0; i < antibodies.Count; i++)
            {
                // This sum equals (n-1) times sumAffinity. With one antibody, or with every
                // affinity zero, it is 0, and the clones are then shared equally.
                sumWeight += sumAffinity - antibodies[i].Affinity;
            }

            for (int i = 0; i < antibodies.Count; i++)
            {
                // Closer units get more clones. For affinities 1 and 3, sumAffinity is 4 and
                // sumWeight is 4, so 8 clones split as 6 and 2.
                numOfClonedAB[i] = sumWeight == 0 ? NumberofCloneAB / antibodies.Count : Convert.ToInt16(NumberofCloneAB * ((sumAffinity - antibodies[i].Affinity) / sumWeight));

                for (int j = 0; j < numOfClonedAB[i]; j++)
                {
                    // Each clone is the same object reference, so a later change to one shows in
                    // every copy.
                    ClonedABList.Add(antibodies[i]);
                }

            }

            return ClonedABList;
        }

        public IList<ImmuneUnit> Mutate(ImmuneUnit refAntigen, IList<ImmuneUnit> antibodies, double mutationRate)
        {
            double distance = 0;
            double[] agFeatures = refAntigen.Attributes;
            IList<ImmuneUnit> MuAntibodiesList = new List<ImmuneUnit>();

            for (int i = 0; i < antibodies.Count; i++)
            {
                double[] abFeatures = antibodies[i].Attributes;
                double[] muabFeatures = new double[abFeatures.Length];

                // Guid-seeded, so antibodies mutated within one clock tick draw different factors.
                double R = ProduceDblRandom();

                for (int j = 0; j < abFeatures.Length; j++)
                {
                    // This is the fraction of the gap to the antigen that each feature moves. With
                    // a fraction of 0.25, a feature of 2 moves toward 4 and becomes 2.5. A
                    // fraction of 1 lands on the antigen, and above 1 overshoots it.
                    distance = (antibodies[i] - refAntigen) * R * mutationRate;
                    muabFeatures[j] = abFeatures[j] + (agFeatures[j] - abFeatures[j]) * distance;
                }

                // The inputs stay unchanged; every mutant is a new Antibody.
                MuAntibodiesList.Add(new Antibody(muabFeatures));
            }

            return MuAntibodiesList;
        }

        private static double ProduceDblRandom()
        {
            return new Random(System.Guid.NewGuid().GetHashCode()).NextDouble();
        }

        /// <summary>
        /// Removing ImmuneUNIT (Ab) from ImmuneUNIT (Ab) pool whose affinity is below the threshold where this thresholdis equal to the root of the number of dimensions of the feature space
        /// according to de Castros' dissertation.
        /// </summary>
        /// <param name="antibodies">The ImmuneUNIT (Ab) pool.</param>
        public IList<ImmuneUnit> Prune(IList<ImmuneUnit> antibodies) {
            // Needs at least one unit. It also reads the stored Affinity, so affinities must
            // already be set against the current antigen.
            int numdimensionOfVector = antibodies[0].NumberOfAttributes; 
            IList<ImmuneUnit> remainedImmuneUnitList = new List<ImmuneUnit>();
            foreach (ImmuneUnit immuneUnit in antibodies) {
                // For 16 attributes the limit is 4.
                if (immuneUnit.Affinity <= Math.Sqrt(numdimensionOfVector))
                    remainedImmuneUnitList.Add(immuneUnit); 
            }

            return remainedImmuneUnitList; 
        }

        /// <summary>
        /// Supress all ImmuneUNIT (Ab) with low affinity Ab immune memory network.
        /// </summary>
        public IList<ImmuneUnit> Suppress(IList<ImmuneUnit> antibodies) {
            int numImmuneUnit = antibodies.Count;
            sort(ref antibodies);
            double[,] AbsimArray = new double[numImmuneUnit, numImmuneUnit];
            IList<int> indexList = new List<int>(); 
            // For 100 attributes this gives 1.
            double threshold = Math.Sqrt(antibodies[0].NumberOfAttributes) / 10;


            //Calculate the similarity between ImmuneUNIT (Ab) and ImmuneUNIT (Ab)
            for (int i = 0; i < numImmuneUnit; i++)
            {
                for (int j = 0; j < numImmuneUnit; j++)
                {
                    if (antibodies[i] == antibodies[j])
                        AbsimArray[i, j] = 0;
                    else
                        AbsimArray[i, j] = (antibodies[i] - antibodies[j]) * __EDratio + (antibodies[i] ^ antibodies[j]) * __SAMratio;


                    // The units are sorted by affinity, so for each close pair the later index is
                    // marked. That keeps the member with the lower affinity.
                    if (AbsimArray[i, j] <= threshold && i > j)
                        indexList.Add(i);
                    else if (AbsimArray[i, j] <= threshold && i < j)
                        indexList.Add(j);

                    else if (AbsimArray[i, j] == 0 && i != j)
                        indexList.Add(j); 
                }
            }

            IList<int> uniqueIndexList = new List<int>();
            uniqueIndexList.Clear();
            uniqueIndexList = getUniqueValuesFromVector(indexList);

            //Remove ImmuneUNIT (Ab) with index twice.
            IList<ImmuneUnit> AbPool = new List<ImmuneUnit>();
            foreach (ImmuneUnit Ab in antibodies)
                AbPool.Add(Ab);

            int position = 0; 
            // Marked indices are positions in the sorted list. Walking that list in order and
            // removing from a copy keeps the iterated list unchanged.
            foreach (ImmuneUnit Ab in antibodies) {
                foreach (int rIndex in uniqueIndexList)
                {
                    if (position == rIndex)
                        AbPool.Remove(Ab);
                }
                position++;
            }

            return AbPool;
        }

        //To make the No-supressed ImmuneUnit pool as IList<ImmuneUnit abPool>
        public void SuppressV2(ref IList<ImmuneUnit> antibodies)
        {
            int numImmuneUnit = antibodies.Count;
            double[,] AbsimArray = new double[numImmuneUnit, numImmuneUnit];
            IList<int> indexList = new List<int>();
            double threshold = Math.Sqrt(antibodies[0].NumberOfAttributes) / 10;


            //Calculate the similarity between ImmuneUNIT (Ab) and ImmuneUNIT (Ab)
            for (int i = 0; i < numImmuneUnit; i++)
            {
                for (int j = 0; j < numImmuneUnit; j++)
                {
                    AbsimArray[i, j] = (antibodies[i] - antibodies[j]) * __EDratio + (antibodies[i] ^ antibodies[j]) * __SAMratio;

                    // Like Suppress, this marks the later index of each pair that is within the
                    // threshold. The list is not sorted first.
                    if (AbsimArray[i, j] <= threshold && i > j)
                        indexList.Add(i);

                    else if (AbsimArray[i, j] <= threshold && i < j)
                        indexList.Add(j);
                }
            }

            IList<int> uniqueIndexList = new List<int>();
            uniqueIndexList = getUniqueValuesFromVector(indexList);

            //Remove ImmuneUNIT (Ab) with index twice.
            int position = 0;
            // Iterates a snapshot, because removing from a List during its own foreach throws
            // InvalidOperationException.
            foreach (ImmuneUnit Ab in new List<ImmuneUnit>(antibodies))
            {
                foreach (int rIndex in uniqueIndexList)
                {
                    if (position == rIndex)
                        antibodies.Remove(Ab);
                }
                position++;
            }
        }

        public IList<int> getUniqueValuesFromVector(IList<int> vector) {
            IList<int> outVectorNodiple = new List<int>();

            // Keeps the first occurrence of each value, in input order.
            for (int i = 0; i < vector.Count; i++)
            {
                if (i == 0)
                    outVectorNodiple.Add(vector[i]);

                else
                {
                    int count = 0;
                    foreach (int uniqueValue in outVectorNodiple)
                    {
                        if (vector[i] != uniqueValue)
                            count++;

                        else
                            break;
                    }

                    // count reaches the list size only when no earlier value matched.
                    if (count == outVectorNodiple.Count)
                        outVectorNodiple.Add(vector[i]);
                }
            }

            return outVectorNodiple;
        }

        //Sort the ImmuneUNIT (Ab) from low value to large one
        public void sort(ref IList<ImmuneUnit> abList)
        {
            // Bubble sort, ascending by Affinity. Swapping only on strict greater-than keeps equal
            // units in their order, and the sort stops after a pass with no swap.
            bool sorted = false;
            int i;
            for (int j = 1; j < abList.Count && !sorted; j++)
            {
                sorted = true;
                for (i = 0; i < abList.Count - j; i++)
                {
                    if (abList[i].Affinity > abList[i + 1].Affinity)
                    {
                        sorted = false;
                        ImmuneUnit temp = abList[i];
                        abList[i] = abList[i + 1];
                        abList[i + 1] = temp;
                    }
                }
            }
        }




    }
}
