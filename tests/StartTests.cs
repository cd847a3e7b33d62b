/*
 * Drives the main window as a user would. Each test builds and shows a fresh MainFrm, writes a
 * small raster with WriteImage and hands it to the view through imgControl.GeoDataset. It then
 * clicks IO toolbar items or raises mouse events. Results are judged by DispBitMap pixels,
 * DisplayBands and the view's private draw rectangle. Toolbar items are found by position, so the
 * order of the five IO items is relied on throughout.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OSGeo.GDAL;
using PRINORIA.PluginEngine;
using RSIMGControl.control;
using Xunit;

// Mono's forms share one X connection: tests that build forms run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PRINORIA.Tests
{
    /// <summary>
    /// The start and the IO toolbar's jobs, through the main window as the program builds it.
    /// </summary>
    public class StartTests : IDisposable
    {
        /// <summary>
        /// xUnit builds one instance per test, so every test starts with a new window.
        /// </summary>
        private readonly MainFrm __frm = new MainFrm();
        private readonly string __dir = Path.Combine(Path.GetTempPath(), "start" + Guid.NewGuid().ToString("N"));

        public StartTests()
        {
            Directory.CreateDirectory(__dir);
            // Shown so that layout gives the view a real size before any image is drawn.
            __frm.Show();
        }

        public void Dispose()
        {
            __frm.Close();
        }

        /// <summary>
        /// Writes a GeoTIFF (or an Erdas .img, whose bands carry no colour) whose band b (1-based)
        /// holds value(b, x, y), and opens it read-only.
        /// </summary>
        internal static Dataset WriteImage(string file, int bands, Func<int, int, int, byte> value)
        {
            // 60 by 40 pixels, one byte per pixel per band.
            const int w = 60, h = 40;
            Gdal.AllRegister();
            // The using block closes the new file, so its bands are flushed before it is reopened
            // read-only below.
            using (Dataset ds = Gdal.GetDriverByName(file.EndsWith(".img") ? "HFA" : "GTiff").Create(file, w, h, bands, DataType.GDT_Byte, null))
            {
                for (int b = 1; b <= bands; b++)
                {
                    byte[] data = new byte[w * h];
                    for (int i = 0; i < data.Length; i++)
                        data[i] = value(b, i % w, i / w);
                    // Writes all of band b from the 60 by 40 buffer; zero spacings leave GDAL's
                    // defaults.
                    ds.WriteRaster(0, 0, w, h, data, w, h, b, 0, 0, 0);
                }
            }
            return Gdal.Open(file, Access.GA_ReadOnly);
        }

        private ToolStrip Strip(string name)
        {
            // Single throws unless exactly one strip has that name.
            return __frm.Controls.OfType<ToolStrip>().Single(s => s.Name == name);
        }

        private ICommand Command(int pos)
        {
            // Each item's Tag holds its command object, so a test can call OnClick directly.
            return (ICommand)Strip("IOtoolstrip").Items[pos].Tag;
        }

        private Color Centre()
        {
            Bitmap bitmap = __frm.imgControl.DispBitMap;
            return bitmap.GetPixel(bitmap.Width / 2, bitmap.Height / 2);
        }

        private Dataset ShowRGB(string name = "rgb.tif")
        {
            // Band b holds b*60 + x, so at x = 10 the bands are 70, 130 and 190: three distinct
            // values at every pixel.
            Dataset ds = WriteImage(Path.Combine(__dir, name), 3, (b, x, y) => (byte)(b * 60 + x));
            __frm.imgControl.GeoDataset = ds;
            return ds;
        }

        [Fact]
        public void Start_OpensTheViewWithTheThreeToolbars()
        {
            Assert.Contains(__frm.imgControl, __frm.Controls.Cast<Control>());
            Assert.Equal(5, Strip("IOtoolstrip").Items.Count);
            Assert.Equal(2, Strip("SCtoolstrip").Items.Count);
            Assert.Equal(2, Strip("USCtoolstrip").Items.Count);
            Assert.Equal(DockStyle.Fill, __frm.imgControl.Dock);
            // The view takes the space the strips leave.
            Assert.True(__frm.imgControl.Height > Strip("IOtoolstrip").Height);
        }

        [Fact]
        public void AddImage_ShowsThreeBandsInColourAndOneBandInGrey()
        {
            ShowRGB();
            Color c = Centre();
            // A three-band image is shown as bands 1, 2, 3, with unequal channels.
            Assert.Equal(new[] { 1, 2, 3 }, __frm.imgControl.DisplayBands);
            Assert.True(c.R != c.G && c.G != c.B);

            // A single band is put on all three channels, so the centre comes out grey and not
            // black.
            __frm.imgControl.GeoDataset = WriteImage(Path.Combine(__dir, "grey.tif"), 1, (b, x, y) => (byte)(x * 4));
            c = Centre();
            Assert.Equal(new[] { 1, 1, 1 }, __frm.imgControl.DisplayBands);
            Assert.True(c.R == c.G && c.G == c.B && c.R > 0);
        }

        [Fact]
        public void View_DragPansAndWheelZooms()
        {
            ShowRGB();
            IMGControl view = __frm.imgControl;
            // Neither the draw rectangle nor the mouse handlers are public, so both are reached by
            // reflection.
            var drawRect = typeof(IMGControl).GetField("__DrawRect", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            Action<string, MouseEventArgs> raise = (name, e) => typeof(IMGControl).GetMethod(name,
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(view, new object[] { e });
            Rectangle before = (Rectangle)drawRect.GetValue(view);

            // A hover at (100,100) comes before the press, as in real input.
            raise("OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 100, 100, 0));
            raise("OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 100, 100, 0));
            // Held left button, moved 40 right and 20 down.
            raise("OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 140, 120, 0));
            raise("OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 140, 120, 0));
            Rectangle panned = (Rectangle)drawRect.GetValue(view);
            Assert.Equal(before.Size, panned.Size);
            // The drawn rectangle moves by the same (40, 20) and keeps its size.
            Assert.Equal(new Point(before.X + 40, before.Y + 20), panned.Location);

            // One wheel notch (delta 120) at the centre must shrink the drawn width.
            raise("OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, view.Width / 2, view.Height / 2, 120));
            Rectangle zoomed = (Rectangle)drawRect.GetValue(view);
            Assert.True(zoomed.Width < panned.Width);

            // With no image, a drag must not throw and must leave no bitmap.
            view.GeoDataset = null;
            raise("OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 100, 100, 0));
            raise("OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 120, 110, 0));
            Assert.Null(view.DispBitMap);
        }

        [Fact]
        public void View_ZeroHeightWindowKeepsRunningAndRestoreRebuilds()
        {
            ShowRGB();
            int sized = 0;
            __frm.imgControl.SizeChanged += delegate { sized++; };
            // The toolbars take the whole 10-pixel height, leaving the view 0 tall.
            __frm.ClientSize = new Size(900, 10);
            Assert.Equal(0, __frm.imgControl.Height);
            __frm.ClientSize = new Size(900, 650);
            Assert.NotNull(__frm.imgControl.DispBitMap);
            // One SizeChanged for the shrink and one for the restore.
            Assert.Equal(2, sized);
        }

        [Fact]
        public void BandDisplayOrder_RedrawsWithTheChosenBands()
        {
            ShowRGB("bands.img");
            Color rgb = Centre();
            Strip("IOtoolstrip").Items[1].PerformClick();
            // The band dialog is the last open form named DispBandsFrm.
            Form bandsFrm = Application.OpenForms.Cast<Form>().Last(f => f.Name == "DispBandsFrm");
            ComboBox[] boxes = { (ComboBox)bandsFrm.Controls.Find("cboxblue", true)[0], (ComboBox)bandsFrm.Controls.Find("cboxgreen", true)[0], (ComboBox)bandsFrm.Controls.Find("cboxred", true)[0] };
            // Each box lists the image's three band numbers.
            Assert.Equal(new object[] { 1, 2, 3 }, boxes[0].Items.Cast<object>().ToArray());
            boxes[0].Text = "3"; boxes[1].Text = "2"; boxes[2].Text = "1";
            Button change = (Button)bandsFrm.Controls.Find("btnchange", true)[0];
            change.PerformClick();
            // An empty box or an unlisted band is refused with a message, keeping 3, 2, 1.
            var timer = new Timer { Interval = 100 };
            timer.Tick += delegate { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray()) f.Close(); };
            timer.Start();
            boxes[2].Text = ""; change.PerformClick();
            boxes[2].Text = "4"; change.PerformClick();
            timer.Dispose();
            bandsFrm.Close();

            Color bgr = Centre();
            Assert.Equal(new[] { 3, 2, 1 }, __frm.imgControl.DisplayBands);
            // The red of the first render is the blue of the second and the reverse; only the band
            // order changed.
            Assert.Equal(rgb.R, bgr.B);
            Assert.Equal(rgb.B, bgr.R);
        }

        [Fact]
        public void HistogramEqualization_EqualisesTheShownImage()
        {
            // The left half is 0 and the right half 255.
            __frm.imgControl.GeoDataset = WriteImage(Path.Combine(__dir, "dark.tif"), 1, (b, x, y) => (byte)(x < 30 ? 0 : 255));
            Bitmap bitmap = __frm.imgControl.DispBitMap;
            Color left = bitmap.GetPixel(2, bitmap.Height / 2);
            Strip("IOtoolstrip").Items[2].PerformClick();
            Color equalised = __frm.imgControl.DispBitMap.GetPixel(2, bitmap.Height / 2);
            // Equalisation brightens the dark half.
            Assert.True(equalised.R > left.R);

            // Rows padded to four bytes: the last row is equalised as the others.
            __frm.ClientSize = new Size(899, 900);
            __frm.imgControl.GeoDataset = WriteImage(Path.Combine(__dir, "bright.tif"), 1, (b, x, y) => (byte)(x < 30 ? 255 : 0));
            bitmap = __frm.imgControl.DispBitMap;
            Assert.NotEqual(0, bitmap.Width * 3 % 4);
            Strip("IOtoolstrip").Items[2].PerformClick();
            // A pixel in the last row must match the same column near the top.
            Assert.Equal(bitmap.GetPixel(bitmap.Width - 3, 3), bitmap.GetPixel(bitmap.Width - 3, bitmap.Height - 1));
        }

        [Fact]
        public void RemoveImage_EmptiesTheView()
        {
            ShowRGB();
            Strip("IOtoolstrip").Items[3].PerformClick();
            Assert.Null(__frm.imgControl.GeoDataset);
            Assert.Null(__frm.imgControl.DispBitMap);
        }

        [Fact]
        public void DisplayUnique_ColoursEachValueAndRefusesMultiBand()
        {
            // Value 1 on the left half and 2 on the right.
            __frm.imgControl.GeoDataset = WriteImage(Path.Combine(__dir, "classes.tif"), 1, (b, x, y) => (byte)(x < 30 ? 1 : 2));
            Strip("IOtoolstrip").Items[4].PerformClick();
            Bitmap bitmap = __frm.imgControl.DispBitMap;
            Color c1 = bitmap.GetPixel(2, bitmap.Height / 2), c2 = bitmap.GetPixel(bitmap.Width - 3, bitmap.Height / 2);
            // Equal values get the same colour and different values different colours.
            Assert.Equal(c1, bitmap.GetPixel(3, 3));
            Assert.NotEqual(c1, c2);

            string file = Path.Combine(__dir, "wide.tif");
            // A UInt16 band of 300, above the byte range; GDAL converts the int buffer to the
            // band's type.
            using (Dataset ds = Gdal.GetDriverByName("GTiff").Create(file, 60, 40, 1, DataType.GDT_UInt16, null))
                ds.WriteRaster(0, 0, 60, 40, Enumerable.Repeat(300, 2400).ToArray(), 60, 40, 1, 0, 0, 0);
            __frm.imgControl.GeoDataset = Gdal.Open(file, Access.GA_ReadOnly);
            __frm.imgControl.InitialIMGasUniq();
            Assert.NotNull(__frm.imgControl.DispBitMap);

            ShowRGB();
            // Unique-value display of a three-band image throws a plain Exception.
            Assert.Throws<Exception>(() => Command(4).OnClick());
        }
    }
}
