/*
 * Writes raster data to GeoTIFF files through GDAL for the abstract write methods of RasterIO.
 * Each SaveData2File overload flattens a [column, row] matrix with InvReshapeMatrix into a
 * row-major vector. It then creates a new single-band file whose pixel type matches the array
 * (Float64, Byte or Int32) and sets its projection and geotransform. Each WriteData2File overload
 * opens an existing file for update and writes a flat rectangle of values into one band, so the
 * file must already exist, for example from CreateImage. GDAL failures come back as false; a
 * missing GTiff driver throws instead.
 */
using System;
using System.IO;
using OSGeo.GDAL;

namespace PRINORIA.DataIO
{
    /// <summary>
    /// This class provides some methods to operate tif data
    /// </summary>
    public class TIFFIO : RasterIO
    {
        /// <summary>
        /// Leaves no dataset open; the save and write methods take their own file name and do not
        /// need one.
        /// </summary>
        public TIFFIO()
            : base()
        {

        }

        /// <summary>
        /// Opens the file read-only through the base class, so the reading members work as well.
        /// </summary>
        public TIFFIO(string filepath)
            : base(filepath)
        {

        }

        #region public methods
        public override bool SaveData2File(double[,] Data, string fileName, string Projection, double[] geotrans)
        {
            Driver gtiff = Gdal.GetDriverByName("GTiff");
            if (gtiff == null) throw new Exception("The tiff file is not supported!");

            // The first dimension is the column count, because ReshapeMatrix builds arrays as [x,
            // y]; a Data[3, 2] array gives width 3 and height 2.
            int width = Data.GetUpperBound(0) + 1;
            int height = Data.GetUpperBound(1) + 1;
            // Data[n1, n2] goes to n1 + n2 * width, so for width 3, Data[2, 1] lands at index 5,
            // the last pixel of the second row.
            double[] OneData = InvReshapeMatrix<double>(Data, width, height);

            Dataset ds = null;
            try
            {           
                ds = gtiff.Create(fileName, width, height, 1, DataType.GDT_Float64, null);

                ds.SetProjection(Projection);
                ds.SetGeoTransform(geotrans);
                // The buffer size equals the window, so no resampling occurs, and the zero
                // spacings let GDAL assume a tightly packed buffer.
                ds.WriteRaster(0, 0, width, height, OneData, width, height, 1, 0, 0, 0);
                // Closing the dataset flushes the pixels and metadata to disk before success is
                // reported.
                ds.Dispose();
                return true;
            }
            catch
            {
                // Any GDAL failure is reported only as false; a dataset created before the failure
                // is closed.
                if (ds != null) ds.Dispose();
                return false;
            }
        }
        public override bool SaveData2File(byte[,] Data, string fileName, string Projection, double[] geotrans)
        {
            Driver gtiff = Gdal.GetDriverByName("GTiff");
            if (gtiff == null) throw new Exception("The tiff file is not supported!");

            int width = Data.GetUpperBound(0) + 1;
            int height = Data.GetUpperBound(1) + 1;
            byte[] OneData = InvReshapeMatrix<byte>(Data, width, height);

            Dataset ds = null;
            try
            {
                ds = gtiff.Create(fileName, width, height, 1, DataType.GDT_Byte, null);

                ds.SetProjection(Projection);
                ds.SetGeoTransform(geotrans);
                ds.WriteRaster(0, 0, width, height, OneData, width, height, 1, 0, 0, 0);
                ds.Dispose();

                return true;
            }
            catch
            {
                if (ds != null) ds.Dispose();
                return false;
            }
        }
        public override bool SaveData2File(int[,] Data, string fileName, string Projection, double[] geotrans)
        {
            Driver gtiff = Gdal.GetDriverByName("GTiff");
            if (gtiff == null) throw new Exception("The tiff file is not supported!");

            int width = Data.GetUpperBound(0) + 1;
            int height = Data.GetUpperBound(1) + 1;
            int[] OneData = InvReshapeMatrix<int>(Data, width, height);

            Dataset ds = null;
            try
            {
                // Int32 matches the int buffer, so values are stored without narrowing.
                ds = gtiff.Create(fileName, width, height, 1, DataType.GDT_Int32, null);

                ds.SetProjection(Projection);
                ds.SetGeoTransform(geotrans);
                ds.WriteRaster(0, 0, width, height, OneData, width, height, 1, 0, 0, 0);
                ds.Dispose();

                return true;
            }
            catch
            {
                if (ds != null) ds.Dispose();
                return false;
            }
        }
        public override bool WriteData2File(int LCx, int LCy, int width, int height, int band, byte[] Data, string fileName)
        {
            Driver gtiff = Gdal.GetDriverByName("GTiff");
            // Opening for update keeps the file's existing size, type, projection and other bands.
            Dataset ds = Gdal.Open(fileName, Access.GA_Update);

            try
            {
                // Values are taken row-major from Data into the given 1-based band; with LCx 10,
                // LCy 5 and width 4, Data[0..3] fills row 5, columns 10 to 13, and Data[4..7]
                // fills row 6.
                ds.WriteRaster(LCx, LCy, width, height, Data, width, height, 1, new int[] { band }, 0, 0, 0);
                ds.Dispose();

                return true;
            }
            catch
            {
                // The handle is closed on failure too, so the file is not left open.
                ds.Dispose();
                return false;
            }
        }
        public override bool WriteData2File(int LCx, int LCy, int width, int height, int band, int[] Data, string fileName)
        {
            Driver gtiff = Gdal.GetDriverByName("GTiff");
            Dataset ds = Gdal.Open(fileName, Access.GA_Update);

            try
            {
                ds.WriteRaster(LCx, LCy, width, height, Data, width, height, 1, new int[] { band }, 0, 0, 0);
                ds.Dispose();

                return true;
            }
            catch
            {
                ds.Dispose();
                return false;
            }
        }
        public override bool WriteData2File(int LCx, int LCy, int width, int height, int band, double[] Data, string fileName)
        {
            Driver gtiff = Gdal.GetDriverByName("GTiff");
            Dataset ds = Gdal.Open(fileName, Access.GA_Update);

            try
            {
                ds.WriteRaster(LCx, LCy, width, height, Data, width, height, 1, new int[] { band }, 0, 0, 0);
                ds.Dispose();

                return true;
            }
            catch
            {
                ds.Dispose();
                return false;
            }
        }
        #endregion
    }
}
