/*
 * Round-trips a small raster through TIFFIO, IMGIO and GeodatasetIO. Each test saves a 5 by 3 grid
 * with a fixed WGS 84 projection and geotransform, then reads it back. It then overwrites a 2 by 2
 * block with WriteData2File, reads again and compares with what Patch predicts. Other tests cover
 * CreateImage followed by a band write, min/max scans that leave no-data out, text and dBase table
 * import, and the view's own no-data scans. Every file goes into a per-instance temporary folder,
 * which Dispose deletes.
 */
using System;
using System.IO;
using System.Text;
using OSGeo.GDAL;
using PRINORIA.DataIO;
using RSIMGControl.control;
using Xunit;

namespace PRINORIA.Tests
{
    // Raster save, patch and read through TIFFIO, IMGIO and GeodatasetIO, and the
    // no-data rule of the view's min/max scans.
    public class DataIOTests : IDisposable
    {
        /// <summary>
        /// Passed as the projection on every save; the TIFFIO test only checks that the datum name
        /// comes back.
        /// </summary>
        const string Wkt = "GEOGCS[\"WGS 84\",DATUM[\"WGS_1984\",SPHEROID[\"WGS 84\",6378137,298.257223563]],PRIMEM[\"Greenwich\",0],UNIT[\"degree\",0.0174532925199433]]";
        /// <summary>
        /// Origin (100, 200) with 0.5-unit pixels and a negative row step; tests expect it back
        /// value for value.
        /// </summary>
        static readonly double[] Gt = { 100, 0.5, 0, 200, 0, -0.5 };
        /// <summary>
        /// The "N" format gives 32 hex digits without dashes, so each test instance gets its own
        /// folder.
        /// </summary>
        readonly string __dir = Path.Combine(Path.GetTempPath(), "dataio" + Guid.NewGuid().ToString("N"));

        public DataIOTests()
        {
            Directory.CreateDirectory(__dir);
            // Registers the GDAL drivers before any test creates or opens a file.
            Gdal.AllRegister();
        }

        public void Dispose()
        {
            // Runs the finalizers of readers the tests dropped without disposing, so any GDAL
            // handle they still hold is released before the folder is deleted.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Directory.Delete(__dir, true);
        }

        string F(string name) { return Path.Combine(__dir, name); }

        // 5 columns by 3 rows, indexed [x, y]; every cell differs, so a transposed read shows.
        static T[,] Grid<T>(Func<int, int, T> f)
        {
            T[,] g = new T[5, 3];
            for (int x = 0; x < 5; x++)
                for (int y = 0; y < 3; y++)
                    g[x, y] = f(x, y);
            return g;
        }

        // g with a 2 x 2 patch p (rows end to end) written at column 1, row 1.
        static T[,] Patch<T>(T[,] g, T[] p)
        {
            T[,] r = (T[,])g.Clone();
            // For i = 0..3 the cell is (1,1), (2,1), (1,2), (2,2): p[0] and p[1] fill row 1, and
            // p[2] and p[3] fill row 2.
            for (int i = 0; i < 4; i++) r[1 + i % 2, 1 + i / 2] = p[i];
            return r;
        }

        [Fact]
        public void TIFFIO_SavesReadsAndPatchesGeoTiff()
        {
            string f = F("a.tif");
            // Values run from 1 at (0,0) to 43 at (4,2).
            int[,] data = Grid((x, y) => x * 10 + y + 1);
            Assert.True(new TIFFIO().SaveData2File(data, f, Wkt, Gt));

            TIFFIO r = new TIFFIO(f);
            Assert.Equal(new[] { 5, 3, 1 }, new[] { r.ImageWidth, r.ImageHeight, r.BandCount });
            Assert.Equal(Gt, r.GeoTransform);
            Assert.Contains("WGS 84", r.ProjectionInfo);
            int[,] back;
            r.getBandData(1, out back);
            Assert.Equal(data, back);

            int[] p = { -1, -2, -3, -4 };
            // Column 1, row 1, 2 wide, 2 tall, band 1, matching the block that Patch writes.
            Assert.True(r.WriteData2File(1, 1, 2, 2, 1, p, f));
            // A new reader on the file, so the check reads what reached the disk.
            new TIFFIO(f).getBandData(1, out back);
            Assert.Equal(Patch(data, p), back);
        }

        [Fact]
        public void IMGIO_SavesReadsAndPatchesErdasImg()
        {
            string f = F("a.img");
            double[,] data = Grid((x, y) => x * 10 + y + 0.5);
            Assert.True(new IMGIO().SaveData2File(data, f, Wkt, Gt));

            IMGIO r = new IMGIO(f);
            // The double grid must be stored as a double band.
            Assert.Equal(RasterdataType.Ras_Double, r.GetBandValueType(1));
            Assert.Equal(Gt, r.GeoTransform);
            double[,] back;
            r.getBandData(1, out back);
            Assert.Equal(data, back);

            double[] p = { -1, -2, -3, -4 };
            Assert.True(r.WriteData2File(1, 1, 2, 2, 1, p, f));
            new IMGIO(f).getBandData(1, out back);
            Assert.Equal(Patch(data, p), back);
        }

        [Theory]
        [InlineData("g.tif")]
        [InlineData("g.img")]
        public void GeodatasetIO_SavesReadsAndPatches(string name)
        {
            string f = F(name);
            GeodatasetIO io = new GeodatasetIO();
            byte[,] data = Grid((x, y) => (byte)(x * 10 + y + 1));
            Assert.True(io.SaveData2File(data, f, Wkt, Gt));
            // Only the Erdas file starts with the HFA header tag, so the extension picks the
            // format.
            Assert.Equal(name.EndsWith(".img"), File.ReadAllText(f).StartsWith("EHFA_HEADER_TAG"));

            // getAllBandsData reads through the GeoDataset property, so the saved file is opened
            // into it here.
            io.GeoDataset = Gdal.Open(f, Access.GA_ReadOnly);
            double[,] all;
            Assert.True(io.getAllBandsData(out all));
            double[] row = new double[15];
            // all is indexed [band, cell]. ReshapeMatrix(row, 5, 3) turns band 0's 15 cells back
            // into the [x, y] grid, and InvReshapeMatrix undoes that.
            for (int j = 0; j < 15; j++) row[j] = all[0, j];
            Assert.Equal(Grid((x, y) => (double)data[x, y]), io.ReshapeMatrix(row, 5, 3));
            Assert.Equal(row, io.InvReshapeMatrix(io.ReshapeMatrix(row, 5, 3), 5, 3));
            byte[,] rect;
            // A 2 by 2 rect at column 3, row 1. The single band's cells come row by row: (3,1),
            // (4,1), (3,2), (4,2).
            Assert.True(io.getAllBandsDatabyRect(3, 1, 2, 2, out rect));
            Assert.Equal(new byte[,] { { data[3, 1], data[4, 1], data[3, 2], data[4, 2] } }, rect);
            // Disposed before the write, so WriteData2File can open the same file.
            io.GeoDataset.Dispose();

            byte[] p = { 9, 8, 7, 6 };
            Assert.True(io.WriteData2File(1, 1, 2, 2, 1, p, f));
            io.GeoDataset = Gdal.Open(f, Access.GA_ReadOnly);
            byte[,] back;
            io.getBandData(1, out back);
            Assert.Equal(Patch(data, p), back);
        }

        // CreateImage must leave the new GeoTIFF closed, or WriteData2File cannot open it and the
        // written band is lost.
        [Fact]
        public void CreateImage_ThenWriteData2File_OnTif()
        {
            byte[] band2 = new byte[15];
            for (int i = 0; i < 15; i++) band2[i] = (byte)(i + 1);

            GeodatasetIO gio = new GeodatasetIO();
            // Band 1 is never written, so it must read back as zeros while band 2 holds 1..15.
            Assert.True(gio.CreateImage(5, 3, 2, DataType.GDT_Byte, F("g.tif"), Wkt, Gt));
            Assert.True(gio.WriteData2File(0, 0, 5, 3, 2, band2, F("g.tif")));
            TIFFIO tio = new TIFFIO();
            Assert.True(tio.CreateImage(5, 3, 2, DataType.GDT_Byte, F("t.tif"), Wkt, Gt));
            Assert.True(tio.WriteData2File(0, 0, 5, 3, 2, band2, F("t.tif")));

            foreach (string f in new[] { F("g.tif"), F("t.tif") })
            {
                TIFFIO r = new TIFFIO(f);
                Assert.Equal(Gt, r.GeoTransform);
                byte[,] all;
                Assert.True(r.getAllBandsData(out all));
                for (int i = 0; i < 15; i++)
                {
                    Assert.Equal(0, all[0, i]);
                    Assert.Equal(band2[i], all[1, i]);
                }
            }
        }

        // A byte band without stored statistics is scanned, not given its type's 0..255; a cell
        // equal to no-data stays out of the normalisation.
        [Fact]
        public void RangesOfByteBandAndNoDataNormalisation()
        {
            Assert.True(new TIFFIO().SaveData2File(Grid((x, y) => (byte)(x * 10 + y + 1)), F("b.tif"), Wkt, Gt));
            TIFFIO r = new TIFFIO(F("b.tif"));
            // The scan finds 1 at (0,0) and 43 at (4,2).
            Assert.Equal(new[] { 1.0, 43.0 }, new[] { r.GetMinWithoutNoData(1), r.GetMaxWithoutNoData(1) });
            // The -9999 cell passes through as -9999, and the 5 comes out as 0.5 against the 0 and
            // 10 of the first table.
            Assert.Equal(new double[,] { { -9999, 0.5 } }, new GeodatasetIO().NormalizeImageData(new double[,] { { 0, 10 } }, new double[,] { { -9999, 5 } }, -9999));
        }

        // A dBase table: ID N(12,0), a 64-bit integer to OGR, and CLASS N(2,0).
        string Dbf(string name, params string[] rows)
        {
            // Each field descriptor is 11 characters of name plus 21 more, 32 in all.
            string fields = "ID".PadRight(11, '\0') + "N\0\0\0\0\x0c".PadRight(21, '\0') + "CLASS".PadRight(11, '\0') + "N\0\0\0\0\x02".PadRight(21, '\0');
            // Code page 28591 maps each char 0 to 255 to one byte, so the string is written byte
            // for byte. The row count therefore goes in as one char, and a carriage return ends
            // the descriptors.
            File.WriteAllText(F(name), "\x03\x7c\x01\x01" + (char)rows.Length + "\0\0\0a\0\x0f" + new string('\0', 21) + fields + "\r" + string.Concat(rows), Encoding.GetEncoding(28591));
            return F(name);
        }

        // A .txt import leaves the file closed, so it can be saved over; a .dbf table reads
        // through ShapeIO, with a 64-bit integer field and with no rows.
        [Fact]
        public void TablesImport()
        {
            // A header line and one data row.
            File.WriteAllText(F("t.txt"), "a,b\n1,2\n");
            TXTIO t = new TXTIO(F("t.txt")) { SavePath = F("t.txt") };
            t.import();
            // Saving over the file it just read only works if import left it closed.
            t.save();

            // The row is 15 characters: a leading space, the 12-digit ID, then CLASS right-aligned
            // in 2.
            ShapeIO s = new ShapeIO(Dbf("a.dbf", " 123456789012 3"));
            s.import();
            // The 12-digit ID comes back as text and CLASS as an int.
            Assert.Equal(new object[] { "123456789012", 3 }, s.Data.Rows[0].ItemArray);
            // With no rows, both columns must still be built.
            s = new ShapeIO(Dbf("e.dbf"));
            s.import();
            Assert.Equal(2, s.Data.Columns.Count);
        }

        // Cells of magnitude 9999 or more are skipped by the view's stretch range.
        [Fact]
        public void IMGControl_MinMaxScansSkipNoData()
        {
            string f = F("n.img");
            // The diagonal cells (0,0), (1,1) and (2,2) are -9999; every other cell is 3 + 4x + y.
            double[,] data = Grid((x, y) => x == y ? -9999.0 : 3 + x * 4 + y);
            Assert.True(new IMGIO().SaveData2File(data, f, Wkt, Gt));
            Dataset ds = Gdal.Open(f, Access.GA_ReadOnly);
            IMGControl view = new IMGControl();
            // The largest cell is (4,2): 3 + 16 + 2 = 21.
            Assert.Equal(3 + 16 + 2, view.GetMaxWithoutNoData(ds, 1, -9999));
            // (0,0) is no-data, so the smallest cell is (0,1) at 3 + 0 + 1 = 4, below (1,0) at 7.
            Assert.Equal(3 + 1, view.GetMinWithoutNoData(ds, 1, -9999));
        }
    }
}
