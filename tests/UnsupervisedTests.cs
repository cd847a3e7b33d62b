using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using OSGeo.GDAL;
using PRINORIA.PluginEngine;
using PRINORIA.UnsupervisedClassifier;
using Xunit;

namespace PRINORIA.Tests
{
    /// <summary>
    /// K-means and ISODATA from the main window's toolbar, and the rules they rest on.
    /// </summary>
    public class UnsupervisedTests
    {
        static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "unsup_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        // A 90 x 60 3-band byte GeoTIFF: columns 0-29, 30-59 and 60-89 hold three distinct spectra.
        static string ThreeRegions(string dir)
        {
            string path = Path.Combine(dir, "three.tif");
            Gdal.AllRegister();
            Dataset ds = Gdal.GetDriverByName("GTiff").Create(path, 90, 60, 3, DataType.GDT_Byte, null);
            byte[][] spectra = { new byte[] { 20, 200, 50 }, new byte[] { 200, 40, 120 }, new byte[] { 110, 120, 230 } };
            for (int b = 0; b < 3; b++)
            {
                byte[] buf = new byte[90 * 60];
                for (int i = 0; i < buf.Length; i++)
                    buf[i] = spectra[(i % 90) / 30][b];
                ds.WriteRaster(0, 0, 90, 60, buf, 90, 60, b + 1, 0, 0, 0);
            }
            ds.Dispose();
            return path;
        }

        // Clicks Classify and closes any message box it opens, returning that box's text (null if none).
        static string Click(UnsupervisedFrm frm)
        {
            string said = null;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !(f is MainFrm || f is UnsupervisedFrm)).ToList())
                {
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    said = text == null ? f.Text : (string)text.GetValue(f);
                    f.Close();
                }
            };
            timer.Start();
            ((Button)frm.Controls["btnrun"]).PerformClick();
            timer.Stop();
            return said;
        }

        // Clicks the unsupervised toolbar's button at pos (0 K-means, 1 ISODATA) in the main window
        // and returns the form it opens.
        static UnsupervisedFrm Open(MainFrm main, int pos)
        {
            ToolStrip strip = main.Controls.OfType<ToolStrip>().Single(s => s.Name == "USCtoolstrip");
            ((ICommand)strip.Items[pos].Tag).OnClick();
            return Application.OpenForms.OfType<UnsupervisedFrm>().Last();
        }

        // From the start with the three regions shown, runs the toolbar's job at pos; true when the
        // class map is shown and gives each region one label of its own.
        static bool ClassifyThreeRegions(int pos, string title)
        {
            string dir = NewDir();
            MainFrm main = new MainFrm();
            main.Show();
            main.imgControl.GeoDataset = Gdal.Open(ThreeRegions(dir), Access.GA_ReadOnly);
            UnsupervisedFrm frm = Open(main, pos);
            Assert.Equal(title, frm.Text);
            ((NumericUpDown)frm.Controls["numclasses"]).Value = 8;
            frm.Controls["txtoutput"].Text = Path.Combine(dir, "classes.tif");
            Assert.Null(Click(frm));
            frm.Close();

            Dataset map = main.imgControl.GeoDataset;
            main.Close();
            Assert.Equal(1, map.RasterCount);
            byte[] labels = new byte[90 * 60];
            map.GetRasterBand(1).ReadRaster(0, 0, 90, 60, labels, 90, 60, 0, 0);
            byte[] regionLabel = { labels[0], labels[30], labels[60] };
            for (int i = 0; i < labels.Length; i++)
                Assert.Equal(regionLabel[(i % 90) / 30], labels[i]);
            Assert.DoesNotContain((byte)0, regionLabel);
            return regionLabel.Distinct().Count() == 3;
        }

        // Training starts from random centres, which now and then leave two regions in one cluster:
        // a job passes when one of three runs separates all three.
        [Fact]
        public void KmeansJob_ClassMapSeparatesRegions()
        {
            Assert.True(Enumerable.Range(0, 3).Any(i => ClassifyThreeRegions(0, "Kmeans Classification")));
        }

        [Fact]
        public void IsodataJob_ClassMapSeparatesRegions()
        {
            Assert.True(Enumerable.Range(0, 3).Any(i => ClassifyThreeRegions(1, "ISODATA Classification")));
        }

        [Fact]
        public void Form_WithNoImageShown_SaysSoAndWritesNothing()
        {
            string output = Path.Combine(NewDir(), "classes.tif");
            MainFrm main = new MainFrm();
            main.Show();
            UnsupervisedFrm frm = Open(main, 0);
            frm.Controls["txtoutput"].Text = output;
            Assert.Contains("No image", Click(frm));
            frm.Close();
            Assert.Null(main.imgControl.GeoDataset);
            main.Close();
            Assert.False(File.Exists(output));
        }

        [Fact]
        public void ClusterCenterOperators_OnKnownVectors()
        {
            Func<double[], ClusterCenter> c = v => new ClusterCenter(v);
            Assert.Equal(5.0, c(new double[] { 0, 0 }) - c(new double[] { 3, 4 }), 12);
            // Spectral angle and R square distances run from 0 to √n, as the Euclidean one does in [0, 1].
            Assert.Equal(Math.Sqrt(2), c(new double[] { 1, 0 }) * c(new double[] { 0, 1 }), 12);
            Assert.Equal(0.0, c(new double[] { 1, 2 }) * c(new double[] { 2, 4 }), 6);
            Assert.Equal(0.0, c(new double[] { 1, 2, 3 }) ^ c(new double[] { 3, 2, 1 }), 12);
            Assert.Equal(Math.Sqrt(3), c(new double[] { 1, 2, 3 }) ^ c(new double[] { 1, 3, 1 }), 12);
            Assert.Equal(new double[] { 4, 6 }, (c(new double[] { 1, 2 }) + c(new double[] { 3, 4 })).CenterValue);
            Assert.True(c(new double[] { 1, 2 }) == c(new double[] { 1, 2 }));
            Assert.True(c(new double[] { 1, 2 }) != c(new double[] { 1, 3 }));
            Assert.False(c(new double[] { 1, 2 }) == c(new double[] { 1, 3 }));
        }

        // 200 pixels spread over the unit cube, as [band, pixel].
        static double[,] Pixels()
        {
            Random random = new Random(7);
            double[,] img = new double[3, 200];
            for (int p = 0; p < 200; p++)
                for (int b = 0; b < 3; b++)
                    img[b, p] = random.NextDouble();
            return img;
        }

        [Fact]
        public void KmeansTrain_ConvergesToCentresThatAreTheirMembersMeans()
        {
            double[,] img = Pixels();
            ClusterCenter[] centres = new Kmeans(3).KmeansTrain(img);

            // One more pass (nearest centre by summed absolute band differences) moves no centre.
            double[][] sums = new double[3][];
            int[] counts = new int[3];
            for (int i = 0; i < 3; i++) sums[i] = new double[3];
            for (int p = 0; p < 200; p++)
            {
                double[] d = centres.Select(cc => Enumerable.Range(0, 3).Sum(b => Math.Abs(img[b, p] - cc.CenterValue[b]))).ToArray();
                int nearest = Array.IndexOf(d, d.Min());
                counts[nearest]++;
                for (int b = 0; b < 3; b++) sums[nearest][b] += img[b, p];
            }
            for (int i = 0; i < 3; i++)
                for (int b = 0; b < 3 && counts[i] > 0; b++)
                    Assert.Equal(sums[i][b] / counts[i], centres[i].CenterValue[b], 9);
        }

        [Fact]
        public void IsodataTrain_MergesToAtMostTheAskedClasses()
        {
            ISODATA isodata = new ISODATA(2);
            isodata.EuclideanDistanceRatio = 0.8;
            isodata.SpectralAngleRatio = 0.2;
            IList<ClusterCenter> centres = isodata.ISODATATrain(Pixels());

            Assert.InRange(centres.Count, 1, 2);
            Assert.All(centres, cc => Assert.All(cc.CenterValue, v => Assert.InRange(v, 0.0, 1.1)));

            // One band. 0.65, 0.8, 0.95 and 0.05: the closest centres merge, so 0.05 keeps a class of its
            // own in all but a few of the random starts.
            double[,] four = { { 0.65, 0.8, 0.95, 0.05 } };
            Assert.InRange(Enumerable.Range(0, 400).Count(i => isodata.ISODATATrain(four).Any(cc => cc.CenterValue[0] == 0.05)), 385, 400);
            // 0.05, 0.15, ..., 0.95 five times each: a centre is the mean of a run of neighbouring values
            // in the last pass, so it lies on the 0.05 grid.
            double[,] img = new double[1, 50];
            for (int p = 0; p < 50; p++) img[0, p] = 0.05 + 0.1 * (p % 10);
            for (int run = 0; run < 20; run++)
                Assert.All(isodata.ISODATATrain(img), cc => Assert.Equal(Math.Round(cc.CenterValue[0] / 0.05), cc.CenterValue[0] / 0.05, 6));
        }
    }
}
