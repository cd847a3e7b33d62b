/*
 * Assigns a class label to each pixel of a multiband raster using a saved AINet model, a saved SVM
 * model or a list of k-means cluster centers, with label 0 reserved for no-data pixels. The
 * image-level methods split the raster into square tiles and read each tile through
 * ReadNormIMGdata as a normalized bands-by-pixels matrix. They pass that matrix to AINetClassify
 * or SVMClassify and write the returned bytes to the same position of a single-band byte image,
 * created beforehand with the input's projection and geotransform. All three pixel classifiers
 * treat a value whose magnitude exceeds that of the no-data constant as no-data. KMeansClassify
 * works on a matrix already in memory and writes no file.
 */
using System;
using System.Collections.Generic;
using OSGeo.GDAL;
using PRINORIA.AINet;
using PRINORIA.DataIO;
using PRINORIA.UnsupervisedClassifier;

namespace PRINORIA.Classification
{
    /// <summary>
    /// Its only field is the no-data constant, and each image method creates its own reader per
    /// call, so the methods may be called in any order.
    /// </summary>
    public class Classifier
    {
        //Define the NoData Value
        private readonly  double __NoDataValue = -9999;

        #region AINET Classification
        /// <summary>
        /// AINET classifier
        /// </summary>
        /// <param name="normalizedMatrix">Normalized band data (attributes x pixels) that used for the classifier</param>
        /// <param name="model">Saved AINet model </param>
        /// <returns>The classification result of the input image</returns>
        public byte[] AINetClassify(double[,] normalizedMatrix, AINetModel model)
        {
            // The model's distance and angle ratios go both to the constructor and to every
            // SingleAGClassify call.
            AINet.AINet aimmodel = new AINet.AINet(model.EuclideanDistanceRatio, model.SpectralAngleRatio);
            bool dataValidity = true;//Define if the input data is legal
            // Dimension 0 holds attributes (bands) and dimension 1 holds pixels, so a 3-band tile
            // of 150 by 150 gives 3 attributes and 22500 samples.
            int numOfSamples = normalizedMatrix.GetUpperBound(1) + 1;//number of pixels need to be classified
            int numOfAttributes = normalizedMatrix.GetUpperBound(0) + 1;

            // One buffer is reused for every pixel; a valid pixel overwrites every band before the
            // buffer is used.
            double[] tempData = new double[numOfAttributes];
            byte[] classified_data = new byte[numOfSamples];
            //Classify each pixel value
            for (int pi = 0; pi < numOfSamples; pi++)
            {
                // With the constant at -9999 the test compares magnitudes, so a band value of
                // 10000 or -10000 counts as no-data while 9999 does not.
                for (int bi = 0; bi < numOfAttributes; bi++)
                {
                    // One no-data band makes the whole pixel no-data.
                    if (Math.Abs(normalizedMatrix[bi, pi]) > Math.Abs(this.__NoDataValue))
                    {
                        dataValidity = false;
                        break;
                    }
                    else
                    {
                        tempData[bi] = normalizedMatrix[bi, pi];
                        // Resetting the flag on each valid band clears the false left over from an
                        // earlier no-data pixel.
                        dataValidity = true;
                    }
                }
                if (dataValidity)
                {
                    ImmuneUnit classifyAn = new Antibody(tempData);
                    // The label from SingleAGClassify becomes the pixel value; Convert.ToByte
                    // throws OverflowException if it falls outside 0 to 255.
                    classified_data[pi] = Convert.ToByte(aimmodel.SingleAGClassify(classifyAn, model.Antibodies, model.EuclideanDistanceRatio, model.SpectralAngleRatio)); 
                }
                else
                    classified_data[pi] = 0;
            }

            // Element k of the result is the label for column k of normalizedMatrix.
            return classified_data;
        }
        #endregion AINET Classification

        #region SVM Classification

        /// <summary>
        /// SVM classifier
        /// </summary>
        /// <param name="normalizedMatrix">Normalized band data (attributes x pixels) that used for the classifier</param>
        /// <param name="model">Saved SVM model </param>
        /// <returns>The classification result of the input image</returns>
        public byte[] SVMClassify(double[,] normalizedMatrix, SVM.Model model)
        {
            //Definition of parameters
            bool dataVaildity = true;
            
            // Attributes come from dimension 0; nRows counts dimension 1, one entry per pixel.
            int nAttribute = normalizedMatrix.GetUpperBound(0) + 1;
            int nRows = normalizedMatrix.GetUpperBound(1) + 1;

            SVM.Node[] tempBand = new SVM.Node[nAttribute];
            byte[] classified_data = new byte[nRows];

            for (int pi = 0; pi < nRows; pi++)
            {
                for (int bi = 0; bi < nAttribute; bi++)
                {
                    // Nodes are recreated for every pixel with 1-based indices, so band 0 becomes
                    // feature 1 and band 2 becomes feature 3.
                    tempBand[bi] = new SVM.Node(bi + 1, 0);
                    if (Math.Abs(normalizedMatrix[bi, pi]) > Math.Abs(this.__NoDataValue))
                    {
                        dataVaildity = false;
                        break;
                    }
                    else
                    {
                        // As in AINetClassify, the flag is reset on each valid band so an earlier
                        // no-data pixel does not carry over.
                        dataVaildity = true;
                        tempBand[bi].Value = normalizedMatrix[bi, pi];
                    }
                }
                if (dataVaildity)
                {
                    // Convert.ToByte throws OverflowException if the prediction lies outside 0 to
                    // 255.
                    classified_data[pi] = Convert.ToByte(SVM.Prediction.Predict(model, tempBand));
                }
                else
                    classified_data[pi] = 0;
            }

            return classified_data;
        }

        #endregion SVM Classification
        #region Image classification methods

        #region Classify the remote sensing image with AINet method
        /// <summary>
        /// AINet classification
        /// </summary>
        /// <param name="imgData">multiband image data</param>
        /// <param name="AINmodel">AINet model for image classificatioin</param>
        /// <param name="outputPath">output path of classified image</param>
        public void AINetClassifyIMG(Dataset imgData, AINetModel AINmodel, string outputPath)
        {
            // The same reader that wraps the input dataset also creates and writes the output
            // file.
            GeodatasetIO reader = new GeodatasetIO(imgData);
            int nWidth = reader.ImageWidth;
            int nHeight = reader.ImageHeight;
            // The output has one band, holding class labels.
            int nBands = 1;
            int xStep = 150;
            // Tries tile sizes 150 to 249 and takes the first that divides neither the width nor
            // the height, so both axes end in a partial tile. If every candidate divides one of
            // them, xStep stays 150. Example: a 300 by 450 image rejects 150, which divides both,
            // and takes 151.
            for (int i = 0; i < 100; i++)
            {
                if (!(nWidth % (xStep + i) == 0 || nHeight % (xStep + i) == 0))
                {
                    xStep = xStep + i;
                    break;
                }
            }
            // The integer division truncates, so this count covers only full tiles. The
            // partial tile at the edge is added through xBkOff.
            int nXblocksize = nWidth / xStep;
            int nYblocksize = nHeight / xStep;
            int outXblocksize = nWidth % xStep;
            int outYblocksize = nHeight % xStep;
            // xBkOff is the index of the last tile column; with a width of 300 and a step of 151
            // it is 1, giving tiles at x 0 (width 151) and x 151 (width 149).
            int xBkOff = nXblocksize;
            int yBkOff = nYblocksize;
            if (outXblocksize == 0) xBkOff--;
            if (outYblocksize == 0) yBkOff--;

            // Matching size, projection and geotransform keep each label over its source pixel; a
            // false return stops the run before any tile is read.
            if(!reader.CreateImage(nWidth, nHeight, nBands, DataType.GDT_Byte, outputPath, reader.ProjectionInfo, reader.GeoTransform))
            {
                throw new Exception("Failed to create the image!");
            }

            double[,] normMatrix;
            byte[] classified_data;
            for(int i = 0; i <= xBkOff; i++)
            {
                for(int j = 0; j <= yBkOff; j++)
                {
                    // Tiles are square, because one step serves both axes; only the last column
                    // and row are narrowed to the remainder.
                    int startX = i * xStep;
                    int startY = j * xStep;
                    int stepX = xStep;
                    int stepY = xStep;
                    if(i == xBkOff)
                        stepX = outXblocksize;
                    if (j == yBkOff)
                        stepY = outYblocksize;
                    normMatrix = new double[reader.BandCount, stepX * stepY];
                    classified_data = new byte[stepX * stepY];
                    // The model's RangesofAttributes supply the normalization for every tile.
                    normMatrix = this.ReadNormIMGdata(imgData, AINmodel.RangesofAttributes,
                            startX, startY, stepX, stepY);
                    classified_data = this.AINetClassify(normMatrix, AINmodel);
                    // Each tile's labels are written to band 1 at that tile's offset; the inner
                    // loop moves down in y before the next column of tiles.
                    reader.WriteData2File(startX, startY, stepX, stepY,
                                        1, classified_data, outputPath);
                }
            }
        }

        #endregion Classify the remote sensing image with AINet method

        #region Classify the remote sensing image with SVM method
        /// <summary>
        /// Uses the same tile size search and tiling as AINetClassifyIMG, but normalizes each tile
        /// with the caller's ranges and labels it with SVMClassify.
        /// </summary>
        public void SVMClassifyIMG(Dataset imgData, SVM.Model svmModel, double[,] ranges, string outputPath)
        {
            GeodatasetIO reader = new GeodatasetIO(imgData);
            int nWidth = reader.ImageWidth;
            int nHeight = reader.ImageHeight;
            int nBands = 1;
            int xStep = 150;
            for (int i = 0; i < 100; i++)
            {
                // Same search as in AINetClassifyIMG: the first size from 150 to 249 that divides
                // neither dimension, otherwise 150.
                if (!(nWidth % (xStep + i) == 0 || nHeight % (xStep + i) == 0))
                {
                    xStep = xStep + i;
                    break;
                }
            }
            int nXblocksize = nWidth / xStep;
            int nYblocksize = nHeight / xStep;
            int outXblocksize = nWidth % xStep;
            int outYblocksize = nHeight % xStep;
            int xBkOff = nXblocksize;
            int yBkOff = nYblocksize;
            if (outXblocksize == 0) xBkOff--;
            if (outYblocksize == 0) yBkOff--;

            if (!reader.CreateImage(nWidth, nHeight, nBands, DataType.GDT_Byte, outputPath, reader.ProjectionInfo, reader.GeoTransform))
            {
                throw new Exception("Failed to create the image!");
            }

            double[,] normMatrix;
            byte[] classified_data;
            for (int i = 0; i <= xBkOff; i++)
            {
                for (int j = 0; j <= yBkOff; j++)
                {
                    int startX = i * xStep;
                    int startY = j * xStep;
                    int stepX = xStep;
                    int stepY = xStep;
                    if (i == xBkOff)
                        stepX = outXblocksize;
                    if (j == yBkOff)
                        stepY = outYblocksize;
                    normMatrix = new double[reader.BandCount, stepX * stepY];
                    classified_data = new byte[stepX * stepY];
                    // The ranges passed by the caller are the only normalization applied to the
                    // tile.
                    normMatrix = this.ReadNormIMGdata(imgData, ranges,
                            startX, startY, stepX, stepY);

                    classified_data = this.SVMClassify(normMatrix, svmModel);
                    reader.WriteData2File(startX, startY, stepX, stepY, 
                                        1, classified_data, outputPath);
                }
            }
        }
        #endregion Classify the remote sensing image with SVM method

        #region Read Normalized Image Data
        /// <summary>
        /// Read the normalized data
        /// </summary>
        /// <param name="GeoDataset">The geo dataset</param>
        /// <param name="ranges">Ranges of the different attributes</param>
        /// <param name="xStart">The start position of x dimension to read data</param>
        /// <param name="yStart">The start position of y dimension to read data</param>
        /// <param name="xStep">The block size of each read in x dimension</param>
        /// <param name="yStep">The block size of each read in y dimension</param>
        /// <returns>normalized data</returns>
        public double[,] ReadNormIMGdata(Dataset GeoDataset, double[,] ranges, int xStart, int yStart, int xStep, int yStep)
        {
            // The data type of band 1 decides the buffer type, so every band is read as that type.
            Band src_band = GeoDataset.GetRasterBand(1);
            GeodatasetIO reader = new GeodatasetIO(GeoDataset);
            // The result has one row per band and one column per pixel of the window; a 151 by 149
            // window gives 22499 columns.
            double[,] normmalizedData = new double[reader.BandCount, xStep * yStep];
            switch (src_band.DataType)
            {
                //Read Byte format data
                case DataType.GDT_Byte:
                    byte[,] byteMatrix = new byte[reader.BandCount, xStep * yStep];
                    reader.getAllBandsDatabyRect(xStart, yStart, xStep, yStep, out  byteMatrix);
                    // __NoDataValue passed here is the same no-data marker that the classifiers
                    // test against.
                    normmalizedData = reader.NormalizeImageData(ranges, byteMatrix, __NoDataValue);
                    break;
                //Read Double or Float format data
                case DataType.GDT_Float32:
                case DataType.GDT_Float64:
                case DataType.GDT_CFloat32:
                case DataType.GDT_CFloat64:
                    // Real and complex float bands share the double buffer.
                    double[,] doubleMatrix = new double[reader.BandCount, xStep * yStep];
                    reader.getAllBandsDatabyRect(xStart, yStart, xStep, yStep, out doubleMatrix);
                    normmalizedData = reader.NormalizeImageData(ranges, doubleMatrix, __NoDataValue); break;
                //Read integer format data
                case DataType.GDT_Int16:
                case DataType.GDT_Int32:
                case DataType.GDT_UInt16:
                case DataType.GDT_UInt32:
                case DataType.GDT_CInt16:
                case DataType.GDT_CInt32:
                    // Signed, unsigned and complex integer bands all go into an int buffer.
                    int[,] intMatrix = new int[reader.BandCount, xStep * yStep];
                    reader.getAllBandsDatabyRect(xStart, yStart, xStep, yStep, out intMatrix);
                    normmalizedData = reader.NormalizeImageData(ranges, intMatrix, __NoDataValue);
                    break;
                //Unsupported data format
                default:
                    // Any other band type stops the read with an exception, which also ends the
                    // tiled caller.
                    throw new Exception("Failed to import image data! " +
                                        "Unrecognized data format!");
            }
            // A full garbage collection is forced after every window read, so the tiled callers
            // trigger one per tile.
            GC.Collect();
            return normmalizedData;
        }
        #endregion Read Normalized Image Data
        #endregion Image classification methods

        #region Begin Unsupervised clasification(KMeans) methods

        /// <summary>
        /// Labels each pixel with the 1-based index of its nearest cluster center and leaves 0 for
        /// no-data pixels.
        /// </summary>
        public byte[] KMeansClassify(double[,] normData, IList<ClusterCenter> clusterCenters)
        {
            long samples = normData.GetUpperBound(1) + 1;
            int attributes = normData.GetUpperBound(0) + 1;
            byte[] classify_data = new byte[samples];


            for (long i = 0; i < samples; i++)
            {
                // Only the first band is tested for no-data here; other bands are used as they
                // are.
                if (Math.Abs(normData[0, i]) > Math.Abs(__NoDataValue))
                { 
                    classify_data[i] = 0;
                    continue;
                }

                //Initialize the feature vector
                double[] featVector;
                featVector = new double[attributes];

                int label = 0;
                for (int j = 0; j < attributes; j++)
                    featVector[j] = normData[j, i];

                double distance = 0;
                //Find the closest cluster center
                for (int j = 0; j < clusterCenters.Count; j++)
                {
                    // Wrapping the pixel in a ClusterCenter lets the ClusterCenter subtraction
                    // operator give its distance to each center.
                    ClusterCenter pixel = new ClusterCenter(featVector);
                    // The first center sets the starting minimum; later ones replace it only when
                    // strictly closer, so ties keep the lower index. Example: distances 3.2, 1.5,
                    // 1.5 give label 2.
                    if (j == 0)
                    {
                        distance = clusterCenters[j] - pixel;
                        label = j + 1;
                    }
                    else
                    {
                       if( (clusterCenters[j] - pixel) < distance)
                       {
                           distance = clusterCenters[j] - pixel;
                           label = j + 1;
                       }
                    }
                }

                // With an empty center list the label stays 0, the same value used for no-data.
                classify_data[i] = (byte)label;
            }

            return classify_data;
        }


        #endregion
    }
}
