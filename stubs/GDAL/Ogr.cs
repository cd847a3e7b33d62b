// Stands in for GDAL's C# bindings (namespace OSGeo.OGR, assembly gdal_csharp) over Debian's
// libgdal (libgdal.so.32, GDAL 3.6): each member calls the OGR C API. Only the members the
// program calls are here. As the bindings do, an error of class CE_Failure or CE_Fatal raised
// by a call is thrown as an ApplicationException.
using System;
using System.Runtime.InteropServices;

namespace OSGeo.OGR
{
    /// <summary>OGRFieldType, as numbered by GDAL.</summary>
    public enum FieldType
    {
        OFTInteger = 0, OFTIntegerList = 1, OFTReal = 2, OFTRealList = 3, OFTString = 4,
        OFTStringList = 5, OFTWideString = 6, OFTWideStringList = 7, OFTBinary = 8, OFTDate = 9,
        OFTTime = 10, OFTDateTime = 11
    }

    public static class Ogr
    {
        public static void RegisterAll()
        {
            Native.OGRRegisterAll();
        }

        public static Driver GetDriverByName(string name)
        {
            IntPtr h = Native.OGRGetDriverByName(name);
            return h == IntPtr.Zero ? null : new Driver(h);
        }
    }

    public class Driver
    {
        private readonly IntPtr __handle;

        internal Driver(IntPtr handle) { __handle = handle; }

        /// <summary>The data source, or null when OGR cannot open it without raising an error.</summary>
        public DataSource Open(string utf8_path, int update)
        {
            Native.CPLErrorReset();
            IntPtr h = Native.OGR_Dr_Open(__handle, utf8_path, update);
            Native.Check();
            return h == IntPtr.Zero ? null : new DataSource(h);
        }
    }

    /// <summary>An open data source, closed when it is collected.</summary>
    public class DataSource
    {
        private IntPtr __handle;

        internal DataSource(IntPtr handle) { __handle = handle; }

        ~DataSource()
        {
            if (__handle != IntPtr.Zero)
            {
                Native.OGR_DS_Destroy(__handle);
                __handle = IntPtr.Zero;
            }
        }

        public Layer GetLayerByIndex(int index)
        {
            IntPtr h = Native.OGR_DS_GetLayer(new HandleRef(this, __handle), index);
            return h == IntPtr.Zero ? null : new Layer(this, h);
        }
    }

    /// <summary>A layer of a data source; it keeps its data source open while it is reachable.</summary>
    public class Layer
    {
        private readonly DataSource __dataSource;
        private readonly IntPtr __handle;

        internal Layer(DataSource dataSource, IntPtr handle)
        {
            __dataSource = dataSource;
            __handle = handle;
        }

        public Feature GetNextFeature()
        {
            Native.CPLErrorReset();
            IntPtr h = Native.OGR_L_GetNextFeature(new HandleRef(this, __handle));
            Native.Check();
            return h == IntPtr.Zero ? null : new Feature(h);
        }

        public FeatureDefn GetLayerDefn()
        {
            return new FeatureDefn(this, Native.OGR_L_GetLayerDefn(new HandleRef(this, __handle)));
        }
    }

    /// <summary>The field layout of a layer; it keeps the layer alive while it is reachable.</summary>
    public class FeatureDefn
    {
        private readonly Layer __layer;
        private readonly IntPtr __handle;

        internal FeatureDefn(Layer layer, IntPtr handle)
        {
            __layer = layer;
            __handle = handle;
        }

        private HandleRef Ref { get { return new HandleRef(this, __handle); } }

        public int GetFieldCount() { return Native.OGR_FD_GetFieldCount(Ref); }

        public FieldDefn GetFieldDefn(int i)
        {
            IntPtr h = Native.OGR_FD_GetFieldDefn(Ref, i);
            return h == IntPtr.Zero ? null : new FieldDefn(this, h);
        }
    }

    /// <summary>A feature owned by the caller, destroyed when it is collected.</summary>
    public class Feature
    {
        private IntPtr __handle;

        internal Feature(IntPtr handle) { __handle = handle; }

        ~Feature()
        {
            if (__handle != IntPtr.Zero)
            {
                Native.OGR_F_Destroy(__handle);
                __handle = IntPtr.Zero;
            }
        }

        private HandleRef Ref { get { return new HandleRef(this, __handle); } }

        public int GetFieldCount() { return Native.OGR_F_GetFieldCount(Ref); }

        public FieldDefn GetFieldDefnRef(int i)
        {
            IntPtr h = Native.OGR_F_GetFieldDefnRef(Ref, i);
            return h == IntPtr.Zero ? null : new FieldDefn(this, h);
        }

        public int GetFieldAsInteger(int i) { return Native.OGR_F_GetFieldAsInteger(Ref, i); }

        public string GetFieldAsString(int i) { return GDAL.Native.ToString(Native.OGR_F_GetFieldAsString(Ref, i)); }

        public double GetFieldAsDouble(int i) { return Native.OGR_F_GetFieldAsDouble(Ref, i); }
    }

    /// <summary>A field definition of a feature or layer; it keeps its owner alive while it is reachable.</summary>
    public class FieldDefn
    {
        private readonly object __owner;
        private readonly IntPtr __handle;

        internal FieldDefn(object owner, IntPtr handle)
        {
            __owner = owner;
            __handle = handle;
        }

        public FieldType GetFieldType() { return Native.OGR_Fld_GetType(new HandleRef(this, __handle)); }

        public string GetName() { return GDAL.Native.ToString(Native.OGR_Fld_GetNameRef(new HandleRef(this, __handle))); }
    }

    internal static class Native
    {
        private const string Lib = "libgdal.so.32";

        [DllImport(Lib)] internal static extern void OGRRegisterAll();
        [DllImport(Lib)] internal static extern IntPtr OGRGetDriverByName(string pszName);
        [DllImport(Lib)] internal static extern IntPtr OGR_Dr_Open(IntPtr hDriver, string pszName, int bUpdate);
        [DllImport(Lib)] internal static extern void OGR_DS_Destroy(IntPtr hDS);
        [DllImport(Lib)] internal static extern IntPtr OGR_DS_GetLayer(HandleRef hDS, int iLayer);
        [DllImport(Lib)] internal static extern IntPtr OGR_L_GetNextFeature(HandleRef hLayer);
        [DllImport(Lib)] internal static extern IntPtr OGR_L_GetLayerDefn(HandleRef hLayer);
        [DllImport(Lib)] internal static extern int OGR_FD_GetFieldCount(HandleRef hDefn);
        [DllImport(Lib)] internal static extern IntPtr OGR_FD_GetFieldDefn(HandleRef hDefn, int i);
        [DllImport(Lib)] internal static extern void OGR_F_Destroy(IntPtr hFeat);
        [DllImport(Lib)] internal static extern int OGR_F_GetFieldCount(HandleRef hFeat);
        [DllImport(Lib)] internal static extern IntPtr OGR_F_GetFieldDefnRef(HandleRef hFeat, int i);
        [DllImport(Lib)] internal static extern int OGR_F_GetFieldAsInteger(HandleRef hFeat, int i);
        [DllImport(Lib)] internal static extern IntPtr OGR_F_GetFieldAsString(HandleRef hFeat, int i);
        [DllImport(Lib)] internal static extern double OGR_F_GetFieldAsDouble(HandleRef hFeat, int i);
        [DllImport(Lib)] internal static extern FieldType OGR_Fld_GetType(HandleRef hDefn);
        [DllImport(Lib)] internal static extern IntPtr OGR_Fld_GetNameRef(HandleRef hDefn);
        [DllImport(Lib)] internal static extern void CPLErrorReset();

        internal static void Check() { GDAL.Native.Check(); }
    }
}
