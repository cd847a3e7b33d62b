/*
 * Writes numeric grids to Erdas Imagine files through GDAL's HFA driver, in two ways. The
 * SaveData2File overloads create a new one-band file from a whole two-dimensional array, with its
 * projection and geotransform. The WriteData2File overloads open an existing file for update and
 * write one block into a chosen band. The overloads differ only in element type and the matching
 * GDAL pixel type. A failure inside the write gives false, while a missing HFA driver makes the
 * save overloads throw.
 */
using System;
using OSGeo.GDAL;

namespace PRINORIA.DataIO
{
    public class IMGIO : RasterIO
    {
        #region Constructor
        public IMGIO()
            : base() { }
        public IMGIO(string filepath) : base(filepath) { }
        #endregion

        #region Save to file
        /// <summary>
        /// The first array index is taken as the column (x) and the second as the row (y). For
        /// example, a double[3,2] gives a raster 3 pixels wide and 2 high, with six values in all.
        /// Values are stored as 32-bit floats, so they keep only single precision.
        /// </summary>
        public override bool SaveData2File(double[,] Data, string fileName, string Projection, double[] geotrans)
        {
            Driver driver = Gdal.GetDriverByName("HFA");
            if (driver == null) throw new Exception("The Erdas Imagine file is not supported!");
            int width = Data.GetUpperBound(0) + 1;
            int height = Data.GetUpperBound(1) + 1;
            // The base class's InvReshapeMatrix turns the grid into the one-dimensional buffer
            // that WriteRaster takes.
            double[] temData = InvReshapeMatrix(Data, width, height);
            Dataset ds = null;
            try
            {
                ds = driver.Create(fileName, width, height, 1, DataType.GDT_Float32, null);
                ds.SetProjection(Projection);
                ds.SetGeoTransform(geotrans);
                ds.WriteRaster(0, 0, width, height, temData, width, height, 1, 0, 0, 0);
                // Disposing closes the dataset, which is when GDAL finishes writing it to disk.
                // The catch also disposes any dataset that was created before the error.
                ds.Dispose();
                return true;
            }
            catch { if (ds != null) ds.Dispose(); return false; }
        }

        /// <summary>
        /// Follows the same steps as the double overload, but stores 8-bit unsigned values.
        /// </summary>
        public override bool SaveData2File(byte[,] Data, string fileName, string Projection, double[] geotrans)
        {
            Driver driver = Gdal.GetDriverByName("HFA");
            if (driver == null) throw new Exception("The erdas imagine file is not supported!");
            int width = Data.GetUpperBound(0) + 1;
            int height = Data.GetUpperBound(1) + 1;
            byte[] temData = InvReshapeMatrix(Data, width, height);
            Dataset ds = null;
            try
            {
                ds = driver.Create(fileName, width, height, 1, DataType.GDT_Byte, null);
                ds.SetProjection(Projection);
                ds.SetGeoTransform(geotrans);
                ds.WriteRaster(0, 0, width, height, temData, width, height, 1, 0, 0, 0);
                ds.Dispose();
                return true;
            }
            catch { if (ds != null) ds.Dispose(); return false; }
        }
        /// <summary>
        /// Follows the same steps as the double overload, but stores 32-bit signed integers.
        /// </summary>
        public override bool SaveData2File(int[,] Data, string fileName, string Projection, double[] geotrans)
        {
            Driver driver = Gdal.GetDriverByName("HFA");
            if (driver == null) throw new Exception("The Erdas Imagine file is not supported!");
            int width = Data.GetUpperBound(0) + 1;
            int height = Data.GetUpperBound(1) + 1;
            int[] temData = InvReshapeMatrix(Data, width, height);
            Dataset ds = null;
            try
            {
                ds = driver.Create(fileName, width, height, 1, DataType.GDT_Int32, null);
                ds.SetProjection(Projection);
                ds.SetGeoTransform(geotrans);
                ds.WriteRaster(0, 0, width, height, temData, width, height, 1, 0, 0, 0);
                ds.Dispose();
                return true;
            }
            catch { if (ds != null) ds.Dispose(); return false; }
        }
        #endregion

        #region WriteData2File
        /// <summary>
        /// The file must already exist and contain the given band, which GDAL counts from 1. The
        /// block starts at pixel column LCx and row LCy, and Data holds width times height values,
        /// row by row.
        /// </summary>
        public override bool WriteData2File(int LCx, int LCy, int width, int height, int band, byte[] Data, string fileName)
        {
            Driver driver = Gdal.GetDriverByName("HFA");
            Dataset ds = Gdal.Open(fileName, Access.GA_Update);
            try
            {
                // The buffer size equals the window size, so GDAL does no resampling. The zero
                // spacings tell GDAL to use its packed default layout.
                ds.WriteRaster(LCx, LCy, width, height, Data, width, height, 1, new int[] { band }, 0, 0, 0);
                ds.Dispose();
                return true;
            }
            catch { ds.Dispose(); return false; }
        }
        public override bool WriteData2File(int LCx, int LCy, int width, int height, int band, int[] Data, string fileName)
        {
            Driver driver = Gdal.GetDriverByName("HFA");
            Dataset ds = Gdal.Open(fileName, Access.GA_Update);
            try
            {
                ds.WriteRaster(LCx, LCy, width, height, Data, width, height, 1, new int[] { band }, 0, 0, 0);
                ds.Dispose();
                return true;
            }
            catch { ds.Dispose(); return false; }
        }
        public override bool WriteData2File(int LCx, int LCy, int width, int height, int band, double[] Data, string fileName)
        {
            Driver driver = Gdal.GetDriverByName("HFA");
            Dataset ds = Gdal.Open(fileName, Access.GA_Update);
            try
            {
                ds.WriteRaster(LCx, LCy, width, height, Data, width, height, 1, new int[] { band }, 0, 0, 0);
                ds.Dispose();
                return true;
            }
            catch { ds.Dispose(); return false; }
        }
        #endregion
    }
}
