using System;
using System.IO;
using System.Data.Common;
using OSGeo.GDAL;

namespace PRINORIA.DataIO
{
     /// <summary>
    /// <para>File name:GeodatasetIO.cs</para>
    /// <para>Date:20/11/2014</para>
    /// <para>Main functions:This class is in charge of changing and outputting image data.</para>
    /// </summary>
    public class GeodatasetIO
    {
        /// <summary>
        /// The GDAL dataset every read goes through; it may be null after the parameterless
        /// constructor, so any reader member then throws until GeoDataset is set.
        /// </summary>
        private Dataset ds;

        /// <summary>
        /// Set in the constructors and refreshed when GeoDataset is assigned, so BandCount follows
        /// the current dataset's RasterCount.
        /// </summary>
        private int __bandnumber;

        /// <summary>
        /// Sentinel for no-data: any value whose magnitude is 9999 or more is treated as no-data by
        /// the range, filter and NoData members, not only an exact -9999.
        /// </summary>
        private readonly double __NoData = -9999;

        public GeodatasetIO()
        {
            __bandnumber = 1;
        }

        public GeodatasetIO(Dataset inputDS)
        {
            ds = inputDS;
            // Reads RasterCount right away, so inputDS must not be null.
            __bandnumber = ds.RasterCount;
        }

        protected string ShowInfo()
        {
            return "This class is in charge of output data from a OSGeo.GDAL.Dataset.";
        }

        /// <summary>
        /// Get or set the Geodataset
        /// </summary>
        public Dataset GeoDataset
        {
            get
            {
                return ds;
            }
            set
            {
                ds = value;
                __bandnumber = ds.RasterCount;
            }
        }

        /// <summary>
        /// Get the Image width in number of columns
        /// </summary>
        public int ImageWidth
        {
            get { return ds.RasterXSize; }
        }

        /// <summary>
        /// Get the Image height in number of rows
        /// </summary>
        public int ImageHeight
        {
            get
            {
                return ds.RasterYSize;
            }
        }

        /// <summary>
        /// Get the number of bands of input image
        /// </summary>
        public int BandCount
        {
            get
            {
                return __bandnumber;
            }
        }

        /// <summary>
        /// Get the Projection info of input image
        /// </summary>
        public string ProjectionInfo
        {
            get
            {
                return ds.GetProjection();
            }
        }

         /// <summary>
        /// Get the Geotransform info of input image
        /// </summary>
        public double[] GeoTransform
        {
            get
            {
                // GDAL fills six coefficients: origin X, pixel width, row rotation, origin Y,
                // column rotation, pixel height.
                double[] geoTransform=new double[6];
                ds.GetGeoTransform(geoTransform);
                return geoTransform;
            }
        }

        /// <summary>
        /// Get the NoData value of input image
        /// </summary>
        public double NoData
        {
            get
            {
                double noData; int hasval;
                // Only band 1 is checked; the value is assumed to hold for every band.
                Band b = ds.GetRasterBand(1);
                b.GetNoDataValue(out noData, out hasval);
                // The hasval flag is ignored. A band no-data value below 9999 in magnitude is
                // returned as it stands; otherwise, including a value such as -32768, the -9999
                // sentinel is returned instead.
                if (Math.Abs(noData) < Math.Abs(__NoData))
                    return noData;
                else
                    return __NoData;

            }
        }

        /// <summary>
        /// Get data type of input image.
        /// </summary>
        /// <param name="band">
        /// The band number.
        /// </param>
        /// <returns>Output variable type.</returns>
        public DataType GetBandValueType(int band)
        {
            Band b = ds.GetRasterBand(band);
            return b.DataType;
        }

        /// <summary>
        /// Get data maximum value of a certain band.
        /// </summary>
        /// <param name="band">
        /// The band number.
        /// </param>
        /// <returns>
        /// maximum value of image data/nDouble.
        /// </returns>
        public double GetBandMaximumVal(int band)
        {
            Band b = ds.GetRasterBand(band);
            double max;
            int hasval;
            // A band with no stored maximum (hasval 0) gives the no-data value, so that
            // GetMaxWithoutNoData scans the data instead of trusting a type default such as 255.
            b.GetMaximum(out max, out hasval);
            return hasval != 0 ? max : __NoData;
        }
        /// <summary>
        /// Get data minimum value of a certain band.
        /// </summary>
        /// <param name="band">
        /// The band number.
        /// </param>
        /// <returns>
        /// minimum value of image data/nDouble.
        /// </returns>
        public double GetBandMinimumVal(int band)
        {
            Band b = ds.GetRasterBand(band);
            double min;
            int hasVal;
            b.GetMinimum(out min, out hasVal);
            return hasVal != 0 ? min : __NoData;
        }
        /// <summary>
        /// Get the maximum value of a band without no-data values
        /// </summary>
        /// <param name="bandNumb">
        /// an integer value, range from 1 to n. denotes the which one of the bands has to be read
        /// </param>
        /// <returns>
        /// double/the real maximum value of band data
        /// </returns>
        public double GetMaxWithoutNoData(int bandNumb)
        {
            // Starts at -9999 so any valid cell is larger; if every cell is no-data, -9999 is
            // returned as the maximum.
            double outMax=-Math.Abs(__NoData);
            double max = GetBandMaximumVal(bandNumb);
            // The stored maximum is trusted when it is not in the no-data range; a missing maximum
            // or one of magnitude 9999 or more forces a full scan of the band.
            if(Math.Abs(max)<Math.Abs(__NoData))
                outMax=max;
            else
            {
                Band b = ds.GetRasterBand(bandNumb);
                int xSize = ds.RasterXSize;
                int ySize = ds.RasterYSize;
                // Allocates the whole band as doubles, so a 10000 x 10000 band needs about 800 MB.
                double[] bandData = new double[xSize * ySize];
                CPLErr err = b.ReadRaster(0, 0, xSize, ySize, bandData, xSize, ySize, 0, 0);
                for (long i = 0; i < xSize * ySize; i++)
                {
                    // Cells of magnitude 9999 or more are skipped, so a genuine value such as
                    // 12000 is treated as no-data too.
                    if (bandData[i]>outMax&&Math.Abs(bandData[i]) < Math.Abs(__NoData))
                        outMax = bandData[i];
                }
            }
            return outMax;
        }

        /// <summary>
        /// Get minimum value of a image band
        /// </summary>
        /// <param name="bandNumb">
        /// The band number.
        /// </param>
        /// <returns>
        /// minimum value of image data/nDouble.
        /// </returns>
        public double GetMinWithoutNoData(int bandNumb)
        {
            // Starts at 9999 so any valid cell is smaller; if every cell is no-data, 9999 is
            // returned as the minimum.
            double outMin = Math.Abs(__NoData); 
            double  min = GetBandMinimumVal(bandNumb);
            // As with the maximum, the stored minimum is used directly and the band is scanned
            // only when it falls in the no-data range.
            if (Math.Abs(min) < Math.Abs(__NoData))
                outMin = min;
            else
            {
                Band b = ds.GetRasterBand(bandNumb);
                int xSize = ds.RasterXSize;
                int ySize = ds.RasterYSize;
                double[] bandData = new double[xSize * ySize];
                CPLErr err = b.ReadRaster(0, 0, xSize, ySize, bandData, xSize, ySize, 0, 0);
                for (long i = 0; i < xSize * ySize; i++)
                {
                    if (bandData[i] < outMin && Math.Abs(bandData[i]) < Math.Abs(__NoData))
                        outMin = bandData[i];
                }
            }
            return outMin;
        }

        /// <summary>
        /// Get Ranges of input bands, [i,0] denote lower bound of the range, [i,1] denote the maximum bound of the range.
        /// </summary>
        /// <returns>
        /// A Matrix consists of double precise type numbers.
        /// </returns>
        public double[,] GetRanges()
        {
            // Row i holds band i+1, with column 0 the minimum and column 1 the maximum; this is
            // the layout NormalizeImageData expects.
            double[,] ranges = new double[ds.RasterCount, 2];
            for (int i = 0; i < ds.RasterCount; i++)
            {
                ranges[i, 0] = GetMinWithoutNoData(i+1);
                ranges[i, 1] = GetMaxWithoutNoData(i+1);
            }
            return ranges;
        }


        /// <summary>
        /// Outputs the data of given band.
        /// </summary>
        /// <param name="bandNumber">
        /// the number of band given.
        /// </param>
        /// <param name="outputData">
        /// output data.
        /// </param>
        public void getBandData(int bandNumber, out double[,] outputData)
        {
            Band b = ds.GetRasterBand(bandNumber);
            int xSize = ds.RasterXSize;
            int ySize = ds.RasterYSize;
            double[] bandData = new double[xSize * ySize];
            // The read is converted to double by GDAL whatever the band's native type is.
            CPLErr err = b.ReadRaster(0, 0, xSize, ySize, bandData, xSize, ySize, 0,0);
            // Any read failure is reported as an invalid band number, even when the cause is
            // different.
            if (err == CPLErr.CE_None)
            {
                // Result is indexed [column, row], so outputData[x, y] is the pixel at column x,
                // row y.
                outputData = this.ReshapeMatrix<double>(bandData, xSize, ySize);
            }
            else
            {
                throw new Exception("Invalid band number, please check!");
            }
        }

        /// <summary>
        /// Outputs the data of given band.
        /// </summary>
        /// <param name="bandNumber">
        /// the number of band given.
        /// </param>
        /// <param name="outputData">
        /// output data.
        /// </param>
        public void getBandData(int bandNumber, out byte[,] outputData)
        {
            Band b = ds.GetRasterBand(bandNumber);
            int xSize = ds.RasterXSize;
            int ySize = ds.RasterYSize;
            byte[] bandData = new byte[xSize * ySize];
            // GDAL converts to byte on read, so values outside 0..255 in wider bands are clamped
            // rather than wrapped.
            CPLErr err = b.ReadRaster(0, 0, xSize, ySize, bandData, xSize, ySize, 0, 0);
            if (err == CPLErr.CE_None)
            {
                outputData = this.ReshapeMatrix<byte>(bandData, xSize, ySize);
            }
            else
            {
                throw new Exception("Invalid band number, please check!");
            }
        }

        /// <summary>
        /// Outputs the data of given band.
        /// </summary>
        /// <param name="bandNumber">
        /// the number of band given.
        /// </param>
        /// <param name="outputData">
        /// output data.
        /// </param>
        public void getBandData(int bandNumber, out int[,] outputData)
        {
            Band b = ds.GetRasterBand(bandNumber);
            int xSize = ds.RasterXSize;
            int ySize = ds.RasterYSize;
            int[] bandData = new int[xSize * ySize];
            CPLErr err = b.ReadRaster(0, 0, xSize, ySize, bandData, xSize, ySize, 0, 0);
            if (err == CPLErr.CE_None)
            {
                outputData = this.ReshapeMatrix<int>(bandData, xSize, ySize);
            }
            else
            {
                throw new Exception("Invalid band number, please check!");
            }
        }


        /// <summary>
        /// Outputs the data of all bands
        /// </summary>
        /// <param name="outputData">
        /// output data, fortmat of [bandnumber,(Nx*Ny)].
        /// </param>
        /// <returns>
        /// bool/True  if output data succeed, false if output data fail
        /// </returns>
        public bool getAllBandsData(out int[,] outputData)
        {
            int xSize = ds.RasterXSize;
            int ySize = ds.RasterYSize;
            int bandnumber = ds.RasterCount;
            // Each row of the result is one band flattened in row-major order: index j maps to
            // column j % xSize, row j / xSize.
            outputData = new int[bandnumber, xSize * ySize];
            // One scratch buffer is reused for every band because each read overwrites all of it
            // before it is copied.
            int[] outputDatabyband = new int[xSize * ySize];
            for (int i = 0; i < bandnumber; i++)
            {
                Band b = ds.GetRasterBand(i+1);
                double max; int has;
                b.GetMaximum(out max, out has);
                CPLErr err = b.ReadRaster(0, 0, xSize, ySize, outputDatabyband, xSize, ySize, 0, 0);
                if (err == CPLErr.CE_None)
                {
                    for (int j = 0; j < xSize * ySize; j++)
                    {
                        outputData[i,j] = outputDatabyband[j];
                    }
                }
                else return false;
            }
            return true;
        }

        /// <summary>
        /// Outputs the data of all bands
        /// </summary>
        /// <param name="outputData">
        /// output data, fortmat of [bandnumber,(Nx*Ny)].
        /// </param>
        /// <returns>
        /// bool/True  if output data succeed, false if output data fail
        /// </returns>
        public bool getAllBandsData(out byte[,] outputData)
        {
            int xSize = ds.RasterXSize;
            int ySize = ds.RasterYSize;
            int bandnumber = ds.RasterCount;
            outputData = new byte[bandnumber, xSize * ySize];
            byte[] outputDatabyband = new byte[xSize * ySize];
            for (int i = 0; i < bandnumber; i++)
            {
                Band b = ds.GetRasterBand(i+1);
                CPLErr err = b.ReadRaster(0, 0, xSize, ySize, outputDatabyband, xSize, ySize, 0, 0);
                if (err == CPLErr.CE_None)
                {
                    for (int j = 0; j < xSize * ySize; j++)
                    {
                        outputData[i,j] = outputDatabyband[j];
                    }
                }
                else return false;
            }
            return true;
        }

        /// <summary>
        /// Outputs the data of all bands
        /// </summary>
        /// <param name="outputData">
        /// output data, fortmat of [bandnumber,(Nx*Ny)].
        /// </param>
        /// <returns>
        /// bool/True  if output data succeed, false if output data fail
        /// </returns>
        public bool getAllBandsData(out double[,] outputData)
        {
            int xSize = ds.RasterXSize;
            int ySize = ds.RasterYSize;
            int bandnumber = ds.RasterCount;
            outputData = new double[bandnumber, xSize * ySize];
            double[] outputDatabyband = new double[xSize * ySize];
            for (int i = 0; i < bandnumber; i++)
            {
                Band b = ds.GetRasterBand(i + 1);
                CPLErr err = b.ReadRaster(0, 0, xSize, ySize, outputDatabyband, xSize, ySize, 0, 0);
                if (err == CPLErr.CE_None)
                {
                    for (int j = 0; j < xSize * ySize; j++)
                    {
                        outputData[i,j] = outputDatabyband[j];
                    }
                }
                else return false;
            }
            return true;
        }

        /// <summary>
        /// Outputs the data of all bands starting from a given point with given width and height.
        /// </summary>
        /// <param name="leftX">
        /// leftmost X value of output matrix.
        /// </param>
        /// <param name="leftY">
        /// uppermost Y value of output matrix.
        /// </param>
        /// <param name="width">
        /// number of columns in the output, width.
        /// </param>
        /// <param name="height">
        /// number of rows in the ourput, height.
        /// </param>
        /// <param name="outputData">
        /// output data, format of [bandnumber, cellnumber].
        /// </param>
        /// <returns></returns>
        public bool getAllBandsDatabyRect(int leftX,int leftY,int width,int height,out int[,] outputData)
        {
            int bandnumber = ds.RasterCount;
            // The window must lie inside the raster; GDAL reports an out-of-range window as a read
            // error, which makes this return false.
            outputData = new int[bandnumber, width*height];
            int[] outputDatabyband = new int[width*height];
            for (int i = 0; i < bandnumber; i++)
            {
                Band b = ds.GetRasterBand(i + 1);
                double max; int has;
                b.GetMaximum(out max, out has);
                CPLErr err = b.ReadRaster(leftX, leftY, width, height, outputDatabyband, width, height, 0, 0);
                if (err == CPLErr.CE_None)
                {
                    for (int j = 0; j < width*height; j++)
                    {
                        outputData[i,j] = outputDatabyband[j];
                    }
                }
                else return false;
            }
            return true;
        }

        /// <summary>
        /// Create a Image file from a given poistion with a given size
        /// </summary>
        /// <param name="width">Image width</param>
        /// <param name="height">Image height</param>
        /// <param name="band">The number of bands wanted to extract/read from a Dataset</param>
        /// <param name="dataType">type of image file want to create</param>
        /// <param name="fileName">output file's name and path</param>
        /// <param name="Projection">Projection Info</param>
        /// <param name="geotrans">Geotransform info</param>
        /// <returns></returns>
        public bool CreateImage(int width, int height, int band, DataType dataType, string fileName, string Projection, double[] geotrans)
        {
            try
            {
                Gdal.AllRegister();
                Driver GDAL_Driver = Gdal.GetDriverByName("GTiff");

                // The extension test is case-sensitive, so ".IMG" still produces a GeoTIFF.
                if (Path.GetExtension(fileName) == ".img")
                    GDAL_Driver = Gdal.GetDriverByName("HFA");
                Dataset newinm = GDAL_Driver.Create(fileName, width, height, band, dataType, null);
                newinm.SetProjection(Projection);
                newinm.SetGeoTransform(geotrans);
                // Closed here so the file is on disk and can be opened for update by
                // WriteData2File.
                newinm.Dispose();

                return true;
            }
            catch
            {
                // Every failure, including a null driver or a failed Create, comes back as false
                // with no detail.
                return false;
            }
        }
        /// <summary>
        /// Outputs the data of all bands starting from a given point with given width and height.
        /// </summary>
        /// <param name="leftX">
        /// leftmost X value of output matrix.
        /// </param>
        /// <param name="leftY">
        /// uppermost Y value of output matrix.
        /// </param>
        /// <param name="width">
        /// number of columns in the output, width.
        /// </param>
        /// <param name="height">
        /// number of rows in the ourput, height.
        /// </param>
        /// <param name="outputData">
        /// output data, format of [bandnumber, cellnumber].
        /// </param>
        /// <returns></returns>
        public bool getAllBandsDatabyRect(int leftX, int leftY, int width, int height, out byte[,] outputData)
        {
            int bandnumber = ds.RasterCount;
            outputData = new byte[bandnumber, width * height];
            byte[] outputDatabyband = new byte[width * height];
            for (int i = 0; i < bandnumber; i++)
            {
                Band b = ds.GetRasterBand(i + 1);
                CPLErr err = b.ReadRaster(leftX, leftY, width, height, outputDatabyband, width, height, 0, 0);
                if (err == CPLErr.CE_None)
                {
                    for (int j = 0; j < width * height; j++)
                    {
                        outputData[i,j] = outputDatabyband[j];
                    }
                }
                else return false;
            }
            return true;
        }

        /// <summary>
        /// Outputs the data of all bands starting from a given point with given width and height.
        /// </summary>
        /// <param name="leftX">
        /// leftmost X value of output matrix.
        /// </param>
        /// <param name="leftY">
        /// uppermost Y value of output matrix.
        /// </param>
        /// <param name="width">
        /// number of columns in the output, width.
        /// </param>
        /// <param name="height">
        /// number of rows in the ourput, height.
        /// </param>
        /// <param name="outputData">
        /// output data, format of [bandnumber, cellnumber].
        /// </param>
        /// <returns></returns>
        public bool getAllBandsDatabyRect(int leftX, int leftY, int width, int height, out double[,] outputData)
        {
            int bandnumber = ds.RasterCount;
            outputData = new double[bandnumber, width * height];
            double[] outputDatabyband = new double[width * height];
            for (int i = 0; i < bandnumber; i++)
            {
                Band b = ds.GetRasterBand(i + 1);
                CPLErr err = b.ReadRaster(leftX, leftY, width, height, outputDatabyband, width, height, 0, 0);
                if (err == CPLErr.CE_None)
                {
                    for (int j = 0; j < width * height; j++)
                    {
                        outputData[i,j] = outputDatabyband[j];
                    }
                }
                else return false;
            }
            return true;
        }

        /// <summary>
        /// Reshape a given data to Matrix, provided number of rows/columns should be noted.
        /// </summary>
        /// <typeparam name="T">
        /// data type.
        /// </typeparam>
        /// <param name="Matrix">
        /// Input data/Matrix.
        /// </param>
        /// <param name="xSize">
        /// x size of output matrix.
        /// </param>
        /// <param name="ySize">
        /// y size of output matrix.
        /// </param>
        /// <returns>
        /// Matrix which the same as Matrix size.
        /// </returns>
        public T[,] ReshapeMatrix<T>(T[] Matrix, int xSize, int ySize)
        {
            long MatrixSize = Matrix.LongLength;
            T[,] MatrixOut = new T[xSize, ySize];
            // With xSize = 3 and ySize = 2 the input must hold exactly 6 values; the product is an
            // int, so it can overflow for very large sizes.
            if (MatrixSize != (xSize * ySize))
                throw new Exception("The rows and columns number should consistent with the matrix you want to reshape!");
            else
            {
                for (int i = 0; i < xSize; i++)
                {
                    for (int j = 0; j < ySize; j++)
                    {
                        // The input is row-major (row j, column i), and the output is transposed
                        // to [column, row]. For example, with xSize 3 the value at index 4 goes to
                        // MatrixOut[1, 1].
                        MatrixOut[i, j] = Matrix[j * xSize + i];
                    }
                }
                return MatrixOut;
            }
        }

        /// <summary>
        /// Inverse matrix Matrix to 1D array
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="Matrix">Input matrix</param>
        /// <param name="xSize">the rows</param>
        /// <param name="ySize">the columns</param>
        /// <returns></returns>
        public T[] InvReshapeMatrix<T>(T[,] Matrix, int xSize, int ySize)
        {
            T[] result = new T[xSize * ySize];
            for (int i = 0; i < xSize; i++)
            {
                for (int j = 0; j < ySize; j++)
                {
                    // The inverse of ReshapeMatrix: [column, row] input becomes a row-major array,
                    // so ReshapeMatrix followed by this returns the original order.
                    result[i + j * xSize] = Matrix[i, j];
                }
            }
            return result;
        }
        /// <summary>
        /// Save a double type 2D matrix to a new file
        /// </summary>
        /// <param name="Data">2D matrix</param>
        /// <param name="fileName">the new created file name and path</param>
        /// <param name="Projection">Projection info.</param>
        /// <param name="geotrans">Geotransformation info</param>
        /// <returns></returns>
        public bool SaveData2File(double[,] Data, string fileName, string Projection, double[] geotrans)
        {
            Driver GDAL_Driver = Gdal.GetDriverByName("GTiff");
            string extension = Path.GetExtension(fileName);
            if (extension == ".img") GDAL_Driver = Gdal.GetDriverByName("HFA");
            if (GDAL_Driver == null) throw new Exception("The file type is not supported!");
            // Dimension 0 of Data is the column (x) index, as ReshapeMatrix produces, so it gives
            // the raster width.
            int width = Data.GetUpperBound(0) + 1;
            int height = Data.GetUpperBound(1) + 1;
            double[] flatData = this.InvReshapeMatrix<double>(Data, width, height);
            Dataset newinm = null;
            try
            {
                // Always creates a single Float32 band, whichever overload is called.
                newinm = GDAL_Driver.Create(fileName, width, height, 1, DataType.GDT_Float32, null);
                newinm.SetProjection(Projection);
                newinm.SetGeoTransform(geotrans);
                newinm.WriteRaster(0, 0, width, height, flatData, width, height, 1, 0, 0, 0);
                // Disposing closes the dataset, which flushes the written pixels to disk.
                newinm.Dispose();
                return true;
            }
            catch
            {
                if (newinm != null) newinm.Dispose();
                return false;
            }
        }
        /// <summary>
        /// Save a byte type 2D matrix to a new file
        /// </summary>
        /// <param name="Data">2D matrix</param>
        /// <param name="fileName">the new created file name and path</param>
        /// <param name="Projection">Projection info.</param>
        /// <param name="geotrans">Geotransformation info</param>
        /// <returns></returns>
        public bool SaveData2File(byte[,] Data, string fileName, string Projection, double[] geotrans)
        {
            Driver GDAL_Driver = Gdal.GetDriverByName("GTiff");
            string extension = Path.GetExtension(fileName);
            if (extension == ".img") GDAL_Driver = Gdal.GetDriverByName("HFA");
            if (GDAL_Driver == null) throw new Exception("The file type is not supported!");
            int width = Data.GetUpperBound(0) + 1;
            int height = Data.GetUpperBound(1) + 1;
            byte[] flatData = this.InvReshapeMatrix<byte>(Data, width, height);
            Dataset newinm = null;
            try
            {
                // The byte data is stored in a Float32 band; GDAL converts the values when
                // writing.
                newinm = GDAL_Driver.Create(fileName, width, height, 1, DataType.GDT_Float32, null);
                newinm.SetProjection(Projection);
                newinm.SetGeoTransform(geotrans);
                newinm.WriteRaster(0, 0, width, height, flatData, width, height, 1, 0, 0, 0);
                newinm.Dispose();
                return true;
            }
            catch
            {
                if (newinm != null) newinm.Dispose();
                return false;
            }
        }
        /// <summary>
        /// Save an int type 2D matrix to a new file
        /// </summary>
        /// <param name="Data">2D matrix</param>
        /// <param name="fileName">the new created file name and path</param>
        /// <param name="Projection">Projection info.</param>
        /// <param name="geotrans">Geotransformation info</param>
        /// <returns></returns>
        public bool SaveData2File(int[,] Data, string fileName, string Projection, double[] geotrans)
        {
            Driver GDAL_Driver = Gdal.GetDriverByName("GTiff");
            string extension = Path.GetExtension(fileName);
            if (extension == ".img") GDAL_Driver = Gdal.GetDriverByName("HFA");
            if (GDAL_Driver == null) throw new Exception("The file type is not supported!");
            int width = Data.GetUpperBound(0) + 1;
            int height = Data.GetUpperBound(1) + 1;
            int[] flatData = this.InvReshapeMatrix<int>(Data, width, height);
            Dataset newinm = null;
            try
            {
                // Int values are converted to Float32 on write, so integers above 2^24 in
                // magnitude can lose precision.
                newinm = GDAL_Driver.Create(fileName, width, height, 1, DataType.GDT_Float32, null);
                newinm.SetProjection(Projection);
                newinm.SetGeoTransform(geotrans);
                newinm.WriteRaster(0, 0, width, height, flatData, width, height, 1, 0, 0, 0);
                newinm.Dispose();
                return true;
            }
            catch
            {
                if (newinm != null) newinm.Dispose();
                return false;
            }
        }

        /// <summary>
        /// Write data back to a exist raster file
        /// </summary>
        /// <param name="LCx">starting Column position to be written</param>
        /// <param name="LCy">starting row position to be written</param>
        /// <param name="width">width of raster/columns to be written</param>
        /// <param name="height">height of raster/rows to be written</param>
        /// <param name="band">which band want to be edited</param>
        /// <param name="Data">The 1D data wanted to be written to specific band</param>
        /// <param name="fileName">the file name and path</param>
        /// <returns></returns>
        public bool WriteData2File(int LCx, int LCy, int width, int height, int band, byte[] Data, string fileName)
        {
            // The driver is used only to reject unsupported types; Gdal.Open picks the real driver
            // from the file itself.
            Driver GDAL_Driver = Gdal.GetDriverByName("GTiff");
            string extension = Path.GetExtension(fileName);
            if (extension == ".img") GDAL_Driver = Gdal.GetDriverByName("HFA");
            if (GDAL_Driver == null) throw new Exception("The file type is not supported!");
            // Opened before the try block, so a missing file, or a null return followed by a
            // NullReferenceException, escapes this method instead of producing false.
            Dataset inSimage = Gdal.Open(fileName, Access.GA_Update);
            try
            {
                // Data must be row-major with width*height values; only the single band given is
                // written, because the band count argument is 1 together with band passed as the
                // band list.
                inSimage.WriteRaster(LCx, LCy, width, height, Data, width, height, 1, new int[] { band }, 0, 0, 0);
                inSimage.Dispose();
                return true;
            }
            catch
            {
                inSimage.Dispose();
                return false;
            }
        }

        /// <summary>
        /// Write data back to a exist raster file
        /// </summary>
        /// <param name="LCx">starting Column position to be written</param>
        /// <param name="LCy">starting row position to be written</param>
        /// <param name="width">width of raster/columns to be written</param>
        /// <param name="height">height of raster/rows to be written</param>
        /// <param name="band">which band want to be edited</param>
        /// <param name="Data">The 1D data wanted to be written to specific band</param>
        /// <param name="fileName">the file name and path</param>
        /// <returns></returns>
        public bool WriteData2File(int LCx, int LCy, int width, int height, int band, int[] Data, string fileName)
        {
            Driver GDAL_Driver = Gdal.GetDriverByName("GTiff");
            string extension = Path.GetExtension(fileName);
            if (extension == ".img") GDAL_Driver = Gdal.GetDriverByName("HFA");
            if (GDAL_Driver == null) throw new Exception("The file type is not supported!");
            Dataset inSimage = Gdal.Open(fileName, Access.GA_Update);
            try
            {
                inSimage.WriteRaster(LCx, LCy, width, height, Data, width, height, 1, new int[] { band }, 0, 0, 0);
                inSimage.Dispose();
                return true;
            }
            catch
            {
                inSimage.Dispose();
                return false;
            }
        }

        /// <summary>
        /// Write data back to a exist raster file
        /// </summary>
        /// <param name="LCx">starting Column position to be written</param>
        /// <param name="LCy">starting row position to be written</param>
        /// <param name="width">width of raster/columns to be written</param>
        /// <param name="height">height of raster/rows to be written</param>
        /// <param name="band">which band want to be edited</param>
        /// <param name="Data">The 1D data wanted to be written to specific band</param>
        /// <param name="fileName">the file name and path</param>
        /// <returns></returns>
        public bool WriteData2File(int LCx, int LCy, int width, int height, int band, double[] Data, string fileName)
        {
            Driver GDAL_Driver = Gdal.GetDriverByName("GTiff");
            string extension = Path.GetExtension(fileName);
            if (extension == ".img") GDAL_Driver = Gdal.GetDriverByName("HFA");
            if (GDAL_Driver == null) throw new Exception("The file type is not supported!");
            Dataset inSimage = Gdal.Open(fileName, Access.GA_Update);
            try
            {
                inSimage.WriteRaster(LCx, LCy, width, height, Data, width, height, 1, new int[] { band }, 0, 0, 0);
                inSimage.Dispose();
                return true;
            }
            catch
            {
                inSimage.Dispose();
                return false;
            }
        }

        /// <summary>
        /// Outputs the data of all bands resampled by the given scales.
        /// </summary>
        /// <param name="ScaleX">
        /// scale factor applied to the image width.
        /// </param>
        /// <param name="ScaleY">
        /// scale factor applied to the image height.
        /// </param>
        /// <param name="outputData">
        /// output data, format of [bandnumber, cellnumber].
        /// </param>
        /// <returns></returns>
        public bool GetAllBandsDatabyScale(double ScaleX, double ScaleY, out double[,] outputData)
        {
            // The raster width and height, used as the full source window.
            int xSize = ds.RasterXSize;
            int ySize = ds.RasterYSize;
            // Output size is the raster size times the scale, rounded. For example, 1000 columns
            // at a scale of 0.25 gives 250; GDAL resamples the full extent into this buffer.
            int width = Convert.ToInt32(Math.Round(ds.RasterXSize * ScaleX));
            int height = Convert.ToInt32(Math.Round(ds.RasterYSize * ScaleY));
            int bandnumber = ds.RasterCount;

            // A scale that rounds to 0 produces an empty buffer, and GDAL then rejects the read,
            // so the method returns false.
            outputData = new double[bandnumber, width * height];
            double[] outputDatabyband = new double[width * height];
            for (int i = 0; i < bandnumber; i++)
            {
                Band b = ds.GetRasterBand(i + 1);
                CPLErr err = b.ReadRaster(0, 0, xSize, ySize, outputDatabyband, width, height, 0, 0);
                if (err == CPLErr.CE_None)
                {
                    for (int j = 0; j < width * height; j++)
                    {
                        outputData[i, j] = outputDatabyband[j];
                    }
                }
                else return false;
            }
            return true;
        }

        /// <summary>
        /// Outputs the data of all bands resampled by the given scales.
        /// </summary>
        /// <param name="ScaleX">
        /// scale factor applied to the image width.
        /// </param>
        /// <param name="ScaleY">
        /// scale factor applied to the image height.
        /// </param>
        /// <param name="outputData">
        /// output data, format of [bandnumber, cellnumber].
        /// </param>
        /// <returns></returns>
        public bool GetAllBandsDatabyScale(double ScaleX, double ScaleY, out int[,] outputData)
        {
            int xSize = ds.RasterXSize;
            int ySize = ds.RasterYSize;
            int width = Convert.ToInt32(Math.Round(ds.RasterXSize * ScaleX));
            int height = Convert.ToInt32(Math.Round(ds.RasterYSize * ScaleY));
            int bandnumber = ds.RasterCount;

            outputData = new int[bandnumber, width * height];
            int[] outputDatabyband = new int[width * height];
            for (int i = 0; i < bandnumber; i++)
            {
                Band b = ds.GetRasterBand(i + 1);
                CPLErr err = b.ReadRaster(0, 0, xSize, ySize, outputDatabyband, width, height, 0, 0);
                if (err == CPLErr.CE_None)
                {
                    for (int j = 0; j < width * height; j++)
                    {
                        outputData[i,j] = outputDatabyband[j];
                    }
                }
                else return false;
            }
            return true;
        }

        /// <summary>
        /// Outputs the data of all bands resampled by the given scales.
        /// </summary>
        /// <param name="ScaleX">
        /// scale factor applied to the image width.
        /// </param>
        /// <param name="ScaleY">
        /// scale factor applied to the image height.
        /// </param>
        /// <param name="outputData">
        /// output data, format of [bandnumber, cellnumber].
        /// </param>
        /// <returns></returns>
        public bool GetAllBandsDatabyScale(double ScaleX, double ScaleY, out byte[,] outputData)
        {
            int xSize = ds.RasterXSize;
            int ySize = ds.RasterYSize;
            int width = Convert.ToInt32(Math.Round(ds.RasterXSize * ScaleX));
            int height = Convert.ToInt32(Math.Round(ds.RasterYSize * ScaleY));
            int bandnumber = ds.RasterCount;

            outputData = new byte[bandnumber, width * height];
            byte[] outputDatabyband = new byte[width * height];
            for (int i = 0; i < bandnumber; i++)
            {
                Band b = ds.GetRasterBand(i + 1);
                CPLErr err = b.ReadRaster(0, 0, xSize, ySize, outputDatabyband, width, height, 0, 0);
                if (err == CPLErr.CE_None)
                {
                    for (int j = 0; j < width * height; j++)
                    {
                        outputData[i,j] = outputDatabyband[j];
                    }
                }
                else return false;
            }
            return true;
        }

        /// <summary>
        /// Normalize imageData.
        /// </summary>
        /// <typeparam name="T">
        /// numeric data type.
        /// </typeparam>
        /// <param name="ranges">
        /// Matrix must be generated by the function GetRanges().
        /// </param>
        /// <param name="imageData">
        /// Image data whice want the be normalized.
        /// </param>
        /// <returns>
        /// Normaliezd matrix of imageData.
        /// </returns>
        public double[,] NormalizeImageData<T>(double[,] ranges,T[,] imageData)
        {
            // Assumes the [band, cell] layout from getAllBandsData, because row i is normalized
            // with ranges[i, *].
            int rows = imageData.GetUpperBound(0)+1;
            int cols = imageData.GetUpperBound(1)+1;
            double[,] normalizedData = new double[rows, cols];
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    double number = Convert.ToDouble(imageData[i,j]);
                    try
                    {
                        // The result is |v - min| / |max - min|. For example, with a range of
                        // 10..30, v = 25 gives 0.75. When min equals max, double division gives
                        // Infinity or NaN and does not throw.
                        normalizedData[i, j] = Math.Abs(number - ranges[i, 0]) / Math.Abs(ranges[i, 1] - ranges[i, 0]);
                    }
                    catch (Exception ex)
                    {
                        // With double arithmetic this catch is reached only by an out-of-range
                        // index into ranges, not by the division.
                        throw new Exception("Invalid data type to be normalized..., because " + ex.Message);
                    }
                }
            }
            return normalizedData;
        }

        /// <summary>
        /// Normalizing imagedata, use NoData value masking no data value.
        /// </summary>
        /// <typeparam name="T">
        /// Numeric type that wants to be normalized.
        /// </typeparam>
        /// <param name="ranges">
        /// Ranges of image data bands.
        /// </param>
        /// <param name="imageData">
        /// Image data.
        /// </param>
        /// <param name="noData">
        /// No data value,double type.
        /// </param>
        /// <returns>
        /// Normalized image data.
        /// </returns>
        public double[,] NormalizeImageData<T>(double[,] ranges, T[,] imageData, double noData)
        {
            int rows = imageData.GetUpperBound(0) + 1;
            int cols = imageData.GetUpperBound(1) + 1;
            double[,] normalizedData = new double[rows, cols];
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    double number = Convert.ToDouble(imageData[i, j]);
                    // A cell counts as valid when its magnitude is below |noData|, so the cut-off
                    // is by magnitude and a cell equal to noData is kept as it is.
                    if (Math.Abs(number) < Math.Abs(noData))
                    {
                        try
                        {
                            normalizedData[i, j] = Math.Abs(number - ranges[i, 0]) / Math.Abs(ranges[i, 1] - ranges[i, 0]);
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("Invalid data type to be normalized..., because " + ex.Message);
                        }
                    }
                    else
                        normalizedData[i, j] = number;
                }
            }
            return normalizedData;
        }

        /// <summary>
        /// Get valid data columns from original matrix
        /// </summary>
        /// <typeparam name="T">
        /// Numeric type needed to be filtered.
        /// </typeparam>
        /// <param name="imageData">
        /// Input 2D Matrix, [row(i band),col(num)]
        /// </param>
        /// <returns>
        /// Input matrix whose columns with no-data mask in the first band have been removed.
        /// </returns>
        public T[,] GetValidData<T>(T[,] imageData)
        {
            int rows = imageData.GetUpperBound(0)+1;
            int cols = imageData.GetUpperBound(1)+1;
            int validCount = 0;
            for (int i = 0; i < cols; i++)
            {
                // Only band 0 decides validity: a column is kept or dropped for all bands by its
                // first-band value.
                if (Math.Abs(Convert.ToDouble(imageData[0,i])) < Math.Abs(__NoData))
                    validCount++;
            }
            if (validCount == cols)
                return imageData;
            else
            {
                // Output keeps every band row; the column count equals the number of valid cells
                // in band 0.
                T[,] dataout = new T[rows,validCount];
                int outColumn = 0;
                for (int i = 0; i < cols; i++)
                {
                    if (Math.Abs(Convert.ToDouble(imageData[0,i])) < Math.Abs(__NoData))
                    { 
                        for (int j = 0; j < rows; j++)
                        {
                            dataout[j, outColumn] = imageData[j, i];
                        }
                        outColumn++;
                    }
                }
                return dataout;
            }
        }
    }
}
