/*
 * Clusters a GDAL raster into a fixed number of classes and writes a one-band byte label image.
 * KmeansClassify calls TrainCluster, which samples the raster with its longer side at most 500
 * pixels, normalizes the sample and runs KmeansTrain on it. Those centres then label the full
 * raster tile by tile through classify. Training assigns pixels by the sum of absolute band
 * differences. classify instead scores centres by the three ClusterCenter operator results
 * weighted by the ratio fields, so those ratios matter only when labelling.
 */
using System;
using System.Collections.Generic;

using OSGeo.GDAL;

using PRINORIA.DataIO;
using PRINORIA.PluginEngine;

namespace PRINORIA.UnsupervisedClassifier
{
    public class Kmeans
    {
        private Dataset __GeoDataset;
        /// <summary>
        /// Number of clusters, which sizes every array in KmeansTrain; classify reads the first
        /// Classes entries of the centre list it is given.
        /// </summary>
        private int __Classes;
        private string __Outputfilepath;

        /// <summary>
        /// Weights used only in classify; they start at zero because no constructor here sets them.
        /// </summary>
        private double __EDratio;
        private double __SAratio;
        private double __RSratio;

        public Kmeans()
        {
            this.__Classes = 5;
        }

        public Kmeans(int kClass)
        {
            this.__Classes = kClass;
        }

        public Kmeans(Dataset inputDataset, int kClass)
        {
            this.__GeoDataset = inputDataset;
            this.__Classes = kClass;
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
            set { this.__Outputfilepath = value;}
        }

        public double EuclideanDistanceRatio
        {
            get { return this.__EDratio; }
            set
            {
                // Any value outside 0 to 1, negatives included, is logged and stored as 1.0.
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
                // Out-of-range values are logged and become 1.0.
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
                // Out-of-range values are logged and become 1.0.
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
        /// Samples the raster so its longer side is at most 500 pixels; for example, 600 rows by
        /// 1200 columns gives scale 500/1200 and a 250 by 500 sample. It reads the sample with the
        /// first band's data type, normalizes it per band and trains on it.
        /// </summary>
        public ClusterCenter[] TrainCluster()
        {
            GeodatasetIO geodatasetIO = new GeodatasetIO(this.__GeoDataset);

            int rows = geodatasetIO.ImageHeight;
            int cols = geodatasetIO.ImageWidth;

            int thresRos = 500;
            int thresCols = 500;

            double scale = 1;
            if (rows > thresRos || cols > thresCols)
            {
                if (rows <= cols)
                    scale = thresCols * 1.0 / cols;
                else
                    scale = thresRos * 1.0 / rows;
            }

            int newRows = Convert.ToInt32(Math.Round(rows * scale));
            int newCols = Convert.ToInt32(Math.Round(cols * scale));


            double[,] normalImg = new double[geodatasetIO.BandCount, newCols * newRows];

            Band band = this.__GeoDataset.GetRasterBand(1);
            double[,] ranges = geodatasetIO.GetRanges();

            // Byte data is normalized directly, while integer and float data first go through
            // GetValidData; any other type throws.
            switch (band.DataType)
            {
                case DataType.GDT_Byte:
                    {
                        byte[,] originalByteImg = new byte[geodatasetIO.BandCount, newCols * newRows];
                        geodatasetIO.GetAllBandsDatabyScale(scale, scale, out originalByteImg);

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

            GC.Collect();

            return KmeansTrain(normalImg);
        }

        /// <summary>
        /// Each pass assigns every pixel to its nearest centre and moves each centre to the mean of
        /// its members. It stops once ClusterCenter's == operator finds every new centre equal to
        /// the old one.
        /// </summary>
        public ClusterCenter[] KmeansTrain(double[,] normalImg)
        {
            // Member count per class in the current pass.
            int[] wsizeOfcenters = new int[this.__Classes];//跟踪每一类中的窗口数目

            int bands = normalImg.GetUpperBound(0) + 1;//外部图像波段数
            int pixels = normalImg.GetUpperBound(1) + 1;

            //初始化# 存储聚类中心
            ClusterCenter[] clusterCenters0 = new ClusterCenter[this.__Classes];
            ClusterCenter[] clusterCenters1 = new ClusterCenter[this.__Classes];
            ClusterCenter[] tmpCenters = new ClusterCenter[this.__Classes];
            double[] distance = new double[this.__Classes];  // ## 像素-聚类距离
            for (int i = 0; i < this.__Classes; i++)
            {
                ClusterCenter center = new ClusterCenter(bands);

                //汇聚终中心
                clusterCenters0[i] = center;
                clusterCenters0[i].Initialize();

                // clusterCenters1 starts as a copy of the random centre, tmpCenters as a zero
                // centre that sums the members of each pass.
                clusterCenters1[i] = new ClusterCenter((double[])center.CenterValue.Clone());
                tmpCenters[i] = new ClusterCenter(bands);
            }
            for (; ; )
            {
                int p = 0;

                //对每一类初始化
                // Band values are copied, so each pass starts from the last pass's centres and the
                // convergence test below compares two separate centres.
                for (int i = 0; i < this.__Classes; i++)
                {
                    wsizeOfcenters[i] = 0;
                    for (int k = 0; k < bands; k++)
                    {
                        clusterCenters0[i].CenterValue[k] = clusterCenters1[i].CenterValue[k];
                        tmpCenters[i].CenterValue[k] = 0;
                    }
                }

                #region 遍历图像获取最终聚类中心
                for (int j = 0; j < pixels; j++)
                {
                    for (int i = 0; i < this.__Classes; i++)
                    {
                        distance[i] = 0;
                        for (int k = 0; k < bands; k++)
                        {
                            // L1 distance, the sum of absolute band differences. For example,
                            // pixel (0.2, 0.5) and centre (0.4, 0.1) give 0.2 + 0.4 = 0.6.
                            distance[i] += (Math.Abs(normalImg[k, j] - clusterCenters0[i].CenterValue[k]));
                        }
                    }

                    //找出与每一像素向量最近的一类
                    double dmin = Convert.ToDouble(bands);
                    for (int i = 0; i < this.__Classes; i++)
                    {
                        if (distance[i] < dmin)
                        {
                            dmin = distance[i];
                            p = i;
                        }
                    }

                    // Adds the pixel to class p's count and band sum.
                    wsizeOfcenters[p]++;

                    for (int k = 0; k < bands; k++)
                    {
                        tmpCenters[p].CenterValue[k] += normalImg[k, j];
                    }
                }
                #endregion

                //得到新的每一类的聚类中心
                for (int i = 0; i < this.__Classes; i++)
                {
                    // A class with no members keeps the values that were copied into
                    // clusterCenters0 at the start of the pass.
                    if (wsizeOfcenters[i] != 0)
                    {
                        for (int k = 0; k < bands; k++)
                        {
                            clusterCenters1[i].CenterValue[k] = tmpCenters[i].CenterValue[k] / wsizeOfcenters[i];
                        }
                    }
                }

                int sameCt = 0;
                for (int i = 0; i < this.__Classes; i++)
                {
                    // The loop ends only when this equality holds for every class in the same
                    // pass.
                    if (clusterCenters1[i] == clusterCenters0[i])
                        sameCt++;
                }
                if (sameCt == this.__Classes)
                    break;
            }
            // Returns the centres this last pass assigned with; at convergence the operator found
            // them equal to the recomputed ones.
            return clusterCenters0;
        }

        /// <summary>
        /// Trains first, then creates the output image and labels the raster in tiles. The tile
        /// size grows from 150 until it divides neither side. For example, 300 by 451 gives 151,
        /// with two tiles per axis, the second one 149 wide.
        /// </summary>
        public void KmeansClassify()
        {
            ClusterCenter[] clustCenters = TrainCluster();

            int width = this.__GeoDataset.RasterXSize;
            int height = this.__GeoDataset.RasterYSize;

            #region Deter Block Size
            int subBoxSize = 150;
            bool isIntegral = true;
            while(isIntegral)
            {
                if (width % subBoxSize == 0 || height % subBoxSize == 0)
                    subBoxSize++;
                else
                    isIntegral = false;
            }
            #endregion

            int loopWidth = width / subBoxSize;
            int loopHeight = height / subBoxSize;

            int lastBoxWidth = width % subBoxSize;
            int lastBoxHeight = height % subBoxSize;

            GeodatasetIO geodatasetIO = new GeodatasetIO(this.__GeoDataset);

            #region Create Geotiff
            if (!geodatasetIO.CreateImage(width, height, 1, DataType.GDT_Byte, this.__Outputfilepath, geodatasetIO.ProjectionInfo, geodatasetIO.GeoTransform))
                throw new Exception("Failed to create the image!");
            #endregion

            // The last index on each axis takes the remainder width or height, which the size
            // search keeps above zero.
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
                    byte[] byteImg = new byte[boxWidth * boxHeight];
                    double[,] normalImage = new double[geodatasetIO.BandCount, boxWidth * boxHeight];
                    geodatasetIO.getAllBandsDatabyRect(boxStartX, boxStartY, boxWidth, boxHeight, out tmpImg);

                    normalImage = geodatasetIO.NormalizeImageData<double>(geodatasetIO.GetRanges(), tmpImg);

                    byteImg = classify(normalImage, clustCenters);

                    #region Write to File
                    try
                    {
                        // Any write failure is rethrown as a plain Exception that carries only the
                        // message.
                        geodatasetIO.WriteData2File(boxStartX, boxStartY, boxWidth, boxHeight, 1, byteImg, this.OutputPath);
                    }

                    catch (Exception ex)
                    {
                        throw new Exception(ex.Message);
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// Returns one label per pixel. The label is 0 where the first band's magnitude exceeds
        /// 9999, otherwise 1 plus the index of the closest of the first Classes centres. A later
        /// centre wins only if strictly closer, so ties go to the lower label.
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
                    for (int j = 0; j < __Classes; j++)
                    {
                        ClusterCenter tmpCluster = new ClusterCenter(pixelVal);

                        if (j == 0)
                        {
                            // The score is the weighted sum of the three ClusterCenter operator
                            // results. With every ratio at zero, each centre scores 0 and every
                            // pixel gets label 1.
                            minDistance = (clusterCenters[j] - tmpCluster) * this.__EDratio + clusterCenters[j] * tmpCluster * this.SpectralAngleRatio + (clusterCenters[j] ^ tmpCluster) * this.__RSratio;
                            minClass = j + 1;
                        }
                        else
                        {
                            double tmpDist = (clusterCenters[j] - tmpCluster) * this.__EDratio + clusterCenters[j] * tmpCluster * this.SpectralAngleRatio + (clusterCenters[j] ^ tmpCluster) * this.__RSratio;
                            if (tmpDist < minDistance)
                            {
                                minDistance = (clusterCenters[j] - tmpCluster) * this.__EDratio + clusterCenters[j] * tmpCluster * this.SpectralAngleRatio + (clusterCenters[j] ^ tmpCluster) * this.__RSratio;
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
