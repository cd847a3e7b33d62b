using System;
using System.IO;
using System.Diagnostics;
using OSGeo.GDAL;


namespace PRINORIA.DataIO
{
    /// <summary>
    /// This class is used to operate the images
    /// </summary>
    public abstract class RasterIO
    {
        // Attributes of the class
        private Dataset ds;             // It's GDAL's operate container
        /// <summary>
        /// Holds the path as given; the setter changes only this string and does not reopen the
        /// dataset.
        /// </summary>
        private string __imagefile;     // image file name
        private int __bandnumber;       // Band Count of the Image
        /// <summary>
        /// Fallback no-data value; values whose magnitude is at least 9999 are treated as no-data
        /// throughout this class.
        /// </summary>
        private readonly double __NoData = -9999.0;   // No Data value of the image        

        // Interface of the class
        public abstract bool SaveData2File(double[,] Data, string fileName, string Projection, double[] geotrans);
        public abstract bool SaveData2File(byte[,] Data, string fileName, string Projection, double[] geotrans);
        public abstract bool SaveData2File(int[,] Data, string fileName, string Projection, double[] geotrans);
        /// <summary>
        /// Write matrix to file directly
        /// Attention: Use it carefully!!!
        /// </summary>
        /// <param name="LCx">Write from XLC</param>
        /// <param name="LCy">Write from YLC</param>
        /// <param name="width">Write data column count</param>
        /// <param name="height">Write data row count</param>
        /// <param name="band">The write band</param>
        /// <param name="Data">Write data</param>
        /// <param name="fileName">data file</param>
        /// <returns></returns>
        public abstract bool WriteData2File(int LCx, int LCy, int width, int height, int band, byte[] Data, string fileName);

        /// <summary>
        /// Write matrix to file directly
        /// Attention: Use it carefully!!!
        /// </summary>
        /// <param name="LCx">Write from XLC</param>
        /// <param name="LCy">Write from YLC</param>
        /// <param name="width">Write data column count</param>
        /// <param name="height">Write data row count</param>
        /// <param name="band">The write band</param>
        /// <param name="Data">Write data</param>
        /// <param name="fileName">data file</param>
        /// <returns></returns>
        public abstract bool WriteData2File(int LCx, int LCy, int width, int height, int band, int[] Data, string fileName);

        /// <summary>
        /// Write matrix to file directly
        /// Attention: Use it carefully!!!
        /// </summary>
        /// <param name="LCx">Write from XLC</param>
        /// <param name="LCy">Write from YLC</param>
        /// <param name="width">Write data column count</param>
        /// <param name="height">Write data row count</param>
        /// <param name="band">The write band</param>
        /// <param name="Data">Write data</param>
        /// <param name="fileName">data file</param>
        /// <returns></returns>
        public abstract bool WriteData2File(int LCx, int LCy, int width, int height, int band, double[] Data, string fileName);

        /// <summary>
        /// Constructor function
        /// </summary>
        public RasterIO()
        {
            // Without a file, ds stays null, so the image accessors and read methods cannot be
            // used on this instance.
            __imagefile = "";
            // -1 marks that no image has been opened.
            __bandnumber = -1;
        }
        /// <summary>
        /// Constructor function
        /// </summary>
        /// <param name="filepath"></param>
        public RasterIO(string filepath)
        {
            Open(filepath);           
        }

        #region protected methods

        protected void ShowInfo()
        {
            Console.WriteLine("This project was used to operate file using GDAL!");
        }
        /// <summary>
        /// Open image file and return the handle;
        /// </summary>
        /// <param name="filepath">File path</param>      
        private void Open(string filepath)
        {
            // Drivers must be registered before Open can recognise any format.
            OSGeo.GDAL.Gdal.AllRegister();
            __imagefile = filepath;
            // Opened read-only; writing goes through WriteData2File, which reopens the file for
            // update.
            ds = OSGeo.GDAL.Gdal.Open(filepath, OSGeo.GDAL.Access.GA_ReadOnly);

            // Band count is read once at open time and cached.
            __bandnumber = ds.RasterCount;
        }

        #endregion

        #region accessor methods

        /// <summary>
        /// Image width
        /// Return the Dataset's width value
        /// </summary>
        public int ImageWidth
        {
            get
            {
                return ds.RasterXSize;
            }
        }
        /// <summary>
        /// Image height
        /// Return the Dataset's height value
        /// </summary>
        public int ImageHeight
        {
            get
            {
                return ds.RasterYSize;
            }
        }
        /// <summary>
        /// Image file original name
        /// </summary>
        public string ImageFile
        {
            get
            {
                return __imagefile;
            }
            set
            {
                __imagefile = value;
            }
        }
        /// <summary>
        /// Band count of the image
        /// </summary>
        public int BandCount
        {
            get
            {
                return __bandnumber;
            }
        }

        /// <summary>
        /// Projection information
        /// </summary>
        public string ProjectionInfo
        {
            get
            {
                return ds.GetProjection();
            }
        }
        /// <summary>
        /// Get the GeoTrans of the image files
        /// It represents the upper-left corner of the upper-left pixel.
        /// </summary>
        public double[] GeoTransform
        {
            get
            {
                double[] geotrans = new double[6];
                // Element 0 is the left x and element 3 the top y of the upper-left pixel;
                // elements 1 and 5 give pixel width and height.
                ds.GetGeoTransform(geotrans);
                return geotrans;
            }

        }
        /// <summary>
        /// Returns the value of NoData, if no-data value of the band dose not existed.
        /// The default NoData value is -9999;
        /// This class is not suit for the land classified image (land use image).
        /// </summary>
        public double NoData
        {
            get
            {
                double dfNoData;
                int hasNoDataValue;
                // Only band 1 is consulted, whatever band the caller later reads.
                ds.GetRasterBand(1).GetNoDataValue(out dfNoData, out hasNoDataValue);
                
                // A band value smaller in magnitude than 9999 is used as is; anything else,
                // including a large value such as -32768, falls back to -9999. For example, a band
                // no-data of 0 gives 0, and -32768 gives -9999.
                if (Math.Abs(dfNoData) < Math.Abs(__NoData))
                    return dfNoData;
                else
                    return __NoData;
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Gets the data type of the image file
        /// </summary>
        /// <param name="band">Band number of the image</param>
        /// <returns></returns>
        public RasterdataType GetBandValueType(int band)
        {
            Band fbnd = ds.GetRasterBand(band);
            // Complex types are reported as double, and every integer width falls through to the
            // default case.
            switch (fbnd.DataType)
            {
                case DataType.GDT_Unknown:
                case DataType.GDT_TypeCount:
                    { return RasterdataType.Ras_Unknown; }
                case DataType.GDT_Byte:
                    { return RasterdataType.Ras_Byte; }
                case DataType.GDT_Float32:
                case DataType.GDT_Float64:
                case DataType.GDT_CFloat32:
                case DataType.GDT_CFloat64:
                    { return RasterdataType.Ras_Double; }
                default:         // Unsigned Int16, Unsigned Int32, Int32, Int16
                    { return RasterdataType.Ras_Integer; }
            }
        }
        /// <summary>
        /// Get the maximum value of the band of the raster
        /// </summary>
        /// <param name="band">Band number of the image</param>
        /// <returns></returns>
        public double GetBandMaximumVal(int band)
        {
            Band fbnd = ds.GetRasterBand(band);
            double maxVal;
            int flag;
            // When the band stores no maximum (flag 0) GDAL gives a type default such as 255, so
            // the no-data value is returned instead and GetMaxWithoutNoData scans the band.
            fbnd.GetMaximum(out maxVal, out flag);

            return flag != 0 ? maxVal : __NoData;
        }
        /// <summary>
        /// Get the minimum value of the band of the raster
        /// </summary>
        /// <param name="band">Band number of the image</param>
        /// <returns></returns>
        public double GetBandMinimumVal(int band)
        {
            Band fbnd = ds.GetRasterBand(band);
            double minVal;
            int flag;
            fbnd.GetMinimum(out minVal, out flag);

            return flag != 0 ? minVal : __NoData;
        }
        /// <summary>
        /// Gets the act maximum value of the band of the raster
        /// </summary>
        /// <param name="bandNumb"></param>
        /// <returns></returns>
        public double GetMaxWithoutNoData(int bandNumb)
        {
            // Starting at -9999 means a band with no valid pixel returns -9999.
            double maxVal = -Math.Abs(__NoData);
            double tmpVal = GetBandMaximumVal(bandNumb);
            // The stored maximum is trusted only when it exists and is not itself a no-data value;
            // otherwise the whole band is scanned.
            if (Math.Abs(tmpVal) < Math.Abs(__NoData))
            {
                maxVal = tmpVal;
            }
            else
            {
                Band srcband = ds.GetRasterBand(bandNumb);
                int rw = ds.RasterXSize;
                int rh = ds.RasterYSize;
                // The whole band is read into memory as doubles: 8 bytes per pixel, so 10000 by
                // 10000 pixels needs about 800 MB.
                double[] orgVal = new double[rw * rh];
                CPLErr rdRs = srcband.ReadRaster(0, 0, rw, rh, orgVal, rw, rh, 0, 0);

                for (long n = 0; n < rw * rh; n++)
                {
                    // Pixels with magnitude 9999 or more are skipped as no-data.
                    if (orgVal[n] > maxVal && Math.Abs(orgVal[n]) < Math.Abs(__NoData))
                        maxVal = orgVal[n];
                }
            }
            return maxVal;
        }
        /// <summary>
        /// Gets the act minimum value of the band of the raster
        /// </summary>
        /// <param name="bandNumb"></param>
        /// <returns></returns>
        public double GetMinWithoutNoData(int bandNumb)
        {
            // Starting at 9999 means a band with no valid pixel returns 9999.
            double minVal = Math.Abs(__NoData);
            double tmpVal = GetBandMinimumVal(bandNumb);
            if (Math.Abs(tmpVal) < Math.Abs(__NoData))
            {
                minVal = tmpVal;
            }
            else
            {
                Band srcband = ds.GetRasterBand(bandNumb);
                int rw = ds.RasterXSize;
                int rh = ds.RasterYSize;
                double[] orgVal = new double[rw * rh];
                CPLErr rdRs = srcband.ReadRaster(0, 0, rw, rh, orgVal, rw, rh, 0, 0);

                for (long n = 0; n < rw * rh; n++)
                {
                    // Pixels with magnitude 9999 or more are skipped as no-data.
                    if (orgVal[n] < minVal && Math.Abs(orgVal[n]) < Math.Abs(__NoData))
                        minVal = orgVal[n];
                }
            }
            return minVal;
        }

        /// <summary>
        /// Gets the data of the raster specified by the band number.
        /// </summary>
        /// <param name="bandNumber">The number of the band that ready to get the data</param>
        /// <param name="outputData">The data to get/output</param>
        public void getBandData(int bandNumber, out double[,] outputData)
        {
            Band fbnd = ds.GetRasterBand(bandNumber);
            int xSize = ds.RasterXSize;
            int ySize = ds.RasterYSize;
            double[] OneData = new double[xSize * ySize];

            // Reads the whole band at full resolution; a failed read is reported as an invalid
            // band number.
            CPLErr rdRs = fbnd.ReadRaster(0, 0, xSize, ySize, OneData, xSize, ySize, 0, 0);
            if (rdRs == CPLErr.CE_None)
            {
                // The result is indexed [x, y], the same layout SaveData2File expects.
                outputData = ReshapeMatrix<double>(OneData, xSize, ySize);
            }
            else
            {
                throw new Exception("Invalid band number, please check!");
            }
        }
        /// <summary>
        /// Gets the data of the raster specified by the band number.
        /// </summary>
        /// <param name="bandNumber">The number of the band that ready to get the data</param>
        /// <param name="outputData">The data to get/output</param>
        public void getBandData(int bandNumber, out byte[,] outputData)
        {
            Band fbnd = ds.GetRasterBand(bandNumber);
            int xSize = ds.RasterXSize;
            int ySize = ds.RasterYSize;
            byte[] OneData = new byte[xSize * ySize];

            CPLErr rdRs = fbnd.ReadRaster(0, 0, xSize, ySize, OneData, xSize, ySize, 0, 0);
            if (rdRs == CPLErr.CE_None)
            {
                outputData = ReshapeMatrix<byte>(OneData, xSize, ySize);
            }
            else
            {
                throw new Exception("Invalid band number, please check!");
            }
        }
        /// <summary>
        /// Gets the data of the raster specified by the band number.
        /// </summary>
        /// <param name="bandNumber">The number of the band that ready to get the data</param>
        /// <param name="outputData">The data to get/output</param>
        public void getBandData(int bandNumber, out int[,] outputData)
        {
            Band fbnd = ds.GetRasterBand(bandNumber);
            int xSize = ds.RasterXSize;
            int ySize = ds.RasterYSize;
            int[] OneData = new int[xSize * ySize];

            CPLErr rdRs = fbnd.ReadRaster(0, 0, xSize, ySize, OneData, xSize, ySize, 0, 0);
            if (rdRs == CPLErr.CE_None)
            {
                outputData = ReshapeMatrix<int>(OneData, xSize, ySize);
            }
            else
            {
                throw new Exception("Invalid band number, please check!");
            }
        }
        /// <summary>
        /// Reads the data of all bands of the image, returns a two-dimension array.
        /// </summary>
        /// <returns></returns>
        public bool getAllBandsData(out int[,] outputData)
        {
            int xSize = ds.RasterXSize;
            int ySize = ds.RasterYSize;
            int band_count = ds.RasterCount;
            // Each row holds one band with its pixels laid end to end, so band b, column x, row y
            // is outputData[b - 1, y * xSize + x].
            outputData = new int[band_count, xSize * ySize];
            int[] tmpData = new int[xSize * ySize];

            for (int i = 0; i < band_count; i++)
            {
                Band srcband = ds.GetRasterBand(i + 1);
                double maxVal = 0.0;
                int flag = 0;
                // The maximum is only logged for debugging and does not affect what is returned.
                srcband.GetMaximum(out maxVal, out flag);
                Debug.WriteLine("maximum of Band " + (i + 1) + " Value is " + maxVal);
                // Pixels are converted to int as they are read, so fractional values from float
                // bands are lost.
                CPLErr rdRs = srcband.ReadRaster(0, 0, xSize, ySize, tmpData, xSize, ySize, 0, 0);
                if (rdRs == CPLErr.CE_None)
                {
                    for (int j = 0; j < xSize * ySize; j++)
                        outputData[i, j] = tmpData[j];
                }
                else
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Reads the data of all bands of the image, returns a two-dimension array.
        /// It was organized be reading every pixel by band order (BSQ)
        /// </summary>
        /// <returns></returns>
        public bool getAllBandsData(out byte[,] outputData)
        {
            int xSize = ds.RasterXSize;
            int ySize = ds.RasterYSize;
            int band_count = ds.RasterCount;
            outputData = new byte[band_count, xSize * ySize];
            byte[] tmpData = new byte[xSize * ySize];

            for (int i = 0; i < band_count; i++)
            {
                Band srcband = ds.GetRasterBand(i + 1);
                CPLErr rdRs = srcband.ReadRaster(0, 0, xSize, ySize, tmpData, xSize, ySize, 0, 0);
                if (rdRs == CPLErr.CE_None)
                {
                    for (int j = 0; j < xSize * ySize; j++)
                        outputData[i, j] = tmpData[j];
                }
                else
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Reads the data of all bands of the image, returns a two-dimension array.
        /// It was organized be reading every pixel by band order (BSQ)
        /// </summary>
        /// <returns></returns>
        public bool getAllBandsData(out double[,] outputData)
        {
            int xSize = ds.RasterXSize;
            int ySize = ds.RasterYSize;
            int band_count = ds.RasterCount;
            outputData = new double[band_count, xSize * ySize];
            double[] tmpData = new double[xSize * ySize];

            for (int i = 0; i < band_count; i++)
            {
                Band srcband = ds.GetRasterBand(i + 1);
                CPLErr rdRs = srcband.ReadRaster(0, 0, xSize, ySize, tmpData, xSize, ySize, 0, 0);
                if (rdRs == CPLErr.CE_None)
                {
                    for (int j = 0; j < xSize * ySize; j++)
                        outputData[i, j] = tmpData[j];
                }
                else
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Reads the data of all bands of the image, returns a two-dimension array.
        /// It was organized be reading every pixel by band order (BSQ)
        /// </summary>
        /// <returns></returns>
        public bool getAllBandsDatabyRect(int leftX, int leftY, int width, int height, out int[,] outputData)
        {
            int band_count = ds.RasterCount;
            // The rectangle must fit inside the image, or ReadRaster fails and the method returns
            // false.
            outputData = new int[band_count, width * height];
            int[] tmpData = new int[width * height];

            for (int i = 0; i < band_count; i++)
            {
                Band srcband = ds.GetRasterBand(i + 1);
                double maxVal = 0.0;
                int flag = 0;
                // The maximum is fetched but never used.
                srcband.GetMaximum(out maxVal, out flag);
                CPLErr rdRs = srcband.ReadRaster(leftX, leftY, width, height, tmpData, width, height, 0, 0);
                if (rdRs == CPLErr.CE_None)
                {
                    for (int j = 0; j < width * height; j++)
                        outputData[i, j] = tmpData[j];
                }
                else
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Create an image with a given width, height and band numbers 
        /// with whether projection and geotrans are included or not
        /// </summary>
        /// <param name="width">Image columns</param>
        /// <param name="height">Image rows</param>
        /// <param name="band">Band Count of the image</param>
        /// <param name="dataType">DataType of the Image</param>
        /// <param name="Projection">Projection</param>
        /// <param name="geotrans">Geotrans</param>
        /// <param name="fileName">File to Create</param>
        /// <returns></returns>
        public bool CreateImage(int width, int height, int band, DataType dataType,
            string fileName, string Projection, double[] geotrans)
        {
            try
            {
                OSGeo.GDAL.Gdal.AllRegister();
                Driver driver = Gdal.GetDriverByName("GTiff");
                // Only a lower-case ".img" extension selects the HFA driver; every other name
                // produces a GeoTIFF.
                if (Path.GetExtension(fileName) == ".img") driver = Gdal.GetDriverByName("HFA");
                // The local ds hides the field, so the open image of this instance is left as it
                // is.
                Dataset ds = driver.Create(fileName, width, height, band, dataType, null);
                ds.SetProjection(Projection);
                ds.SetGeoTransform(geotrans);
                // Closed here so the file is on disk and can be opened for update by
                // WriteData2File.
                ds.Dispose();
                return true;
            }
            catch
            {
                return false;
            }

        }
        /// <summary>
        /// Reads data of the image with specified section rectangle.
        /// byte type
        /// </summary>
        /// <param name="leftX">Start X</param>
        /// <param name="leftY">Start Y</param>
        /// <param name="width">Width to read</param>
        /// <param name="height">Height to read</param>
        /// <param name="outputData">data byte[BandCount, width * height]</param>
        /// <returns></returns>
        public bool getAllBandsDatabyRect(int leftX, int leftY, int width, int height, out byte[,] outputData)
        {
            int band_count = ds.RasterCount;
            // The rectangle must fit inside the image, or ReadRaster fails and the method returns
            // false.
            outputData = new byte[band_count, width * height];
            byte[] tmpData = new byte[width * height];

            for (int i = 0; i < band_count; i++)
            {

                Band srcband = ds.GetRasterBand(i + 1);
                CPLErr rdRs = srcband.ReadRaster(leftX, leftY, width, height, tmpData, width, height, 0, 0);
                if (rdRs == CPLErr.CE_None)
                {
                    for (int j = 0; j < width * height; j++)
                        outputData[i, j] = tmpData[j];
                }
                else
                    return false;
            }
            return true;

        }
        /// <summary>
        /// Reads data of the image with specified section according to given x, y, width, height of the band.
        /// double type
        /// </summary>
        /// <param name="leftX">Start X</param>
        /// <param name="leftY">Start Y</param>
        /// <param name="width">Width to read</param>
        /// <param name="height">Height to read</param>
        /// <param name="outputData">outputData</param>
        /// <returns></returns>
        public bool getAllBandsDatabyRect(int leftX, int leftY, int width, int height, out double[,] outputData)
        {
            int band_count = ds.RasterCount;
            // The rectangle must fit inside the image, or ReadRaster fails and the method returns
            // false.
            outputData = new double[band_count, width * height];
            double[] tmpData = new double[width * height];

            for (int i = 0; i < band_count; i++)
            {
                Band srcband = ds.GetRasterBand(i + 1);
                CPLErr rdRs = srcband.ReadRaster(leftX, leftY, width, height, tmpData, width, height, 0, 0);
                if (rdRs == CPLErr.CE_None)
                {
                    for (int j = 0; j < width * height; j++)
                        outputData[i, j] = tmpData[j];
                }
                else
                    return false;
            }
            return true;
        }

        #endregion

        #region private auxiliary methods

        /// <summary>
        /// This method is used to reshape the vector into a matrix, column by column.
        /// </summary>
        /// <typeparam name="T">Value type</typeparam>
        /// <param name="Matrix">Vector to reshape</param>
        /// <param name="xSize">The column number of the matrix</param>
        /// <param name="ySize">The row number of the matrix</param>
        /// <returns></returns>
        protected T[,] ReshapeMatrix<T>(T[] Matrix, int xSize, int ySize)
        {
            long xLen = Matrix.LongLength;
            T[,] Value = new T[xSize, ySize];

            // Both sizes must multiply to the vector length, or nothing is copied.
            if (xLen != xSize * ySize)
            {
                throw new Exception("The rows and columns number should consistent with the matrix you want to reshape!");
            }

            for (int n1 = 0; n1 < xSize; n1++)
            {
                for (int n2 = 0; n2 < ySize; n2++)
                {
                    // Source is rows laid end to end: element (x, y) is at y * xSize + x. For
                    // xSize 3, element 4 becomes Value[1, 1].
                    Value[n1, n2] = Matrix[n2 * xSize + n1];
                }
            }

            return Value;
        }
        /// <summary>
        /// This method is used to reshape the matrix into an vector, column by column.
        /// </summary>
        /// <typeparam name="T">Value type</typeparam>
        /// <param name="Matrix">Matrix to reshape</param>
        /// <param name="xSize">The column number of the matrix</param>
        /// <param name="ySize">The row number of the matrix</param>
        /// <returns></returns>
        protected T[] InvReshapeMatrix<T>(T[,] Matrix, int xSize, int ySize)
        {            
            // Matrix must be at least xSize by ySize, or indexing throws.
            T[] Value = new T[xSize * ySize];

            for (int n1 = 0; n1 < xSize; n1++)
            {
                for (int n2 = 0; n2 < ySize; n2++)
                {                    
                    // The exact inverse of ReshapeMatrix: Value[1, 1] with xSize 3 lands at index
                    // 4.
                    Value[n1 + n2 * xSize] = Matrix[n1, n2];
                }
            }

            return Value;
        }

        #endregion
    }
}
