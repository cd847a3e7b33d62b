/*
 * Trains an immune-network classifier from a DataTable whose last column holds an integer class
 * label and whose other columns hold numeric attributes. A constructor counts the classes and sets
 * the per-generation antibody budget. Split or NonSplit then turns rows into calibration and
 * validation antigens, and must run before Process or OPTINCprocess. Each generation runs every
 * calibration antigen through AIoperations (select, clone, mutate, select, prune, suppress),
 * gathers the class-tagged survivors as memory cells, reduces them per class to FinalABs and
 * scores FinalABs on the validation antigens. The best generation's antibodies become an
 * AINetModel, and OPTINCprocess also lets GAprocess retune the two distance weights.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data;
using System.Collections;

namespace PRINORIA.AINet
{
    /// <summary>
    /// All working lists are instance state shared across calls; Split and NonSplit append to
    /// calibAGs and validAGs without clearing them, so calling either twice doubles the antigen
    /// sets.
    /// </summary>
    public class AINet
    {
        /// <summary>
        /// Rows are read by Split and NonSplit, and its row count is the denominator of the class
        /// shares in MemoryCells2Antibodies.
        /// </summary>
        private DataTable __reference; //reference data (samples)
        /// <summary>
        /// Split multiplies the row count by this value and truncates the result. The
        /// single-argument DataTable constructor leaves it at 0, where Split would send every row
        /// to validation; NonSplit never reads it.
        /// </summary>
        private readonly double __DivisionPercentage; // the percentage of training samples
        #region export paramater
        /// <summary>
        /// Each generation walks these antigens in order, and each one drives one full
        /// select-clone-mutate pass.
        /// </summary>
        private IList<ImmuneUnit> calibAGs = new List<ImmuneUnit>(); //input samples
        /// <summary>
        /// Read by Validate and by the MemoryCells2Antibodies variants for scoring; after NonSplit
        /// it holds the same objects as calibAGs.
        /// </summary>
        private IList<ImmuneUnit> validAGs = new List<ImmuneUnit>();
        /// <summary>
        /// Working pool for one antigen: Initialize rebuilds it with fresh antibodies, and the
        /// process loops then append the previous antigen's survivors.
        /// </summary>
        private IList<ImmuneUnit> AntiBodies = new List<ImmuneUnit>(); // antibodys
        /// <summary>
        /// Cleared at the start of every generation and filled with the survivors of each antigen,
        /// each tagged with that antigen's class.
        /// </summary>
        private IList<ImmuneUnit> MemoryCells = new List<ImmuneUnit>(); //memory antibodys in the final
        /// <summary>
        /// The classifier set of the current generation: the MemoryCells2Antibodies variants
        /// rebuild it and Validate reads it. V3 to V5 copy its old contents before clearing it, so
        /// the previous generation's set is still available to them.
        /// </summary>
        private IList<ImmuneUnit> FinalABs = new List<ImmuneUnit>();    //Intermediate to calculate the best antibodys
        /// <summary>
        /// Copied item by item from FinalABs, so clearing FinalABs in the next generation does not
        /// empty it; the items are the same objects.
        /// </summary>
        private IList<ImmuneUnit> bestABs = new List<ImmuneUnit>(); //optimised antibodys
        #endregion

        #region AISparam
        private int generation = 100; // the number of generation
        /// <summary>
        /// How many clones op.Clone is asked to make from the selected antibodies of one antigen.
        /// </summary>
        private int NumbersofCloneAB = 20;
        private double selectionRatio = 0.4; // the ratio of selection
        private double mutationRate = 0.8; // the rate of mutation
        /// <summary>
        /// When false, the rate is rescaled after every generation from the change in overall
        /// accuracy.
        /// </summary>
        private bool fixMutationRate;
        /// <summary>
        /// EDratio and SAMratio weight the two ImmuneUnit operators (- and ^) whose weighted sum
        /// SingleAGClassify uses as the match score.
        /// </summary>
        private double EDratio;
        private double SAMratio;
        /// <summary>
        /// Count of fresh antibodies Initialize creates for every antigen.
        /// </summary>
        private readonly int NumberOfAB = 10;
        #endregion

        /// <summary>
        /// Example: 3 classes in 100 rows gives min(15, 50) = 15; 4 classes in 30 rows gives
        /// min(20, 15) = 15.
        /// </summary>
        private readonly int ABeachGeneration;// the maximum number of antibodies that can be output in every generation;this automatically changes accoding to the quantity of input samples
        /// <summary>
        /// Process picks it by the highest kappa; OPTINCprocess picks it by the GA's accuracy.
        /// </summary>
        private Accuracy __bestAccuracy;
        private AINetModel __AINmodel;

        /// <summary>
        /// Starts at 1, but both processes overwrite it with the zero-based generation index.
        /// </summary>
        private int __currentGeneration = 1; 

        #region export
        /// <summary>
        /// Filled by EnumerateInputsByClasses in the order getUniqueValuesFromVector returns;
        /// classSamples holds the count for each class at the same index.
        /// </summary>
        private IList<int> classNumbers = new List<int>(); //categories that are included in the sample
        private IList<int> classSamples = new List<int>();
        /// <summary>
        /// One entry per finished generation, so index iG holds generation iG's result; the
        /// mutation-rate rule and the best-kappa test rely on that.
        /// </summary>
        private IList<Accuracy> AccuracyOfEachGeneration = new List<Accuracy>();
        #endregion

        #region import

        /// <summary>
        /// Sets only the two weights and does not force them to sum to 1. No table or class list is
        /// read, so ABeachGeneration stays 0 and classNumbers stays empty.
        /// </summary>
        public AINet(double ratioED, double ratioSAM)
        {
            this.EDratio = ratioED;
            this.SAMratio = ratioSAM;
        }
        /// <summary>
        /// Defaults to ED 0.8 and SA 0.2 with a fixed mutation rate. The classes must be enumerated
        /// first, because the budget below reads classNumbers.Count.
        /// </summary>
        public AINet(DataTable reference)
        {
            __reference = reference;
            EnumerateInputsByClasses(reference);
            this.EDratio = 0.8;
            this.SAMratio = 1 - this.EDratio;
            fixMutationRate = true;
            // Five antibodies per class, capped at half the row count; rows / 2 is integer
            // division, so 7 rows cap it at 3.
            ABeachGeneration = (classNumbers.Count * 5 < reference.Rows.Count / 2) ? classNumbers.Count * 5 : reference.Rows.Count / 2;
            AccuracyOfEachGeneration = new List<Accuracy>(generation);
            FinalABs = new List<ImmuneUnit>(ABeachGeneration);
        }
        /// <summary>
        /// Same setup as the single-argument constructor, plus the training fraction Split uses.
        /// </summary>
        public AINet(DataTable reference, double percentage)
        {
            __reference = reference;
            __DivisionPercentage = percentage;
            this.EDratio = 0.8;
            this.SAMratio = 1 - this.EDratio;
            fixMutationRate = true;
            EnumerateInputsByClasses(reference);
            AccuracyOfEachGeneration = new Accuracy[generation];
            ABeachGeneration = (classNumbers.Count * 5 < reference.Rows.Count / 2) ? classNumbers.Count * 5 : reference.Rows.Count / 2;
            FinalABs = new List<ImmuneUnit>(ABeachGeneration);
            // Replaces the array assigned above with an empty list that has capacity for one entry
            // per generation; both processes replace it again when they start.
            AccuracyOfEachGeneration = new List<Accuracy>(generation);
        }
        /// <summary>
        /// Every tuning value comes from param. ED and SA are taken as given, so their sum is not
        /// forced to 1 here.
        /// </summary>
        public AINet(DataTable reference, AINetParameters param)
        {
            //initial data (Imput AGs)
            __reference = reference;
            __DivisionPercentage = param.DivisionPercentage;
            //all parameters of AIS
            generation = param.Generation;
            NumberOfAB = param.NumberofAB;
            NumbersofCloneAB = param.NumberofCloneAB;
            selectionRatio = param.selectionRatio;
            mutationRate = param.mutationRatio;
            EDratio = param.EDratio;
            SAMratio = param.SAMratio;
            fixMutationRate = param.FixMutationRate;
            // Runs after the parameters are copied, and before the budget, which depends on the
            // class count.
            EnumerateInputsByClasses(reference);
            ABeachGeneration = (classNumbers.Count * 5 < reference.Rows.Count / 2) ? classNumbers.Count * 5 : reference.Rows.Count / 2;
            AccuracyOfEachGeneration = new List<Accuracy>(generation);
            FinalABs = new List<ImmuneUnit>(ABeachGeneration);
        }
        #endregion

        public int Generation
        {
            get { return generation; }
            set { generation = value; }
        }
        public double MutationRate
        {
            get { return mutationRate; }
            set { mutationRate = value; }
        }
        public bool MutationRateFixed
        {
            get { return fixMutationRate; }
            set { fixMutationRate = value; }
        }
        /// <summary>
        /// Returns the live list, whose contents change whenever a process finds a better
        /// generation.
        /// </summary>
        public IList<ImmuneUnit> BestAntibodies
        {
            get { return bestABs; }
        }
        public int NumbersofCloneAntibodies
        {
            get { return NumbersofCloneAB; }
            set { NumbersofCloneAB = value; }
        }
        public double RatioOfSelection
        {
            get { return selectionRatio; }
            set { selectionRatio = value; }
        }
        public double RatioOfED
        {
            get { return this.EDratio; }
            // Setting ED also sets SA to its complement: 0.7 gives SA 0.3.
            set{
                this.EDratio = value;
                this.SAMratio = 1 - this.EDratio; }
        }
        public double RatioOfSA
        {
            get { return SAMratio; }
            // Mirror of RatioOfED: setting SA to 0.25 makes ED 0.75.
            set{
                SAMratio = value;
                EDratio = 1-SAMratio;
            }
        }
        public int AntibodiesOfEachGeneration
        {
            get { return ABeachGeneration; }
        }
        public IList<int> TrainingClassList
        {
            get { return classNumbers; }
        }
        public IList<int> TrainingClassSamplesList
        {
            get { return classSamples; }
        }
        /// <summary>
        /// Both processes assign a new list when they start, so a reference fetched before a run
        /// keeps the old list.
        /// </summary>
        public IList<Accuracy> TrainingAccuracies
        {
            get { return AccuracyOfEachGeneration; }
        }
        public Accuracy FinalAccuracy
        {
            get { return __bestAccuracy; }
        }
        public AINetModel AINmodel
        {
            get { return __AINmodel; }
        }
        /// <summary>
        /// Reads as the zero-based index during a run, and as generation - 1 after a full run.
        /// </summary>
        public int CurrentGeneration
        {
            get { return __currentGeneration; }
        }

        // split data to input AGs and test AGs according to the DivisionPercentage
        public void Split()
        {
            // Example: 10 rows at 0.7 gives 7 for calibration, and 3 distinct row indices drawn
            // from 0..9 go to validation.
            int numberofcalib = (int)(__reference.Rows.Count * __DivisionPercentage);
            int numberofValid = __reference.Rows.Count - numberofcalib;
            int[] validRows = getRandomNum(numberofValid, 0, __reference.Rows.Count);
            int NumberOfcolumns = __reference.Columns.Count;
            // Rows keep their table order within each list.
            for (int i = 0; i < __reference.Rows.Count; i++)
            {
                // The last column is the label; Convert.ToInt16 throws OverflowException for
                // values outside the Int16 range.
                int className = Convert.ToInt16(__reference.Rows[i][NumberOfcolumns - 1]);
                double[] attributes = new double[NumberOfcolumns - 1];//不包括种类这一列
                for (int j = 0; j < NumberOfcolumns - 1; j++)
                {
                    attributes[j] = Convert.ToDouble(__reference.Rows[i][j]);
                }
                ImmuneUnit ig = new Antigen(attributes, className);
                // Linear search in the index array, so the split costs rows × validation count
                // comparisons.
                if (inArray(i, validRows))
                    validAGs.Add(ig);
                else
                    calibAGs.Add(ig);
            }
        }
        /// <summary>
        /// Every row becomes one Antigen object added to both lists, so the network is validated on
        /// its own training data.
        /// </summary>
        public void NonSplit()
        {
            int numberofcalib = __reference.Rows.Count;
            int numberofValid = __reference.Rows.Count;
            int NumberOfcolumns = __reference.Columns.Count;
            for (int i = 0; i < __reference.Rows.Count; i++)
            {
                int className = Convert.ToInt16(__reference.Rows[i][NumberOfcolumns - 1]);
                double[] attributes = new double[NumberOfcolumns - 1];//不包括种类这一列
                for (int j = 0; j < NumberOfcolumns - 1; j++)
                {
                    attributes[j] = Convert.ToDouble(__reference.Rows[i][j]);
                }
                ImmuneUnit ig = new Antigen(attributes, className);
                validAGs.Add(ig);
                calibAGs.Add(ig);
            }
        }

        /// <summary>
        /// Plain linear membership test; an empty array returns false.
        /// </summary>
        private bool inArray(int index, int[] Array)
        {
            for (int i = 0; i < Array.Length; i++)
            {
                if (index == Array[i])
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Redraws whenever the candidate equals a stored value. The recursive call checks the new
        /// draw against the whole array, and the outer loop keeps comparing, so the value returned
        /// matches no stored slot. This only ends while the range still holds unused values.
        /// </summary>
        private int getNum(int[] arrNum, int temp, int minValue, int maxValue, Random ra)  //递归算法 
        {
            for (int i = 0; i <= arrNum.Length - 1; i++)
            {
                if (arrNum[i] == temp) //如果随机数已经存在 
                {
                    temp = ra.Next(minValue, maxValue);
                    temp = getNum(arrNum, temp, minValue, maxValue, ra);
                }

            }
            return temp;
        }
        /// <summary>
        /// Returns num distinct integers in [minValue, MaxValue), since Random.Next excludes the
        /// upper bound.
        /// </summary>
        private int[] getRandomNum(int num, int minValue, int MaxValue)   //num是要获取的随机数的个数，minValue最小值，MaxValue最大值 
        {
            int[] arrResultNum = new int[num];
            // Slots not drawn yet hold a value below the range, so they match no draw.
            for (int i = 0; i < num; i++) arrResultNum[i] = minValue - 1;
            // Seeded from the clock ticks, so two calls within the same tick draw the same
            // sequence.
            Random ra = new Random(unchecked((int)DateTime.Now.Ticks));
            int temp = 0;
            for (int i = 0; i < num; i++)
            {
                temp = ra.Next(minValue, MaxValue);
                // Slot i still holds the minValue - 1 marker while getNum scans it, so the new
                // draw is never compared against itself.
                arrResultNum[i] = getNum(arrResultNum, temp, minValue, MaxValue, ra);
            }
            return arrResultNum;
        }

        /// <summary>
        /// Needs calibAGs to be non-empty, so Split or NonSplit must have run. The attribute count
        /// comes from the first antigen.
        /// </summary>
        public void Initialize()
        {
            int attributeCount = calibAGs[0].NumberOfAttributes;
            // Cleared so the pool starts from exactly NumberOfAB fresh antibodies before the
            // previous survivors are added.
            AntiBodies.Clear();
            for (int i = 0; i < NumberOfAB; i++)
            {
                ImmuneUnit iu = new Antibody(attributeCount);
                iu.initialize();
                AntiBodies.Add(iu);
            }
        }

        /// <summary>
        /// 每一代都随机初始化AB记忆细胞群，（记忆细胞更新），然后进入下一代
        /// </summary>
        public void Process()
        {
            // Built once with the starting weights; Process never changes EDratio or SAMratio.
            AIoperations op = new AIoperations(EDratio,SAMratio);
            this.AccuracyOfEachGeneration = new List<Accuracy>();
            double bestkappa = 0;
            // Each generation starts from empty memory cells and rebuilds FinalABs from scratch.
            for (int iG = 0; iG < generation; iG++)
            {
                IList<ImmuneUnit> temp = new List<ImmuneUnit>();
                MemoryCells.Clear();
                int antigenIndex = 0;
                IList<ImmuneUnit> intermediary = new List<ImmuneUnit>();
                __currentGeneration = iG;
                foreach (var item in calibAGs)//每个AG分别ASIE
                {
                    //初始化孕育允许的记忆细胞 20130214
                    Initialize();
                    // The first antigen starts from fresh antibodies only. Each later one also
                    // gets the survivors of the antigen before it, chaining results through the
                    // calibration order.
                    if (antigenIndex != 0)
                    {
                        for (int i = 0; i < intermediary.Count; i++)
                        {
                            AntiBodies.Add(intermediary[i]);
                        }
                    }
                    // Picks the selectionRatio share of the pool that best matches this antigen;
                    // the clones of that share are mutated and then selected again.
                    IList<ImmuneUnit> Mselected = op.select(item, AntiBodies, selectionRatio);//Select
                    IList<ImmuneUnit> Mclone = op.Clone(item, Mselected, NumbersofCloneAB);//Clone
                    IList<ImmuneUnit> Mmutation = op.Mutate(item, Mclone, mutationRate);//Mutate
                    Mselected.Clear();
                    Mselected = op.select(item, Mmutation, selectionRatio);//Select
                    IList<ImmuneUnit> prunning = op.Prune(Mselected);//Prune
                    // If pruning removes everything, the unpruned selection is suppressed instead,
                    // so an antigen keeps survivors.
                    if (prunning.Count == 0)
                        temp = op.Suppress(Mselected);//Suppress
                    else
                        temp = op.Suppress(prunning);//Suppress
                    // temp is not cleared, because MemoryCells and intermediary receive its items
                    // below.
                    Mselected.Clear(); Mclone.Clear(); Mmutation.Clear(); prunning.Clear();
                    op.sort(ref temp);
                    intermediary.Clear();
                    for (int i = 0; i < temp.Count; i++)
                    {
                        //赋值类别
                        temp[i].ClassNumber = item.ClassNumber;
                        // Each survivor takes the label of the antigen that produced it and goes
                        // both into memory and into the carry-over pool for the next antigen.
                        MemoryCells.Add(temp[i]);
                        intermediary.Add(temp[i]);
                    }
                    antigenIndex++;
                }
                //Antibodies are evolving
                MemoryCells2Antibodies();//AB<-f(MemoryCell);

                //Evaluation is carried out now
                AccuracyOfEachGeneration.Add(Validate());
                // Adaptation begins at the second generation, which is the first one with a
                // previous accuracy to compare against.
                if (!fixMutationRate)
                {
                    if (iG >= 1)
                        mutationRate = changeMutationRate(mutationRate, AccuracyOfEachGeneration[iG - 1].OverallAccuracy, AccuracyOfEachGeneration[iG].OverallAccuracy);
                }
                // Generation 0 always becomes the baseline best, whatever its kappa.
                if (iG == 0)
                {
                    bestABs.Clear();
                    foreach (var item in FinalABs)
                    {
                        bestABs.Add(item);
                    }
                    bestkappa = AccuracyOfEachGeneration[0].Kappa;
                    __bestAccuracy = AccuracyOfEachGeneration[0];
                }
                else
                {
                    // Strictly greater, so on a tie the earliest generation stays best.
                    if (AccuracyOfEachGeneration[iG].Kappa > bestkappa)
                    {
                        bestkappa = AccuracyOfEachGeneration[iG].Kappa;

                        bestABs.Clear();
                        foreach (var item in FinalABs)
                        {
                            bestABs.Add(item);
                        }
                        __bestAccuracy = AccuracyOfEachGeneration[iG];
                    }
                }
            }
            // Built from bestABs with the current weights. With generation set to 0 the loop never
            // runs, and bestABs keeps whatever it held before.
            __AINmodel = new AINetModel(bestABs);
            __AINmodel.EuclideanDistanceRatio = this.EDratio;
            __AINmodel.SpectralAngleRatio = this.SAMratio;
            __AINmodel.numberofClasses = classNumbers.Count;
        }
        /// <summary>
        /// Returns the ED and SA weights that were last committed together with the best antibody
        /// set.
        /// </summary>
        public void OPTINCprocess(out double ratioED, out double ratioSA)
        {
            double bestkappa = 0;
            // added on 2013-10-17
            // the accuracy of training samples
            double bestOverAll = 0;
            this.AccuracyOfEachGeneration = new List<Accuracy>();
            for (int iG = 0; iG < generation; iG++)
            {
                __currentGeneration = iG;
                // Rebuilt every generation, because a better GA result can change EDratio and
                // SAMratio below.
                AIoperations op = new AIoperations(EDratio, SAMratio);
                IList<ImmuneUnit> temp = new List<ImmuneUnit>();
                MemoryCells.Clear();
                int antigenIndex = 0;
                IList<ImmuneUnit> intermediary = new List<ImmuneUnit>();

                #region Calibration AIS："aiscalib" combine with updating of memory element population
                foreach (var item in calibAGs)
                {
                    //初始化孕育允许的记忆细胞 20130214
                    Initialize();
                    if (antigenIndex != 0)
                    {
                        for (int i = 0; i < intermediary.Count; i++)
                        {
                            AntiBodies.Add(intermediary[i]);
                        }
                    }
                    IList<ImmuneUnit> Mselected = op.select(item, AntiBodies, selectionRatio);//Select
                    IList<ImmuneUnit> Mclone = op.Clone(item, Mselected, NumbersofCloneAB);//Clone
                    IList<ImmuneUnit> Mmutation = op.Mutate(item, Mclone, mutationRate);//Mutate
                    Mselected.Clear();
                    Mselected = op.select(item, Mmutation, selectionRatio);//Select
                    IList<ImmuneUnit> prunning = op.Prune(Mselected);//Prune
                    if (prunning.Count == 0)
                        temp = op.Suppress(Mselected);//Suppress
                    else
                        temp = op.Suppress(prunning);//Suppress
                    Mselected.Clear(); Mclone.Clear(); Mmutation.Clear(); prunning.Clear();
                    op.sort(ref temp);
                    intermediary.Clear();
                    for (int i = 0; i < temp.Count; i++)
                    {
                        //赋值类别
                        temp[i].ClassNumber = item.ClassNumber;
                        MemoryCells.Add(temp[i]);
                        intermediary.Add(temp[i]);
                    }
                    antigenIndex++;
                }
                #endregion

                #region Supplement the memory element population with the best antibody
                // The previous best antibodies compete again in the next reduction. In generation
                // 0 this is whatever bestABs held before, which is empty on the first run.
                for (int i = 0; i < bestABs.Count; i++)
                {
                    MemoryCells.Add(bestABs[i]);
                }
                #endregion

                #region Antibody population calibrated by memory element population and evaluation
                // The weights passed in are the ones committed so far, so a better GA result
                // changes this reduction from the next generation on.
                MemoryCells2AntibodiesV4(EDratio, SAMratio);
                this.AccuracyOfEachGeneration.Add(Validate());
                if (!fixMutationRate)
                {
                    if (iG >= 1)
                        this.mutationRate = changeMutationRate(this.mutationRate, this.AccuracyOfEachGeneration[iG - 1].OverallAccuracy, this.AccuracyOfEachGeneration[iG].OverallAccuracy);
                }
                #endregion

                #region Generation 0 set as the foundation for the following comparison
                if (iG == 0)
                {
                    bestkappa = this.AccuracyOfEachGeneration[iG].Kappa;
                    // Generation 0's OverallAccuracy, times 0.01, becomes the bar that later
                    // accuracyOpt values from the GA must beat.
                    bestOverAll = this.AccuracyOfEachGeneration[iG].OverallAccuracy * 0.01;

                    bestABs.Clear();
                    foreach (var item in FinalABs)//reset the best antibody
                    {
                        bestABs.Add(item);
                    }
                    this.__bestAccuracy = AccuracyOfEachGeneration[0];
                }
                #endregion
                #region according to the optIngRatio method get the best accuracy
                else
                {
                    double tptED = 0;
                    double tptSA = 0;
                    double accuracyOpt = 0;
                    // The GA searches for weights that classify validAGs well with this
                    // generation's FinalABs; Evolution returns the best chromosome and its
                    // accuracy.
                    GAprocess ga = new GAprocess(FinalABs, validAGs);
                    Chromosome eva = ga.Evolution(out accuracyOpt);
                    // The first three genes are read as a weighted sum scaled by 1/100: genes 5,
                    // 3, 2 give (50 + 3 + 0.2) / 100 = 0.532 for ED and 0.468 for SA.
                    double tptedtemp = (eva.Genes[0] * 10 + eva.Genes[1] * 1 + eva.Genes[2] * 0.1) / 100.0;
                    tptED = tptedtemp;
                    tptSA = (1 - tptedtemp);
                    Debug.WriteLine("tempAccuracy:" + accuracyOpt);
                    // Only a strict gain commits the new weights and the antibodies.
                    // __bestAccuracy is this generation's Validate result, which was computed with
                    // the earlier weights.
                    if (accuracyOpt > bestOverAll)
                    {
                        bestOverAll = accuracyOpt;

                        bestABs.Clear();
                        foreach (var item in FinalABs)
                        {
                            bestABs.Add(item);
                        }
                        this.__bestAccuracy = AccuracyOfEachGeneration[iG];
                        this.EDratio = tptED;
                        this.SAMratio = tptSA;
                        Debug.WriteLine("EDratio:" + EDratio);
                        Debug.WriteLine("SAratio:" + SAMratio);
                    }
                }
                #endregion
            }
            ratioED = this.EDratio;
            ratioSA = this.SAMratio;
            __AINmodel = new AINetModel(bestABs);
            __AINmodel.EuclideanDistanceRatio = this.EDratio;
            __AINmodel.SpectralAngleRatio = this.SAMratio;
            __AINmodel.numberofClasses = classNumbers.Count;
        }

        /// <summary>
        /// Relative change of accuracy: going from 80 to 82 gives dR 0.025, so the rate rises 5%
        /// (0.8 to 0.84); going from 80 to 78 gives -0.025, so it drops to 70% (0.56). Changes
        /// under 1% leave it alone. With accuracyP 0 and accuracyN above 0, dR is +Infinity and the
        /// rate rises; with both at 0, dR is NaN and nothing changes.
        /// </summary>
        private double changeMutationRate(double mutateRate, double accuracyP, double accuracyN)
        {
            //add on 2013-01-06 to change the rate of mutation.
            double dR = 0;
            dR = (accuracyN - accuracyP) / Math.Abs(accuracyP);
            if (dR >= 0.01)
            {
                // Scales the field itself, not the mutateRate argument; the caller stores the
                // returned field value again.
                mutationRate *= 1.05;
            }
            else if (dR <= -0.01)
            {
                mutationRate *= 0.7;
            }
            return mutationRate;
        }

        /// <summary>
        /// Keeps a share of each class's memory cells proportional to that class's row count.
        /// Example: a budget of 15 and a class with 40 of 100 rows gives 1 + floor(15 × 0.4) = 7.
        /// The extra 1 keeps at least one cell per class.
        /// </summary>
        private void MemoryCells2Antibodies()
        {
            IList<ImmuneUnit> IUTemp = new List<ImmuneUnit>();
            // Shares are taken over the reference rows, which NonSplit puts into both lists.
            int tempSamples = __reference.Rows.Count;
            int[] tempnumbers = new int[classNumbers.Count];
            AIoperations op = new AIoperations();
            double p = 0;
            FinalABs.Clear();
            // store the best antibdoies from all AIS procedure;
            for (int i = 0; i < classNumbers.Count; i++)//class
            {
                // The cells are taken in MemoryCells order, and the loop below takes the first
                // tempnumbers[i] of them. That list must hold that many cells of the class, or
                // indexing past its end throws.
                IUTemp = GetABbasedonClassNumber(MemoryCells, classNumbers[i]);
                p = classSamples[i] * 1.0 / tempSamples;
                tempnumbers[i] = 1 + (int)(ABeachGeneration * p);
                // suppress the memory element population
                op.Suppress(IUTemp);
                for (int j = 0; j < tempnumbers[i]; j++)
                {
                    FinalABs.Add(IUTemp[j]);//Store
                }
            }
        }
        /// <summary>
        /// For each class, picks the one memory cell that, added to all other-class cells, best
        /// separates that class from the rest on validation. It then adds up to floor(budget ×
        /// class share) further cells of the class.
        /// </summary>
        private void MemoryCells2AntibodiesV2(double EDratio, double SAratio)
        {
            IList<ImmuneUnit> IUListBelongToi = new List<ImmuneUnit>();
            IList<ImmuneUnit> IUList_i = new List<ImmuneUnit>();
            int tempSamples = 0;
            // Equal counts are treated as the NonSplit case, where both lists hold every row;
            // otherwise the two sizes are added.
            if (calibAGs.Count == validAGs.Count)
                tempSamples = calibAGs.Count;
            else
                tempSamples = calibAGs.Count + validAGs.Count;
            int[] tempnumbers = new int[classNumbers.Count];
            AIoperations op = new AIoperations();
            double p = 0;
            FinalABs.Clear();

            op.Suppress(MemoryCells);

            for (int i = 0; i < classNumbers.Count; i++)//class
            {
                IUListBelongToi.Clear();
                IUListBelongToi = GetABbasedonClassNumber(MemoryCells, classNumbers[i]);
                IUList_i.Clear();
                IUList_i = GetABnotClassNumber(MemoryCells, classNumbers[i]);
                // A copy of the first class cell is the fallback winner when no candidate scores
                // above 0.
                ImmuneUnit antibodytemp = new Antibody(IUListBelongToi[0].Attributes); 
                antibodytemp.ClassNumber = IUListBelongToi[0].ClassNumber;
                int countRight = 0;
                int countALL = validAGs.Count;
                double accuracycurrent = 0;
                foreach (var ab in IUListBelongToi)
                {
                    countRight = 0;
                    // Each candidate is tried alone against every other-class cell, then removed
                    // again before the next trial.
                    IUList_i.Add(ab);

                    foreach (var ag in validAGs)
                    {
                        int ClassNumBer = SingleAGClassify(ag, IUList_i, EDratio, SAratio);
                        // One-vs-rest score: a hit when both predicted and true class equal this
                        // class, or when neither does.
                        if (ClassNumBer == classNumbers[i] && ag.ClassNumber == classNumbers[i])
                            countRight++;
                        else if (ClassNumBer != classNumbers[i] && ag.ClassNumber != classNumbers[i])
                            countRight++;

                    }
                    // Strictly greater, so the earliest candidate wins ties. If validAGs is empty,
                    // 0/0 is NaN, the test is false, and the fallback stays.
                    if (Convert.ToDouble(countRight) / countALL > accuracycurrent)
                    {
                        accuracycurrent = Convert.ToDouble(countRight) / countALL;
                        // The winner is stored as a new Antibody built from the candidate's
                        // attributes.
                        antibodytemp = new Antibody(ab.Attributes);
                        antibodytemp.ClassNumber = ab.ClassNumber;
                    }
                    IUList_i.Remove(ab);
                }
                FinalABs.Add(antibodytemp);
                p = classSamples[i] * 1.0 / tempSamples;
                // Unlike MemoryCells2Antibodies there is no +1, so a small class can get no extra
                // cells beyond the winner.
                tempnumbers[i] = (int)(ABeachGeneration * p);

                int countnumbers = 0;
                foreach (var ab in IUListBelongToi)
                {
                    if (countnumbers >= tempnumbers[i])
                        break;
                    else
                    {
                        // Skips a candidate only when it compares equal to the stored winner under
                        // !=.
                        if (ab != antibodytemp)
                        {
                            FinalABs.Add(ab);
                            countnumbers++;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same selection as V2, except the rivals are the other-class antibodies of the previous
        /// FinalABs, when there are any, instead of all other-class memory cells.
        /// </summary>
        private void MemoryCells2AntibodiesV3(double EDratio, double SAratio)
        {
            IList<ImmuneUnit> IUListBelongToi = new List<ImmuneUnit>();
            IList<ImmuneUnit> IUList_i = new List<ImmuneUnit>();
            int tempSamples = 0;
            if (calibAGs.Count == validAGs.Count)
                tempSamples = calibAGs.Count;
            else
                tempSamples = calibAGs.Count + validAGs.Count;
            int[] tempnumbers = new int[classNumbers.Count];
            AIoperations op = new AIoperations();
            double p = 0;

            IList<ImmuneUnit> FinalABstemp = new List<ImmuneUnit>();
            // Snapshot taken before FinalABs is cleared, so the previous generation's set can
            // serve as rivals.
            foreach (var ab in FinalABs)
            {
                FinalABstemp.Add(ab);
            }
            FinalABs.Clear();

            op.Suppress(MemoryCells);

            for (int i = 0; i < classNumbers.Count; i++)//class
            {
                IUListBelongToi.Clear();
                IUListBelongToi = GetABbasedonClassNumber(MemoryCells, classNumbers[i]);
                // An empty snapshot means no earlier generation, so the other-class memory cells
                // serve as rivals instead.
                if (FinalABstemp.Count == 0)
                {
                    IUList_i.Clear();
                    IUList_i = GetABnotClassNumber(MemoryCells, classNumbers[i]);
                }
                else
                {
                    IUList_i.Clear();
                    IUList_i = GetABnotClassNumber(FinalABstemp, classNumbers[i]);
                }


                // Needs at least one memory cell of this class, or indexing [0] throws.
                ImmuneUnit antibodytemp = new Antibody(IUListBelongToi[0].Attributes);
                antibodytemp.ClassNumber = IUListBelongToi[0].ClassNumber;
                int countRight = 0;
                int countALL = validAGs.Count;
                double accuracycurrent = 0;
                foreach (var ab in IUListBelongToi)
                {
                    countRight = 0;
                    IUList_i.Add(ab);

                    foreach (var ag in validAGs)
                    {
                        int ClassNumBer = SingleAGClassify(ag, IUList_i, EDratio, SAratio);
                        if (ClassNumBer == classNumbers[i] && ag.ClassNumber == classNumbers[i])
                            countRight++;
                        else if (ClassNumBer != classNumbers[i] && ag.ClassNumber != classNumbers[i])
                            countRight++;

                    }
                    if (Convert.ToDouble(countRight) / countALL > accuracycurrent)
                    {
                        accuracycurrent = Convert.ToDouble(countRight) / countALL;
                        antibodytemp = new Antibody(ab.Attributes);
                        antibodytemp.ClassNumber = ab.ClassNumber;
                    }
                    IUList_i.Remove(ab);
                }
                FinalABs.Add(antibodytemp);
                p = classSamples[i] * 1.0 / tempSamples;
                tempnumbers[i] = (int)(ABeachGeneration * p);

                int countnumbers = 0;
                foreach (var ab in IUListBelongToi)
                {
                    if (countnumbers >= tempnumbers[i])
                        break;
                    else
                    {
                        if (ab != antibodytemp)
                        {
                            FinalABs.Add(ab);
                            countnumbers++;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same as V3, but a candidate is scored only by how many of its own class's validation
        /// antigens it classifies correctly, which is per-class recall. OPTINCprocess uses this
        /// variant.
        /// </summary>
        private void MemoryCells2AntibodiesV4(double EDratio, double SAratio)
        {
            IList<ImmuneUnit> IUListBelongToi = new List<ImmuneUnit>();
            IList<ImmuneUnit> IUList_i = new List<ImmuneUnit>();
            int tempSamples = 0;
            if (calibAGs.Count == validAGs.Count)
                tempSamples = calibAGs.Count;
            else
                tempSamples = calibAGs.Count + validAGs.Count;
            int[] tempnumbers = new int[classNumbers.Count];
            AIoperations op = new AIoperations();
            double p = 0;

            IList<ImmuneUnit> FinalABstemp = new List<ImmuneUnit>();
            foreach (var ab in FinalABs)
            {
                FinalABstemp.Add(ab);
            }
            FinalABs.Clear();

            op.Suppress(MemoryCells);

            for (int i = 0; i < classNumbers.Count; i++)//class
            {
                IUListBelongToi.Clear();
                IUListBelongToi = GetABbasedonClassNumber(MemoryCells, classNumbers[i]);
                if (FinalABstemp.Count == 0)
                {
                    IUList_i.Clear();
                    IUList_i = GetABnotClassNumber(MemoryCells, classNumbers[i]);
                }
                else
                {
                    IUList_i.Clear();
                    IUList_i = GetABnotClassNumber(FinalABstemp, classNumbers[i]);
                }


                ImmuneUnit antibodytemp = new Antibody(IUListBelongToi[0].Attributes);
                antibodytemp.ClassNumber = IUListBelongToi[0].ClassNumber;
                int countRight = 0;
                double accuracycurrent = 0;
                // validAGs holds Antigen objects made by Split or NonSplit, so the cast below
                // succeeds for each one.
                IList<ImmuneUnit> validAGstemp = GetABbasedonClassNumber(validAGs, classNumbers[i]);
                IList<Antigen> classValidAGs = new List<Antigen>();
                foreach (var item in validAGstemp)
                {
                    classValidAGs.Add(item as Antigen);
                }
                int countAll = classValidAGs.Count;
                foreach (var ab in IUListBelongToi)
                {
                    countRight = 0;
                    IUList_i.Add(ab);
                    foreach (var ag in classValidAGs)
                    {
                        int ClassNumBer = SingleAGClassify(ag, IUList_i, EDratio, SAratio);
                        // Every antigen here already has this class, so only the predicted class
                        // decides a hit.
                        if (ClassNumBer == classNumbers[i] && ag.ClassNumber == classNumbers[i])
                            countRight++;
                    }
                    // If the class has no validation antigens, countAll is 0, the ratio is NaN,
                    // and the first cell's copy is kept.
                    if (Convert.ToDouble(countRight) / countAll > accuracycurrent)
                    {
                        accuracycurrent = Convert.ToDouble(countRight) / countAll;
                        antibodytemp = new Antibody(ab.Attributes);
                        antibodytemp.ClassNumber = ab.ClassNumber;
                    }
                    IUList_i.Remove(ab);
                }
                FinalABs.Add(antibodytemp);
                p = classSamples[i] * 1.0 / tempSamples;
                // Example: a budget of 15, 30 class samples and 100 rows give floor(4.5) = 4 extra
                // cells of the class after the winner.
                tempnumbers[i] = (int)(ABeachGeneration * p);

                int countnumbers = 0;
                foreach (var ab in IUListBelongToi)
                {
                    if (countnumbers >= tempnumbers[i])
                        break;
                    else
                    {
                        if (ab != antibodytemp)
                        {
                            FinalABs.Add(ab);
                            countnumbers++;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same recall-based choice as V4, but FinalABs ends up with just one antibody per class,
        /// the winner.
        /// </summary>
        private void MemoryCells2AntibodiesV5(double EDratio, double SAratio)
        {
            IList<ImmuneUnit> IUListBelongToi = new List<ImmuneUnit>();
            IList<ImmuneUnit> IUList_i = new List<ImmuneUnit>();
            int tempSamples = 0;
            if (calibAGs.Count == validAGs.Count)
                tempSamples = calibAGs.Count;
            else
                tempSamples = calibAGs.Count + validAGs.Count;
            int[] tempnumbers = new int[classNumbers.Count];
            AIoperations op = new AIoperations();
            IList<ImmuneUnit> FinalABstemp = new List<ImmuneUnit>();
            foreach (var ab in FinalABs)
            {
                FinalABstemp.Add(ab);
            }
            FinalABs.Clear();

            op.Suppress(MemoryCells);

            for (int i = 0; i < classNumbers.Count; i++)//class
            {
                IUListBelongToi.Clear();
                IUListBelongToi = GetABbasedonClassNumber(MemoryCells, classNumbers[i]);
                if (FinalABstemp.Count == 0)
                {
                    IUList_i.Clear();
                    IUList_i = GetABnotClassNumber(MemoryCells, classNumbers[i]);
                }
                else
                {
                    IUList_i.Clear();
                    IUList_i = GetABnotClassNumber(FinalABstemp, classNumbers[i]);
                }


                ImmuneUnit antibodytemp = new Antibody(IUListBelongToi[0].Attributes);
                antibodytemp.ClassNumber = IUListBelongToi[0].ClassNumber;
                int countRight = 0;
                double accuracycurrent = 0;
                IList<ImmuneUnit> validAGstemp = GetABbasedonClassNumber(validAGs, classNumbers[i]);
                IList<Antigen> classValidAGs = new List<Antigen>();
                foreach (var item in validAGstemp)
                {
                    classValidAGs.Add(item as Antigen);
                }
                int countAll = classValidAGs.Count;
                // Each candidate is tested with the rival set plus itself and then removed, so
                // every trial uses the same rivals.
                foreach (var ab in IUListBelongToi)
                {
                    countRight = 0;
                    IUList_i.Add(ab);
                    foreach (var ag in classValidAGs)
                    {
                        int ClassNumBer = SingleAGClassify(ag, IUList_i, EDratio, SAratio);
                        if (ClassNumBer == classNumbers[i] && ag.ClassNumber == classNumbers[i])
                            countRight++;
                    }
                    if (Convert.ToDouble(countRight) / countAll > accuracycurrent)
                    {
                        accuracycurrent = Convert.ToDouble(countRight) / countAll;
                        antibodytemp = new Antibody(ab.Attributes);
                        antibodytemp.ClassNumber = ab.ClassNumber;
                    }
                    IUList_i.Remove(ab);
                }
                FinalABs.Add(antibodytemp);
            }
        }
        /// <summary>
        /// Returns a new list of the same objects in input order; an empty or label-free input
        /// gives an empty list.
        /// </summary>
        private IList<ImmuneUnit> GetABbasedonClassNumber(IList<ImmuneUnit> inputIUs, int classNumber)
        {
            IList<ImmuneUnit> temp = new List<ImmuneUnit>();
            foreach (var item in inputIUs)
            {
                if (item.ClassNumber == classNumber)
                    temp.Add(item);
            }
            return temp;
        }
        /// <summary>
        /// Complement of GetABbasedonClassNumber, with the same order and the same object
        /// references.
        /// </summary>
        private IList<ImmuneUnit> GetABnotClassNumber(IList<ImmuneUnit> inputIUs, int classNumber)
        {
            IList<ImmuneUnit> temp = new List<ImmuneUnit>();
            foreach (var item in inputIUs)
            {
                if (item.ClassNumber != classNumber)
                    temp.Add(item);
            }
            return temp;
        }
        /// <summary>
        /// get the enumeration and the number of sample numbers of each class
        /// </summary>
        /// <param name="inputs"></param>
        private void EnumerateInputsByClasses(DataTable inputs)
        {
            // The class label is read from the last column of every row, as in Split.
            IList<int> listTempClassNumbers = new List<int>();
            int classIndex = inputs.Columns.Count - 1;

            foreach (DataRow r in inputs.Rows)
            {
                listTempClassNumbers.Add(Convert.ToInt16(r[classIndex]));
            }
            AIoperations op = new AIoperations();
            classNumbers = op.getUniqueValuesFromVector(listTempClassNumbers);
            // classSamples is appended to, not reset, so it stays parallel to classNumbers only
            // because each constructor calls this once.
            foreach (var item in classNumbers)
            {
                classSamples.Add(0);
            }
            // Example: labels 1, 2, 1, 3 with unique list [1, 2, 3] give counts [2, 1, 1].
            foreach (var item in listTempClassNumbers)
            {
                for (int i = 0; i < classNumbers.Count; i++)
                {
                    if (item == classNumbers[i])
                        classSamples[i]++;
                }
            }
        }
        protected Accuracy Validate()
        {
            //the class category of samples
            int NumberOfClass = classNumbers.Count;
            // The matrix is indexed [predicted, actual] by position in classNumbers; an antigen of
            // classNumbers[0] predicted as classNumbers[2] adds 1 to [2, 0].
            int[,] tempMatrix = new int[classNumbers.Count, classNumbers.Count];
            foreach (ImmuneUnit ig in validAGs)
            {
                // Uses the instance weights and FinalABs, which must be non-empty.
                int cnum = SingleAGClassify(ig, FinalABs);
                for (int i = 0; i < NumberOfClass; i++)
                {
                    for (int j = 0; j < NumberOfClass; j++)
                    {
                        if (ig.ClassNumber == classNumbers[i] && cnum == classNumbers[j])
                            tempMatrix[j, i]++;
                    }
                }
            }
            return new Accuracy(tempMatrix);
        }
        /// <summary>
        /// classify a individual
        /// </summary>
        /// <param name="unknownAG">the classed individual</param>
        /// <param name="antibodies">the class which has been classified</param>
        /// <returns>the class number</returns>
        public int SingleAGClassify(ImmuneUnit unknownAG, IList<ImmuneUnit> antibodies)
        {
            // Walks every antibody in order, scoring it with the weighted sum of the two
            // operators.
            double[] dis = new double[antibodies.Count];
            int abIndex = 0;
            int classNumber = antibodies[0].ClassNumber;
            // The initial bar is the square root of the attribute count (2.0 for 4 attributes);
            // only an antibody scoring below it can win. If none does, the first antibody's class
            // is returned, and an empty list throws.
            double dMax = Math.Sqrt(antibodies[0].NumberOfAttributes);
            foreach (var item in antibodies)
            {
                dis[abIndex] = (item - unknownAG) * EDratio + (item ^ unknownAG) * SAMratio;
                // Strictly less than the bar, so on equal scores the earlier antibody keeps the
                // win.
                if (dMax > dis[abIndex])
                {
                    classNumber = antibodies[abIndex].ClassNumber;
                    dMax = dis[abIndex];
                }
                abIndex++;
            }
            return classNumber;
        }

        /// <summary>
        /// Identical to the overload above, but takes the weights as arguments, so the selection
        /// variants can test weights other than the instance fields.
        /// </summary>
        public int SingleAGClassify(ImmuneUnit unknownAG, IList<ImmuneUnit> antibodies, double ratioED, double ratioSAM)
        {
            double[] dis = new double[antibodies.Count];
            int abIndex = 0;
            int classNumber = antibodies[0].ClassNumber;
            // Same square-root bar and the same first-antibody fallback as the instance-weight
            // overload.
            double dMax = Math.Sqrt(antibodies[0].NumberOfAttributes);
            foreach (var item in antibodies)
            {
                dis[abIndex] = (item - unknownAG) * ratioED + (item ^ unknownAG) * ratioSAM;
                if (dMax > dis[abIndex])
                {
                    classNumber = antibodies[abIndex].ClassNumber;
                    dMax = dis[abIndex];
                }
                abIndex++;
            }

            return classNumber;
        }
    }
}
