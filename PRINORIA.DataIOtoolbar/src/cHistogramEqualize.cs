/*
 * Command that stretches the contrast of the currently displayed bitmap by histogram equalization
 * and repaints. OnClick takes the control's display bitmap, HistogramEqualize edits its pixel
 * bytes in place under LockBits, and the result is assigned back and invalidated. The GDAL dataset
 * is only checked for presence and is not read. HistogramEqualize copies the locked buffer to a
 * managed array, counts byte levels, builds a 256-entry cumulative mapping table and writes the
 * remapped bytes back before unlocking.
 */
using System;
using PRINORIA.PluginEngine;

using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace PRINORIA.DataIOtoolbar
{
    public class cHistogramEqualize : ICommand
    {
        private IApplication hk;
        private System.Drawing.Bitmap m_hBitmap;

        public cHistogramEqualize()
        {
            m_hBitmap = new System.Drawing.Bitmap(this.GetType().Assembly.GetManifestResourceStream("PRINORIA.DataIOtoolbar.HistogramEqualization.jpg")); 
        }

        public System.Drawing.Bitmap BitMap { get { return m_hBitmap; } }
        public string Category { get { return "DataIOtoolbar"; } }
        public string Caption { get { return "Histogram Equalization"; } }        
        public bool Checked { get { return false; } }
        public bool Enabled { get { return true; } }
        public string Message { get { return "Add Remote Sensing Image"; } }
        public string Name { get { return "AddIMG"; } }
        public string Tooltip { get { return "Histogram Equalize Display"; } }

        public void OnClick()
        {
            if (hk.imgControl.GeoDataset != null)
            {  
                // Each click processes whatever bitmap is currently displayed, including one that
                // was already equalized.
                Bitmap bitmap = hk.imgControl.DispBitMap;

                HistogramEqualize(ref bitmap);
                hk.imgControl.DispBitMap = bitmap;
                hk.imgControl.Invalidate();
            }
        }

        /// <summary>
        /// A null bitmap is left untouched.
        /// </summary>
        private void HistogramEqualize(ref Bitmap currentBitMap)
        {
            if (currentBitMap != null)
            {
                Rectangle rect = new Rectangle(0, 0, currentBitMap.Width, currentBitMap.Height);
                // Locked in its own pixel format, so bytes are read and written in the layout the
                // bitmap already uses.
                BitmapData bitmapdata = currentBitMap.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadWrite, currentBitMap.PixelFormat);
                IntPtr ptr = bitmapdata.Scan0;
                // The buffer is Stride * Height bytes. The first three bytes of each pixel count
                // as samples, so all three channels share one histogram and one mapping; row
                // padding and a fourth (alpha) byte are skipped.
                int sampleCount = currentBitMap.Width * currentBitMap.Height * 3;
                int size = bitmapdata.Stride * currentBitMap.Height;
                // Bytes per pixel: 3 for 24 bits, 4 for 32 bits.
                int pixelSize = Image.GetPixelFormatSize(currentBitMap.PixelFormat) / 8;

                byte[] levels = new byte[size];

                Marshal.Copy(ptr, levels, 0, size);

                int[] cumulative = new int[256];
                int[] histogram = new int[256];
                byte[] equalizedHistogram = new byte[256];

                byte level;

                for (int i = 0; i < size; i++)
                {
                    // Skips row padding and any byte past the third of a pixel. For a 24-bit image
                    // 10 pixels wide with Stride 32, offsets 30 and 31 of each row are padding;
                    // for 32 bits, offset % 4 == 3 is the fourth byte.
                    if (i % bitmapdata.Stride >= currentBitMap.Width * pixelSize || i % bitmapdata.Stride % pixelSize > 2)
                        continue;
                    level = levels[i];
                    histogram[level]++;
                }

                // cumulative[i] counts the samples up to level i; cumulative[255] equals sampleCount.
                for (int i = 0; i < 256; i++)
                {
                    if (i != 0)
                        cumulative[i] = cumulative[i - 1] + histogram[i];
                    else
                        cumulative[0] = histogram[0];

                    // Maps each level to its cumulative share of 255, rounded. For example, with
                    // 1200 samples and cumulative[i] = 600, 255 * 600 / 1200 + 0.5 gives 128. The
                    // top level always maps to 255.
                    equalizedHistogram[i] = (byte)(255.0 * cumulative[i] / sampleCount + 0.5);
                }

                for (int i = 0; i < size; i++)
                {
                    // Same test as in the count, so padding bytes and fourth bytes keep their
                    // values.
                    if (i % bitmapdata.Stride >= currentBitMap.Width * pixelSize || i % bitmapdata.Stride % pixelSize > 2)
                        continue;
                    level = levels[i];
                    levels[i] = equalizedHistogram[level];
                }

                // Writing back before UnlockBits is what makes the change reach the bitmap.
                Marshal.Copy(levels, 0, ptr, size);
                currentBitMap.UnlockBits(bitmapdata);
            }
        }

        public void OnCreate(IApplication hook)
        {
            if (hook != null)
            {
                hk = hook;
            }
        }        
    }
}
