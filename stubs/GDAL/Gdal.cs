// Stands in for GDAL's C# bindings (namespace OSGeo.GDAL, assembly gdal_csharp) over Debian's
// libgdal (libgdal.so.32, GDAL 3.6): each member calls the GDAL C API. Only the members the
// program calls are here. As the bindings do, a GDAL error of class CE_Failure or CE_Fatal
// raised by a call is thrown as an ApplicationException.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace OSGeo.GDAL
{
    public enum Access { GA_ReadOnly = 0, GA_Update = 1 }

    /// <summary>
    /// Only CE_None is named in this stub. GDAL's CPLErr also names CE_Debug (1), CE_Warning (2),
    /// CE_Failure (3) and CE_Fatal (4), and here these come back as unnamed values.
    /// </summary>
    public enum CPLErr { CE_None = 0 }

    /// <summary>GDALDataType, as numbered by GDAL 3.6.</summary>
    public enum DataType
    {
        /// <summary>
        /// GDAL 3.6 also has GDT_UInt64 (12) and GDT_Int64 (13), which this stub leaves unnamed, so
        /// bands of those types give bare numbers.
        /// </summary>
        GDT_Unknown = 0, GDT_Byte = 1, GDT_UInt16 = 2, GDT_Int16 = 3, GDT_UInt32 = 4, GDT_Int32 = 5,
        GDT_Float32 = 6, GDT_Float64 = 7, GDT_CInt16 = 8, GDT_CInt32 = 9, GDT_CFloat32 = 10,
        GDT_CFloat64 = 11, GDT_TypeCount = 14
    }

    /// <summary>
    /// This stub names only four of GDAL's colour interpretations. Others, such as GCI_Undefined
    /// (0) and GCI_GrayIndex (1), come back as unnamed values.
    /// </summary>
    public enum ColorInterp { GCI_PaletteIndex = 2, GCI_RedBand = 3, GCI_GreenBand = 4, GCI_BlueBand = 5 }

    public static class Gdal
    {
        public static void AllRegister()
        {
            Native.GDALAllRegister();
        }

        /// <summary>The dataset, or null when GDAL gives none without raising an error.</summary>
        public static Dataset Open(string utf8_path, Access eAccess)
        {
            Native.CPLErrorReset();
            IntPtr h = Native.GDALOpen(utf8_path, eAccess);
            Native.Check();
            return h == IntPtr.Zero ? null : new Dataset(h);
        }

        public static Driver GetDriverByName(string name)
        {
            IntPtr h = Native.GDALGetDriverByName(name);
            return h == IntPtr.Zero ? null : new Driver(h);
        }
    }

    public class Driver
    {
        private readonly IntPtr __handle;

        internal Driver(IntPtr handle) { __handle = handle; }

        private HandleRef Ref { get { return new HandleRef(this, __handle); } }

        public Dataset Create(string utf8_path, int xsize, int ysize, int bands, DataType eType, string[] options)
        {
            string[] list = null;
            if (options != null)
            {
                // GDAL reads a NULL-terminated list.
                list = new string[options.Length + 1];
                options.CopyTo(list, 0);
            }
            Native.CPLErrorReset();
            IntPtr h = Native.GDALCreate(Ref, utf8_path, xsize, ysize, bands, eType, list);
            Native.Check();
            return h == IntPtr.Zero ? null : new Dataset(h);
        }
    }

    /// <summary>An open GDAL dataset; closed (flushed to disk) by Dispose or when collected.</summary>
    public class Dataset : IDisposable
    {
        private IntPtr __handle;

        internal Dataset(IntPtr handle) { __handle = handle; }

        // Keeps this wrapper (and so the open dataset) alive while GDAL works on the handle.
        private HandleRef Ref { get { return new HandleRef(this, __handle); } }

        ~Dataset() { Close(); }

        public void Dispose()
        {
            Close();
            GC.SuppressFinalize(this);
        }

        private void Close()
        {
            if (__handle != IntPtr.Zero)
            {
                Native.GDALClose(__handle);
                __handle = IntPtr.Zero;
            }
        }

        public int RasterCount { get { return Native.GDALGetRasterCount(Ref); } }
        public int RasterXSize { get { return Native.GDALGetRasterXSize(Ref); } }
        public int RasterYSize { get { return Native.GDALGetRasterYSize(Ref); } }

        public Band GetRasterBand(int nBand)
        {
            Native.CPLErrorReset();
            IntPtr h = Native.GDALGetRasterBand(Ref, nBand);
            Native.Check();
            return h == IntPtr.Zero ? null : new Band(this, h);
        }

        public string GetProjection()
        {
            return Native.ToString(Native.GDALGetProjectionRef(Ref));
        }

        public CPLErr SetProjection(string prj)
        {
            Native.CPLErrorReset();
            CPLErr err = Native.GDALSetProjection(Ref, prj);
            Native.Check();
            return err;
        }

        public void GetGeoTransform(double[] argout)
        {
            Native.GDALGetGeoTransform(Ref, argout);
        }

        public CPLErr SetGeoTransform(double[] argin)
        {
            Native.CPLErrorReset();
            CPLErr err = Native.GDALSetGeoTransform(Ref, argin);
            Native.Check();
            return err;
        }

        // Writes buffer (bufXSize x bufYSize values, rows end to end) into the window of band
        // `band`; pixelSpace, lineSpace and bandSpace are byte spacings, 0 meaning packed.
        public CPLErr WriteRaster(int xOff, int yOff, int xSize, int ySize, byte[] buffer, int bufXSize, int bufYSize, int band, int pixelSpace, int lineSpace, int bandSpace)
        {
            return Write(xOff, yOff, xSize, ySize, buffer, bufXSize, bufYSize, DataType.GDT_Byte, 1, new int[] { band }, pixelSpace, lineSpace, bandSpace);
        }

        public CPLErr WriteRaster(int xOff, int yOff, int xSize, int ySize, int[] buffer, int bufXSize, int bufYSize, int band, int pixelSpace, int lineSpace, int bandSpace)
        {
            return Write(xOff, yOff, xSize, ySize, buffer, bufXSize, bufYSize, DataType.GDT_Int32, 1, new int[] { band }, pixelSpace, lineSpace, bandSpace);
        }

        public CPLErr WriteRaster(int xOff, int yOff, int xSize, int ySize, double[] buffer, int bufXSize, int bufYSize, int band, int pixelSpace, int lineSpace, int bandSpace)
        {
            return Write(xOff, yOff, xSize, ySize, buffer, bufXSize, bufYSize, DataType.GDT_Float64, 1, new int[] { band }, pixelSpace, lineSpace, bandSpace);
        }

        // As in GDAL's bindings: writes bandCount bands, those listed in bandMap (bands
        // 1..bandCount when it is null), from buffer holding one band after another.
        public CPLErr WriteRaster(int xOff, int yOff, int xSize, int ySize, byte[] buffer, int bufXSize, int bufYSize, int bandCount, int[] bandMap, int pixelSpace, int lineSpace, int bandSpace)
        {
            return Write(xOff, yOff, xSize, ySize, buffer, bufXSize, bufYSize, DataType.GDT_Byte, bandCount, bandMap, pixelSpace, lineSpace, bandSpace);
        }

        public CPLErr WriteRaster(int xOff, int yOff, int xSize, int ySize, int[] buffer, int bufXSize, int bufYSize, int bandCount, int[] bandMap, int pixelSpace, int lineSpace, int bandSpace)
        {
            return Write(xOff, yOff, xSize, ySize, buffer, bufXSize, bufYSize, DataType.GDT_Int32, bandCount, bandMap, pixelSpace, lineSpace, bandSpace);
        }

        public CPLErr WriteRaster(int xOff, int yOff, int xSize, int ySize, double[] buffer, int bufXSize, int bufYSize, int bandCount, int[] bandMap, int pixelSpace, int lineSpace, int bandSpace)
        {
            return Write(xOff, yOff, xSize, ySize, buffer, bufXSize, bufYSize, DataType.GDT_Float64, bandCount, bandMap, pixelSpace, lineSpace, bandSpace);
        }

        private CPLErr Write(int xOff, int yOff, int xSize, int ySize, Array buffer, int bufXSize, int bufYSize, DataType type, int bandCount, int[] bandMap, int pixelSpace, int lineSpace, int bandSpace)
        {
            GCHandle pin = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            try
            {
                Native.CPLErrorReset();
                CPLErr err = Native.GDALDatasetRasterIO(Ref, 1, xOff, yOff, xSize, ySize, pin.AddrOfPinnedObject(),
                    bufXSize, bufYSize, type, bandCount, bandMap, pixelSpace, lineSpace, bandSpace);
                Native.Check();
                return err;
            }
            finally
            {
                pin.Free();
            }
        }
    }

    /// <summary>A band of a dataset; it keeps its dataset open while it is reachable.</summary>
    public class Band
    {
        private readonly Dataset __dataset;
        private readonly IntPtr __handle;

        internal Band(Dataset dataset, IntPtr handle)
        {
            __dataset = dataset;
            __handle = handle;
        }

        private HandleRef Ref { get { return new HandleRef(this, __handle); } }

        public int XSize { get { return Native.GDALGetRasterBandXSize(Ref); } }
        public int YSize { get { return Native.GDALGetRasterBandYSize(Ref); } }
        public DataType DataType { get { return Native.GDALGetRasterDataType(Ref); } }

        public ColorInterp GetRasterColorInterpretation()
        {
            return Native.GDALGetRasterColorInterpretation(Ref);
        }

        public void GetMaximum(out double val, out int hasval)
        {
            val = Native.GDALGetRasterMaximum(Ref, out hasval);
        }

        public void GetMinimum(out double val, out int hasval)
        {
            val = Native.GDALGetRasterMinimum(Ref, out hasval);
        }

        public void GetNoDataValue(out double val, out int hasval)
        {
            val = Native.GDALGetRasterNoDataValue(Ref, out hasval);
        }

        // Reads the window into buffer, resampled to bufXSize x bufYSize and converted to the
        // buffer's type; pixelSpace and lineSpace are byte spacings, 0 meaning packed.
        public CPLErr ReadRaster(int xOff, int yOff, int xSize, int ySize, byte[] buffer, int bufXSize, int bufYSize, int pixelSpace, int lineSpace)
        {
            return Read(xOff, yOff, xSize, ySize, buffer, bufXSize, bufYSize, DataType.GDT_Byte, pixelSpace, lineSpace);
        }

        public CPLErr ReadRaster(int xOff, int yOff, int xSize, int ySize, int[] buffer, int bufXSize, int bufYSize, int pixelSpace, int lineSpace)
        {
            return Read(xOff, yOff, xSize, ySize, buffer, bufXSize, bufYSize, DataType.GDT_Int32, pixelSpace, lineSpace);
        }

        public CPLErr ReadRaster(int xOff, int yOff, int xSize, int ySize, double[] buffer, int bufXSize, int bufYSize, int pixelSpace, int lineSpace)
        {
            return Read(xOff, yOff, xSize, ySize, buffer, bufXSize, bufYSize, DataType.GDT_Float64, pixelSpace, lineSpace);
        }

        private CPLErr Read(int xOff, int yOff, int xSize, int ySize, Array buffer, int bufXSize, int bufYSize, DataType type, int pixelSpace, int lineSpace)
        {
            GCHandle pin = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            try
            {
                Native.CPLErrorReset();
                CPLErr err = Native.GDALRasterIO(Ref, 0, xOff, yOff, xSize, ySize, pin.AddrOfPinnedObject(),
                    bufXSize, bufYSize, type, pixelSpace, lineSpace);
                Native.Check();
                return err;
            }
            finally
            {
                pin.Free();
            }
        }
    }

    internal static class Native
    {
        private const string Lib = "libgdal.so.32";

        [DllImport(Lib)] internal static extern void GDALAllRegister();
        [DllImport(Lib)] internal static extern IntPtr GDALOpen(string pszFilename, Access eAccess);
        [DllImport(Lib)] internal static extern IntPtr GDALGetDriverByName(string pszName);
        [DllImport(Lib)] internal static extern IntPtr GDALCreate(HandleRef hDriver, string pszFilename, int nXSize, int nYSize, int nBands, DataType eBandType, string[] papszOptions);
        [DllImport(Lib)] internal static extern void GDALClose(IntPtr hDS);
        [DllImport(Lib)] internal static extern int GDALGetRasterCount(HandleRef hDS);
        [DllImport(Lib)] internal static extern int GDALGetRasterXSize(HandleRef hDS);
        [DllImport(Lib)] internal static extern int GDALGetRasterYSize(HandleRef hDS);
        [DllImport(Lib)] internal static extern IntPtr GDALGetRasterBand(HandleRef hDS, int nBandId);
        [DllImport(Lib)] internal static extern IntPtr GDALGetProjectionRef(HandleRef hDS);
        [DllImport(Lib)] internal static extern CPLErr GDALSetProjection(HandleRef hDS, string pszProjection);
        [DllImport(Lib)] internal static extern CPLErr GDALGetGeoTransform(HandleRef hDS, [Out] double[] padfTransform);
        [DllImport(Lib)] internal static extern CPLErr GDALSetGeoTransform(HandleRef hDS, double[] padfTransform);
        [DllImport(Lib)] internal static extern CPLErr GDALDatasetRasterIO(HandleRef hDS, int eRWFlag, int nXOff, int nYOff, int nXSize, int nYSize, IntPtr pData, int nBufXSize, int nBufYSize, DataType eBufType, int nBandCount, int[] panBandMap, int nPixelSpace, int nLineSpace, int nBandSpace);
        [DllImport(Lib)] internal static extern CPLErr GDALRasterIO(HandleRef hBand, int eRWFlag, int nXOff, int nYOff, int nXSize, int nYSize, IntPtr pData, int nBufXSize, int nBufYSize, DataType eBufType, int nPixelSpace, int nLineSpace);
        [DllImport(Lib)] internal static extern double GDALGetRasterMaximum(HandleRef hBand, out int pbSuccess);
        [DllImport(Lib)] internal static extern double GDALGetRasterMinimum(HandleRef hBand, out int pbSuccess);
        [DllImport(Lib)] internal static extern double GDALGetRasterNoDataValue(HandleRef hBand, out int pbSuccess);
        [DllImport(Lib)] internal static extern DataType GDALGetRasterDataType(HandleRef hBand);
        [DllImport(Lib)] internal static extern int GDALGetRasterBandXSize(HandleRef hBand);
        [DllImport(Lib)] internal static extern int GDALGetRasterBandYSize(HandleRef hBand);
        [DllImport(Lib)] internal static extern ColorInterp GDALGetRasterColorInterpretation(HandleRef hBand);
        [DllImport(Lib)] internal static extern void CPLErrorReset();
        [DllImport(Lib)] internal static extern int CPLGetLastErrorType();
        [DllImport(Lib)] internal static extern IntPtr CPLGetLastErrorMsg();

        /// <summary>Throws the last GDAL error when it is CE_Failure (3) or CE_Fatal (4).</summary>
        internal static void Check()
        {
            if (CPLGetLastErrorType() >= 3)
                throw new ApplicationException(ToString(CPLGetLastErrorMsg()));
        }

        /// <summary>A NUL-terminated UTF-8 string owned by GDAL.</summary>
        internal static string ToString(IntPtr p)
        {
            if (p == IntPtr.Zero) return null;
            int n = 0;
            while (Marshal.ReadByte(p, n) != 0) n++;
            byte[] bytes = new byte[n];
            Marshal.Copy(p, bytes, 0, n);
            return Encoding.UTF8.GetString(bytes);
        }
    }
}
