/*
 * Reads the attribute table of an ESRI shapefile through OGR into the inherited Data table, with
 * one row per feature and one column per field. The path constructor opens the file read-only
 * straight away and keeps the DataSource. import then converts the first layer, building the
 * column schema from the layer definition before it copies feature values. Geometry is not copied,
 * and save throws.
 */
using System;
using OSGeo.OGR;
using System.Data;

namespace PRINORIA.DataIO
{
    public class ShapeIO : DataIO
    {
        #region Constructor
        /// <summary>
        /// Only looks up the driver and opens nothing, so import does nothing until a DataSource is
        /// supplied through ShapeDataSource.
        /// </summary>
        public ShapeIO() : base()
        {
             __driver = Ogr.GetDriverByName("ESRI Shapefile");
        }

        public ShapeIO(string filePath) : base(filePath)
        {
            __shapefile = filePath;
            // Registers OGR's drivers before the lookup. The 0 passed to Open asks for read-only
            // access.
            Ogr.RegisterAll();
            __driver = Ogr.GetDriverByName("ESRI Shapefile");
            __ds = __driver.Open(__shapefile, 0);
        }
        #endregion

        #region Public Properties
        public string ShapeFilePath
        {
            get { return __shapefile; }
            // Setting the path only stores the string; it does not reopen the data source.
            set { __shapefile = value; }
        }

        public DataSource ShapeDataSource
        {
            get { return __ds; }
            // Lets a caller supply or replace the opened data source that import reads.
            set { __ds = value; }
        }
        #endregion

        #region Public Members
        public override void import()
        {
            // With no data source, Data is left as it was.
            if (__ds != null)
            {
                Data = ConvertShape2DataTable(__ds);
            }
        }

        public override void save()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Only the layer at index 0 is read. Features are taken from GetNextFeature until it
        /// returns null. Each field value goes into the column with the same index, and these line
        /// up because the table's columns and the feature's fields both come from the same layer
        /// definition.
        /// </summary>
        public DataTable ConvertShape2DataTable(DataSource ds)
        {
            OSGeo.OGR.Layer layer = ds.GetLayerByIndex(0);
            DataTable dt = CreateTableFromLayerFrame(layer);
            Feature f = layer.GetNextFeature();
            while (f != null)
            {
                DataRow r = dt.NewRow();
                for (int i = 0; i < f.GetFieldCount(); i++)
                {
                    // The getter is chosen by the field's OGR type so the value fits the column
                    // type chosen in CreateTableFromLayerFrame; for example, an OFTInteger field
                    // is read as an int into an Int32 column.
                    switch (f.GetFieldDefnRef(i).GetFieldType ())
                    {
                        // Integer,IntegerList
                        case FieldType.OFTInteger:
                        case FieldType.OFTIntegerList:
                            r[i] = f.GetFieldAsInteger(i);
                            break;
                        // String,StringList,WideString,WideStringList
                        case FieldType.OFTString:
                        case FieldType.OFTStringList:
                        case FieldType.OFTWideString:
                        case FieldType.OFTWideStringList:
                            r[i] = f.GetFieldAsString(i);
                            break;
                        // Real,RealList
                        case FieldType.OFTReal:
                        case FieldType.OFTRealList:
                            r[i] = f.GetFieldAsDouble(i);
                            break;
                        // Binary
                        case FieldType.OFTBinary:
                            r[i] = bool.Parse(f.GetFieldAsString(i));
                            break;
                        // Date,Time,DateTime
                        case FieldType.OFTDate:
                        case FieldType.OFTTime:
                        case FieldType.OFTDateTime:
                            r[i] = f.GetFieldAsString(i);
                            break;
                        // Field types not listed here, such as 64-bit integers, are read as text,
                        // as the column builder falls back to String for them.
                        default: r[i] = f.GetFieldAsString(i); break;
                    }   
                }
                dt.Rows.Add(r);
                f = layer.GetNextFeature();
            }
            return dt;
        }

        private DataTable CreateTableFromLayerFrame(Layer lyr)
        {
            // The schema comes from the layer's definition, so an empty layer gives a table with
            // its columns and no rows.
            FeatureDefn defn = lyr.GetLayerDefn();
            DataTable dt = new DataTable();
            for (int i = 0; i < defn.GetFieldCount(); i++)
            {
                DataColumn dcColumn = new DataColumn();
                // Caption and ColumnName both take the shapefile's field name, so callers can
                // index the columns by that name.
                dcColumn.Caption = defn.GetFieldDefn(i).GetName();
                dcColumn.ColumnName = defn.GetFieldDefn(i).GetName();
                switch (defn.GetFieldDefn(i).GetFieldType())
                {
                    case FieldType.OFTInteger:
                    case FieldType.OFTIntegerList:
                        dcColumn.DataType = Type.GetType("System.Int32");
                        break;
                    case FieldType.OFTReal:
                    case FieldType.OFTRealList:
                         dcColumn.DataType = Type.GetType("System.Decimal");
                        break;
                    case FieldType.OFTBinary:
                         dcColumn.DataType = Type.GetType("System.Boolean");
                        break;
                    case FieldType.OFTString:
                    case FieldType.OFTStringList:
                    case FieldType.OFTWideString:
                    case FieldType.OFTWideStringList:
                         dcColumn.DataType = Type.GetType("System.String");
                        break;
                    // Date, time and any other unlisted types become String columns, which matches
                    // the text read for them.
                    default:
                         dcColumn.DataType = Type.GetType("System.String");
                        break;
                }

                dt.Columns.Add(dcColumn);
            }
            return dt;
        }
        #endregion

        #region Data Member
        /// <summary>
        /// Looked up in both constructors, but only the path constructor uses it to open a file.
        /// </summary>
        private Driver __driver;
        /// <summary>
        /// Null until the path constructor opens a file or a caller sets ShapeDataSource.
        /// </summary>
        private DataSource __ds;
        private string __shapefile;
        #endregion
    }
}
