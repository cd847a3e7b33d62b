/*
 * Clusters the pixels of a GDAL raster and writes a one-band byte label image. ISODATAClassify
 * calls TrainCluster, which reads the whole raster shrunk so its longer side is at most 500
 * pixels, normalizes it and hands it to ISODATATrain. ISODATATrain starts from twice the requested
 * number of centres and merges the closest pair each pass until no more than Classes remain. The
 * centres then label the full-resolution raster tile by tile. Training and labelling score a pixel
 * against a centre the same way: the three ClusterCenter operator results, weighted by the three
 * ratio fields and summed. Those ratios stay at zero unless a constructor or setter gives them a
 * value.
 */
using System;
using System.Collections.Generic;

using OSGeo.GDAL;

using PRINORIA.DataIO;
using PRINORIA.PluginEngine;

namespace PRINORIA.UnsupervisedClassifier
{
    public class ISODATA
    {
        private Dataset __GeoDataset;
        /// <summary>
        /// Target number of clusters: training begins with twice this many centres and merges down
        /// to it.
        /// </summary>
        private int __Classes;
        private string __Outputfilepath;
        /// <summary>
        /// Holds the centres returned by the last TrainCluster call.
        /// </summary>
        private IList<ClusterCenter> __ClusterCenters;

        /// <summary>
        /// Weights on the three operator results that are summed into each pixel-to-centre score in
        /// ISODATATrain and classify.
        /// </summary>
        private double __EDratio;
        private double __SAratio;
        private double __RSratio;

        public ISODATA()
        {
            this.__Classes = 5;
        }

        public ISODATA(int kClass)
        {
            this.__Classes = kClass;
        }

        public ISODATA(Dataset inputDataset, int kClass)
        {
            this.__GeoDataset = inputDataset;
            this.__Classes = kClass;
        }

        /// <summary>
        /// Stores the two ratios as given, without the range check the setters apply, and leaves
        /// RSquareRatio at zero.
        /// </summary>
        public ISODATA(Dataset inputDataset, int kClass, double EDratio, double SAratio)
        {
            this.__GeoDataset = inputDataset;
            this.__Classes = kClass;
            this.__EDratio = EDratio;
            this.__SAratio = SAratio;
        }

        public int Classes
        {
            get { return this.__Classes; }
            set { this.__Classes = value; }
        }

        public Dataset GeoDataset
        {
            get { return this.__GeoDataset; }
            set { this.__GeoDataset = value; }
        }

        public string OutputPath
        {
            get { return this.__Outputfilepath; }
            set {  this.__Outputfilepath = value;}
        }

        public double EuclideanDistanceRatio
        {
            get { return this.__EDratio;}
            set
            {
                // Any value outside 0 to 1, negatives included, is logged and stored as 1.0; for
                // example, both 1.5 and -0.2 end up as 1.0.
                if (value <= 1.0 && value >= 0.0)
                    this.__EDratio = value;
                else
                {
                    AppLog.log.Error("The ratio for euclidean distance can't exceed 1.0.");
                    this.__EDratio = 1.0;
                }
            }
        }

        public double SpectralAngleRatio
        {
            get { return this.__SAratio; }
            set
            {
                // Same clamp as EuclideanDistanceRatio: an out-of-range value becomes 1.0.
                if (value <= 1.0 && value >= 0.0)
                    this.__SAratio = value;
                else
                {
                    AppLog.log.Error("The ratio for spectral angle can't exceed 1.0.");
                    this.__SAratio = 1.0;
                }
            }
        }

        public double RSquareRatio
        {
            get { return this.__RSratio; }
            set
            {
                // Same clamp as the other ratios: an out-of-range value becomes 1.0.
                if (value <= 1.0 && value >= 0.0)
                    this.__RSratio = value;
                else
                {
                    AppLog.log.Error("The ratio for R square can't exceed 1.0.");
                    this.__RSratio = 1.0;
                }
            }
        }

        /// <summary>
        /// Reads the dataset at reduced size and normalizes it per band with the ranges from
        /// GetRanges. It then trains on that sample and keeps the result in __ClusterCenters.
        /// </summary>
        public IList<ClusterCenter> TrainCluster()
        {
            GeodatasetIO geodatasetIO = new GeodatasetIO(this.__GeoDataset);

            int rows = geodatasetIO.ImageHeight;
            int cols = geodatasetIO.ImageWidth;
 
            int thresRos = 500;
            int thresCols = 500;

            double scale = 1;
            // Scales so the longer side becomes 500 and the aspect ratio is kept. For example,
            // 1000 rows by 2000 columns gives scale 0.25 and a 250 by 500 sample. Images within
            // 500 by 500 are read at scale 1.
            if (rows > thresRos || cols > thresCols)
            {
                if (rows <= cols)
                    scale = thresCols * 1.0 / cols;
                else
                    scale = thresRos * 1.0 / rows;
            }

            int newRows = Convert.ToInt32(Math.Round(rows * scale));
            int newCols = Convert.ToInt32(Math.Round(cols * scale));

            // Bands run along the first dimension and pixels along the second. Whichever branch
            // runs replaces this array.
            double[,] normalImg = new double[geodatasetIO.BandCount, newCols * newRows];

            Band band = this.__GeoDataset.GetRasterBand(1);
            double[,] ranges = geodatasetIO.GetRanges();

            // Only the first band's type is checked, so that type decides how every band is read.
            // Complex types share the branch of their real counterpart, and any other type throws.
            switch (band.DataType)
            {
                case DataType.GDT_Byte:
                    {
                        byte[,] originalByteImg = new byte[geodatasetIO.BandCount, newCols * newRows];
                        // The callee must assign an out argument, so the array allocated above is
                        // replaced by the one it returns.
                        geodatasetIO.GetAllBandsDatabyScale(scale, scale, out originalByteImg);

                        // Byte data goes straight to normalization, while the float and integer
                        // branches first pass through GetValidData.
                        normalImg = geodatasetIO.NormalizeImageData<byte>(ranges, originalByteImg);
                        break;
                    }
                case DataType.GDT_Float32:
                case DataType.GDT_Float64:
                case DataType.GDT_CFloat32:
                case DataType.GDT_CFloat64:
                    {
                        double[,] originalImg = new double[geodatasetIO.BandCount, newCols * newRows];
                        geodatasetIO.GetAllBandsDatabyScale(scale, scale, out originalImg);

                        double[,] validImg = geodatasetIO.GetValidData<double>(originalImg);
                        normalImg = geodatasetIO.NormalizeImageData<double>(ranges, validImg);
                        break;
                    }
                case DataType.GDT_Int16:
                case DataType.GDT_UInt16:
                case DataType.GDT_Int32:
                case DataType.GDT_UInt32:
                case DataType.GDT_CInt16:
                case DataType.GDT_CInt32:
                    {
                        int[,] originalImg = new int[geodatasetIO.BandCount, newCols * newRows];
                        geodatasetIO.GetAllBandsDatabyScale(scale, scale, out originalImg);

                        int[,] validImg = geodatasetIO.GetValidData<int>(originalImg);
                        normalImg = geodatasetIO.NormalizeImageData<int>(ranges, validImg);
                        break;
                    }

                default:
                    throw new Exception("Failed to import image data! Unrecognized data format!");
            }

            // Forces a collection once the read buffers are no longer referenced, before training
            // starts.
            GC.Collect();

            this.__ClusterCenters = ISODATATrain(normalImg);

            return this.__ClusterCenters;
        }

        /// <summary>
        /// Expects bands along the first dimension and pixels along the second. Each pass assigns
        /// every pixel to its closest centre, drops centres with no pixels, and moves each
        /// remaining centre to the mean of its pixels. While more than Classes centres remain, it
        /// then merges the closest pair. For Classes 5 with no empty clusters: 10 centres, five
        /// passes that each merge one pair, and a sixth pass that recomputes 5 centres and stops.
        /// </summary>
        public IList<ClusterCenter> ISODATATrain(double[,] normalImg)
        {
            int SON = 2 * this.__Classes;   //允许的聚类中心数的上限

            int bands = normalImg.GetUpperBound(0) + 1;
            int pixels = normalImg.GetUpperBound(1) + 1;

            // D holds one pixel's scores against every centre and N the pixel count per cluster.
            // CArray0 holds the current centres and CArray1 the per-cluster band sums of the pass.
            // N, CArray0 and CArray1 stay index-aligned, and SON tracks their length.
            List<double> D = new List<double>();
            List<long> N = new List<long>();
            List<ClusterCenter> CArray0 = new List<ClusterCenter>();
            List<ClusterCenter> CArray1 = new List<ClusterCenter>();

            #region Initialization
            CArray0.Clear();
            N.Clear();
            D.Clear();
            CArray1.Clear();

            double[] tmpCenter = new double[bands];
            for (int i = 0; i < bands; i++)
                tmpCenter[i] = 0;

            for (int i = 0; i < SON; i++)
            {
                N.Add(0);
                ClusterCenter cc = new ClusterCenter(bands);
                // CArray0 gets its starting centres from Initialize. CArray1 holds zero
                // placeholders that the first pass replaces.
                cc.Initialize();

                CArray0.Add(cc);

                CArray1.Add(new ClusterCenter(tmpCenter));
            }
            #endregion

            for (; ; )
            {
                #region Classification
                // Counts and sums start from zero in every pass, so they hold this pass's members
                // only and a cluster that loses all its pixels is found empty below.
                for (int i = 0; i < SON; i++)
                {
                    N[i] = 0;
                    CArray1[i] = new ClusterCenter(bands);
                }
                double dToMin = 0;
                for (int j = 0; j < pixels; j++)
                {
                    D.Clear();
                    int nMinWhichClass = 0;

                    double[] tmpPixelVal = new double[bands];
                    for (int i = 0; i < bands; i++)
                        tmpPixelVal[i] = normalImg[i, j];

                    ClusterCenter clsTmp = new ClusterCenter(tmpPixelVal);

                    for (int i = 0; i < SON;i++)
                    {
                        // The score is the weighted sum of the three ClusterCenter operator
                        // results between the pixel and the centre.
                        D.Add((clsTmp-CArray0[i])*this.__EDratio+ clsTmp * CArray0[i] * this.__SAratio + (CArray0[i] ^ clsTmp) * this.__RSratio);
                    }
                    // A centre must score below the band count to be chosen over the default index
                    // 0.
                    dToMin = Convert.ToDouble(bands);
                    for (int i = 0; i < SON; i++)
                    {
                        if (D[i] < dToMin)
                        {
                            dToMin = D[i];
                            nMinWhichClass = i;
                        }
                    }
                    // Removing and then inserting at the same index increments the count in place.
                    // The next lines do the same to add the pixel into its cluster's running sum.
                    long k = N[nMinWhichClass] + 1;
                    N.RemoveAt(nMinWhichClass);
                    N.Insert(nMinWhichClass, k);
                    ClusterCenter tmpCluster = clsTmp + CArray1[nMinWhichClass];
                    CArray1.RemoveAt(nMinWhichClass);
                    CArray1.Insert(nMinWhichClass, tmpCluster);
                }
                #endregion

                #region Reject Small Number clusters
                for (int j = 0; j < N.Count; j++)
                {
                    // A cluster that got no pixels is removed from all three lists. Decrementing j
                    // re-checks the element that shifted into this slot, and SON shrinks so later
                    // loops match the list lengths.
                    if (N[j] == 0)
                    {
                        N.RemoveAt(j);
                        CArray0.RemoveAt(j);
                        CArray1.RemoveAt(j);
                        j--;
                        SON--;
                    }
                }
                #endregion

                #region Modify Cluster Centeres
                // Each new centre is its band sum divided by its member count, for example a sum
                // of 12 over 40 pixels gives 0.3. N[j] is never zero here because empty clusters
                // were removed above.
                CArray0.Clear();
                for (int j = 0; j < SON; j++)
                {
                    double[] tmpCenter1 = new double[bands];
                    for (int i = 0; i < bands; i++)
                        tmpCenter1[i] = CArray1[j].CenterValue[i] / N[j];
                    CArray0.Add(new ClusterCenter(tmpCenter1));
                }
                #endregion

                #region Splitting and Merging
                // No cluster is ever split; one pair is merged per pass while SON exceeds Classes,
                // and the loop ends on the first pass where it does not.
                if (SON > __Classes)
                {
                    int mergeIdx1 = 0, mergeIdx2 = 0;
                    dToMin = double.MaxValue;

                    for (int i = 0; i < SON; i++)
                    {
                        for (int j = i + 1; j < SON; j++)
                        {
                            // Centres are compared with the subtraction operator alone, without
                            // the ratio weights used for pixel assignment.
                            double D_ij = CArray0[i] - CArray0[j];
                            // A pair qualifies while its distance is below the running minimum.
                            // That minimum starts above any distance and shrinks with every pair
                            // accepted, so the closest pair is merged.
                            if (D_ij < dToMin)
                            {
                                dToMin = D_ij;
                                mergeIdx1 = i;
                                mergeIdx2 = j;
                            }
                        }
                    }

                    // The merged entry is appended to all three lists before the pair is removed.
                    SON--;
                    N.Add(N[mergeIdx1] + N[mergeIdx2]);

                    double[] mergeCtrVal = new double[bands];
                    double[] mergeCtrVal2 = new double[bands];
                    for (int i = 0; i < bands; i++)
                    {
                        // mergeCtrVal is the count-weighted mean and mergeCtrVal2 the matching
                        // weighted sum. For example, 30 pixels at 0.2 and 10 at 0.6 give a sum of
                        // 12 and a mean of 0.3.
                        mergeCtrVal[i] = (N[mergeIdx1] * CArray0[mergeIdx1].CenterValue[i] + N[mergeIdx2] * CArray0[mergeIdx2].CenterValue[i]) / (N[mergeIdx1] + N[mergeIdx2]);
                        mergeCtrVal2[i] = N[mergeIdx1] * CArray0[mergeIdx1].CenterValue[i] + N[mergeIdx2] * CArray0[mergeIdx2].CenterValue[i];
                    }

                    //将新聚类中心添加到初始聚类中心数组里
                    CArray0.Add(new ClusterCenter(mergeCtrVal));

                    CArray1.Add(new ClusterCenter(mergeCtrVal2));

                    //删除被合并的两个聚类中心数组
                    CArray1.RemoveAt(mergeIdx2);
                    // mergeIdx2 is always the larger index, so removing it first keeps mergeIdx1
                    // pointing at the same cluster. CArray0 and N are trimmed in the same order.
                    CArray1.RemoveAt(mergeIdx1);
                    //删除被合并的两个聚类中心数组
                    CArray0.RemoveAt(mergeIdx2);
                    CArray0.RemoveAt(mergeIdx1);
                    //删除被合并的两个聚类所包含的窗口数的数组
                    N.RemoveAt(mergeIdx2);
                    N.RemoveAt(mergeIdx1);
                }
                else
                    break;
                #endregion
            }

            // Returns the centres computed in the last pass, at most Classes of them.
            return CArray0;
        }

        /// <summary>
        /// Trains first, then creates the output image at OutputPath with the source's size,
        /// projection and geotransform. It then reads, normalizes, labels and writes the raster in
        /// square tiles.
        /// </summary>
        public void ISODATAClassify()
        {
            IList<ClusterCenter> clustCenters = TrainCluster();

            int width = this.__GeoDataset.RasterXSize;
            int height = this.__GeoDataset.RasterYSize;

            #region Deter Block Size
            int subBoxSize = 150;
            bool isIntegral = true;
            while(isIntegral)
            {
                // Grows the tile size from 150 until it divides neither width nor height, so the
                // leftover strip on each axis is never empty. For example, 600 by 450 gives 151,
                // which makes three full tiles of 151 and a last column of 147.
                if (width % subBoxSize == 0 || height % subBoxSize == 0)
                    subBoxSize++;
                else
                    isIntegral = false;
            }
            #endregion

            // Number of full tiles per axis; the remainder becomes one more, narrower tile.
            int loopWidth = width / subBoxSize;
            int loopHeight = height / subBoxSize;

            int lastBoxWidth = width % subBoxSize;
            int lastBoxHeight = height % subBoxSize;

            GeodatasetIO geodatasetIO = new GeodatasetIO(this.__GeoDataset);

            #region Create Geotiff
            if (!geodatasetIO.CreateImage(width, height, 1, DataType.GDT_Byte, this.__Outputfilepath, geodatasetIO.ProjectionInfo, geodatasetIO.GeoTransform))
                throw new Exception("Failed to create the image!");
            #endregion

            // The inclusive bounds also visit the leftover strip, whose size comes from the
            // remainders.
            for (int indX = 0; indX <= loopWidth; indX++)
            {
                for (int indY = 0; indY <= loopHeight; indY++)
                {
                    int boxStartX = indX * subBoxSize;
                    int boxStartY = indY * subBoxSize;

                    int boxWidth = subBoxSize;
                    int boxHeight = subBoxSize;
                    if (indX == loopWidth)
                        boxWidth = lastBoxWidth;
                    if (indY == loopHeight)
                        boxHeight = lastBoxHeight;

                    double[,] tmpImg = new double[geodatasetIO.BandCount, boxWidth * boxHeight];
                    double[,] normalImage = new double[geodatasetIO.BandCount, boxWidth * boxHeight];
                    byte[] byteImg = new byte[boxWidth * boxHeight];
                    geodatasetIO.getAllBandsDatabyRect(boxStartX, boxStartY, boxWidth, boxHeight, out tmpImg);

                    // Each tile is read at full resolution and normalized with the ranges
                    // GetRanges returns for the dataset.
                    normalImage = geodatasetIO.NormalizeImageData<double>(geodatasetIO.GetRanges(), tmpImg);

                    byteImg = classify(normalImage, clustCenters);

                    #region Write to File
                    try
                    {
                        geodatasetIO.WriteData2File(boxStartX, boxStartY, boxWidth, boxHeight, 1, byteImg, this.OutputPath);
                    }

                    catch (Exception ex)
                    {
                        // Rethrows as a plain Exception that holds only the original message.
                        throw new Exception(ex.Message);
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// Labels each pixel with its closest centre, numbered from 1 and scored the same way as in
        /// training. Pixels whose first band exceeds 9999 in magnitude get 0.
        /// </summary>
        private byte[] classify(double[,] normData, IList<ClusterCenter> clusterCenters)
        {
            long size = normData.GetUpperBound(1) + 1;
            int bands = normData.GetUpperBound(0) + 1;
            byte[] label = new byte[size];

            for (long i = 0; i < size; i++)
            {
                if (Math.Abs(normData[0, i]) > Math.Abs(-9999))
                    label[i] = 0;
                else
                {
                    double[] pixelVal = new double[bands];

                    int minClass = 0;
                    for (int j = 0; j < bands; j++)
                    {
                        pixelVal[j] = normData[j, i];
                    }

                    double minDistance = 0;
                    // The first centre seeds the minimum. A later centre replaces it only when
                    // strictly closer, so ties go to the lower index. Training can end with fewer
                    // centres than Classes after dropping empty clusters, so the loop runs over the
                    // centres it has.
                    for (int j = 0; j < clusterCenters.Count; j++)
                    {
                        ClusterCenter tmpCluster = new ClusterCenter(pixelVal);

                        if (j == 0)
                        {
                            minDistance = (clusterCenters[j] - tmpCluster) * this.__EDratio + clusterCenters[j] * tmpCluster * this.SpectralAngleRatio + (clusterCenters[j]^tmpCluster) * this.__RSratio;
                            minClass = j + 1;
                        }
                        else
                        {
                            double tmpDist = (clusterCenters[j] - tmpCluster) * this.__EDratio + clusterCenters[j] * tmpCluster * this.SpectralAngleRatio + (clusterCenters[j] ^ tmpCluster) * this.__RSratio;
                            if (tmpDist < minDistance)
                            {
                                minDistance = (clusterCenters[j] - tmpCluster) * this.__EDratio + clusterCenters[j] * tmpCluster * this.SpectralAngleRatio + (clusterCenters[j]^tmpCluster) * this.__RSratio;
                                minClass = j + 1;
                            }
                        }
                    }
                    label[i] = (byte)minClass;
                }
            }
            return label;
        }
    }
}
