/*
 * A PictureBox that shows a GDAL raster. Setting GeoDataset or DisplayBands, or resizing the
 * control, calls InitialIMG. InitialIMG fits the whole raster into the control with ExtRect, reads
 * it downsampled to screen size into a 24-bit bitmap, and resets __DrawRect, __DispRectCenter and
 * __Zoom. OnPaint stretches that bitmap into __DrawRect. Left-drag and the mouse wheel only move
 * or resize __DrawRect, so zooming in enlarges the screen-resolution bitmap and does not re-read
 * the raster. Band values are stretched to bytes between a minimum and maximum that skip values at
 * or beyond the no-data magnitude -9999. For one-band images, InitialIMGasUniq instead paints each
 * distinct byte value in a random colour.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using OSGeo.GDAL;

namespace RSIMGControl.control
{
	/// <summary>
	/// Keeps the dataset, the rendered bitmap and the view state together, so every geometry step
	/// reads and writes the same fields.
	/// </summary>
	public class IMGControl : PictureBox
	{
        /// <summary>
        /// RSImg2BitMap and CreateBitMapFromUniqueValues take the raster size to read from this
        /// field, not from their dataset argument, so it must be set before either is called.
        /// </summary>
        private Dataset __Geodataset;
        /// <summary>
        /// One-based GDAL band numbers, read in order; each entry is one pass of RSImg2BitMap.
        /// </summary>
        private int[] __DisplayBands;
        /// <summary>
        /// Built at the fitted screen size by InitialIMG; while null, PaintImage draws nothing.
        /// </summary>
        private Bitmap __BitMap;
        /// <summary>
        /// Raster pixels per drawn screen pixel; the drawn width is RasterXSize / __Zoom, so a
        /// larger value makes the image smaller.
        /// </summary>
        private float __Zoom;
        /// <summary>
        /// Centre of __DrawRect in control coordinates; panning and zooming both rebuild __DrawRect
        /// around it.
        /// </summary>
        private PointF __DispRectCenter;
        /// <summary>
        /// __LastMouse is updated on every move, not only while dragging, so the first drag delta
        /// is measured from the last hover position.
        /// </summary>
        private bool __Draging;
        private Point __LastMouse;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Destination in control coordinates that the bitmap is stretched into; it can extend past
        /// the control edges.
        /// </summary>
        private Rectangle __DrawRect;

        #region 属性
        public Dataset GeoDataset
        {
            get { return __Geodataset; }
            set {
                __Geodataset = value;
                if (__Geodataset != null)
                {
                    // With fewer than three bands, band 1 is read three times; for a non-palette
                    // band the passes fill blue, green and red with the same values, giving grey.
                    if (__Geodataset.RasterCount >= 3)
                        __DisplayBands = new int[]{1, 2, 3};
                    else
                        __DisplayBands = new int[] { 1, 1, 1 };
                }
                else
                    __BitMap = null;
                // The bitmap is rebuilt on every assignment. With null, it is dropped above, as
                // InitialIMG then builds nothing.
                InitialIMG();
            }
        }

        /// <summary>
        /// Each assignment rebuilds the bitmap and resets zoom and pan to the fitted view.
        /// </summary>
        public int[] DisplayBands
        {
            get { return __DisplayBands; }
            set
            {
                __DisplayBands = value;
                // Re-create the __BitMap
                InitialIMG();
            }
        }

        /// <summary>
        /// Setting this does not recompute __DrawRect or repaint; the new value shows at the next
        /// drag or wheel event.
        /// </summary>
        public float ZOOM
        {
            get { return __Zoom; }
            set { __Zoom = value; }
        }

        /// <summary>
        /// A bitmap set here is drawn into the current __DrawRect, whatever its size.
        /// </summary>
        public Bitmap DispBitMap
        {
            get { return __BitMap; }
            set { __BitMap = value; }
        }
        #endregion
		
		public IMGControl()
		{
			InitializeComponent();
            __Geodataset = null;
            // User painting with optimized double buffering lets OnPaint control all drawing
            // without the default background erase.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | 
                ControlStyles.OptimizedDoubleBuffer, true);
            __Draging = false;
		}
        /// <summary>
        /// Unlike the parameterless constructor, this one does not call SetStyle or set __Draging.
        /// </summary>
        public IMGControl(System.ComponentModel.IContainer container) 
        { 
            container.Add(this); 
            InitializeComponent(); 
        }

		/// <summary>
		/// The border is set once the window handle exists.
		/// </summary>
		protected override void OnCreateControl() 
		{
            base.OnCreateControl();
            this.BorderStyle = BorderStyle.Fixed3D;
        }

		/// <summary>
		/// base.OnPaint is not called, so the PictureBox's own Image property is never drawn.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
            PaintImage(e.Graphics);		    
		}
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The old bitmap is disposed because InitialIMG builds a new one at the new size; zoom
            // and pan return to the fitted view.
            if (__BitMap != null) __BitMap.Dispose();
            __BitMap = null;
            this.Invalidate();
            InitialIMG();
            this.Invalidate();
        }
        /// <summary>
        /// Public so a caller can render the same view onto another Graphics.
        /// </summary>
        public void PaintImage(Graphics g)
        {
            if (__BitMap != null)
            {
                // use double buffering to prevent rendering within paint method -> causes flicker
                BufferedGraphicsContext currentContext = BufferedGraphicsManager.Current;
                // The buffer covers the whole control, so the clear and draw below reach the
                // screen in one Render call.
                BufferedGraphics bufGraphics = currentContext.Allocate(g, new Rectangle(0, 0, Width, Height));

                // draw into memory first using another graphics object 
                // get the underlying Graphics object
                Graphics gfx = bufGraphics.Graphics;

                // Needed because __DrawRect seldom covers the whole control, and old pixels would
                // remain around it after a pan or zoom out.
                gfx.Clear(this.BackColor);
                // DrawImage scales the bitmap to __DrawRect, so when zoomed in the pixels are
                // enlarged screen pixels, not raster detail.
                gfx.DrawImage(__BitMap, __DrawRect);
                
                // Transfer the buffer to the display screen
                bufGraphics.Render(g);

                // Dispose resources
                gfx.Dispose();
                bufGraphics.Dispose();
            }
        }
        #region Scroll Events
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Taking focus here lets the control receive mouse wheel events, which Windows Forms
            // sends to the focused control.
            this.Focus();
            if (e.Button == MouseButtons.Left)
                __Draging = true;
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            this.Focus();
            if (e.Button == MouseButtons.Left)
                __Draging = false;
        }
        /// <summary>
        /// Example: if the last position was (100,100) and the mouse is now at (110,95), the centre
        /// moves by +10 in X and -5 in Y.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (__Draging)
            {
                // The centre is in screen pixels, so it moves by the mouse delta itself and the
                // picture stays under the mouse.
                __DispRectCenter = new PointF(__DispRectCenter.X - (__LastMouse.X - e.X),
                __DispRectCenter.Y - (__LastMouse.Y - e.Y));
                // The draw size comes from the dataset and __Zoom; only the position changes
                // during a drag.
                if (__BitMap != null)
                {
                    // Example: a 2000-pixel-wide raster at zoom 5 is drawn 400 screen pixels wide.
                    double ZoomWidth = __Geodataset.RasterXSize / __Zoom;
                    double ZoomHeight = __Geodataset.RasterYSize / __Zoom;
                    // The int casts truncate, so the rectangle can drift by up to a pixel from the
                    // float centre.
                    __DrawRect = new Rectangle((int)(__DispRectCenter.X - ZoomWidth / 2), (int)(__DispRectCenter.Y - ZoomHeight / 2),
                        (int)ZoomWidth, (int)ZoomHeight);
                    this.Invalidate();
                }
            }
            // Stored after the drag step, so the next move measures from this point.
            __LastMouse = e.Location;
        }
        #endregion

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            this.Focus();
            // One wheel notch (Delta 120) changes zoom by a tenth: 5 becomes 5.5 when the wheel
            // moves forward and 4.5 when it moves back. A larger zoom draws the image smaller, so
            // forward notches shrink it.
            __Zoom = __Zoom + __Zoom * (e.Delta / 1200f);

            // Only forward notches shift the centre, by half the mouse offset from the control
            // centre divided by zoom. Example: width 400, mouse X 300, zoom 5.5 gives a shift of
            // 100 / 11, about 9.1 pixels.
            if (e.Delta > 0)
                __DispRectCenter = new PointF(__DispRectCenter.X + (e.X - this.Width / 2) / (2 * __Zoom),
                __DispRectCenter.Y + (e.Y - this.Height / 2) / (2 * __Zoom));

            // Without a dataset only __Zoom changes and nothing is repainted.
            if (__Geodataset != null)
            {
                double ZoomWidth = __Geodataset.RasterXSize / __Zoom;
                double ZoomHeight = __Geodataset.RasterYSize / __Zoom;
                __DrawRect = new Rectangle((int)(__DispRectCenter.X - ZoomWidth / 2), (int)(__DispRectCenter.Y - ZoomHeight / 2),
                    (int)ZoomWidth, (int)ZoomHeight);
                this.Invalidate();
            }
        }

        #region 裁切
        /// <summary>
        /// Returns a rectangle with the window's aspect ratio that encloses rect and shares its
        /// centre. Locals w and h are its width and height. For an image of 1000x500 in a 400x400
        /// window, the ratio 2 is greater than 1. This gives w = 1000 and h = 1000, so the result
        /// is 1000x1000 centred at (500, 250).
        /// </summary>
        public RectangleF ExtRect(Rectangle rect, float width, float height)
        {
            double cx = rect.X + rect.Width / 2.0;
            double cy = rect.Y + rect.Height / 2.0;
            double w = 0;
            double h = 0;

            // Compares aspect ratios: a rect wider than the window keeps its width and grows in
            // height, otherwise it keeps its height and grows in width.
            if (rect.Width * 1.0 / rect.Height > width / height)
            {
                h = height * 1.0 / width * rect.Width;
                w = rect.Width;
            }
            else
            {
                w = width * 1.0 / height * rect.Height;
                h = rect.Height;
            }

            // The result may start at a negative coordinate on the padded axis; in the summary
            // example its Y is -250.
            return new RectangleF((float)(cx - w / 2), (float)(cy - h / 2), (float)w, (float)h);
        }
        #endregion

        /// <summary>
        /// Fits the whole raster into the control with its aspect kept and centres it. Example: a
        /// 1000x500 raster in a 400x400 control gives WinCutRect 1000x1000, reverseValue 2.5 and a
        /// 400x200 buffer. The draw rectangle is (0,100,400,200), the centre is (200,200) and the
        /// zoom is 2.5.
        /// </summary>
        public void InitialIMG()
        {
                // A zero-size window (minimized) gets no bitmap; the next size change rebuilds it.
                if (__Geodataset != null && this.Width > 0 && this.Height > 0)
                {
                    Rectangle GeoRect = new Rectangle(0, 0, __Geodataset.RasterXSize, __Geodataset.RasterYSize);
                    float winWidth = this.Width;
                    float winHeight = this.Height;

                    // WinCutRect is the raster extent padded to the window's aspect, so dividing
                    // its width by the control width gives one scale for both axes.
                    RectangleF WinCutRect = ExtRect(GeoRect, winWidth, winHeight);
                    double reverseValue = WinCutRect.Width / this.Width;
                    double BuffWidth = __Geodataset.RasterXSize / reverseValue;
                    double BuffHeight = __Geodataset.RasterYSize / reverseValue;
                    // Debug.WriteLine runs only in builds that define DEBUG.
                    System.Diagnostics.Debug.WriteLine("Buffered width is:" + BuffWidth);
                    System.Diagnostics.Debug.WriteLine("Buffered height is:" + BuffHeight);
                    double ox = (this.Width - BuffWidth) / 2;
                    double oy = (this.Height - BuffHeight) / 2;
                    __DrawRect = new Rectangle((int)ox, (int)oy, (int)BuffWidth, (int)BuffHeight);
                    // BuffRect is the bitmap size at origin 0,0, while __DrawRect is where that
                    // bitmap is placed on screen.
                    Rectangle BuffRect = new Rectangle(0, 0, (int)BuffWidth, (int)BuffHeight);
                    __DispRectCenter = new PointF((float)(ox + BuffWidth / 2), (float)(oy + BuffHeight / 2));
                    // __Zoom starts as this same image-to-screen ratio. Wheel and draw code divide
                    // by it, so it must never be 0.
                    __Zoom = (float)reverseValue;

                    // The bitmap is built at screen size, so its memory follows the control size,
                    // not the raster size.
                    __BitMap = RSImg2BitMap(__Geodataset, BuffRect,
                            __DisplayBands);
                    this.Invalidate();
                }
        }

        /// <summary>
        /// Uses the same fitting as InitialIMG, then colours a single-band raster by distinct
        /// values instead of stretching it.
        /// </summary>
        public void InitialIMGasUniq()
        {
            if (__Geodataset != null && this.Width > 0 && this.Height > 0)
            {
                Rectangle GeoRect = new Rectangle(0, 0, __Geodataset.RasterXSize, __Geodataset.RasterYSize);
                float winWidth = this.Width;
                float winHeight = this.Height;

                RectangleF WinCutRect = ExtRect(GeoRect, winWidth, winHeight);
                double reverseValue = WinCutRect.Width / this.Width;
                double BuffWidth = __Geodataset.RasterXSize / reverseValue;
                double BuffHeight = __Geodataset.RasterYSize / reverseValue;
                System.Diagnostics.Debug.WriteLine("Buffered width is:" + BuffWidth);
                System.Diagnostics.Debug.WriteLine("Buffered height is:" + BuffHeight);
                double ox = (this.Width - BuffWidth) / 2;
                double oy = (this.Height - BuffHeight) / 2;
                __DrawRect = new Rectangle((int)ox, (int)oy, (int)BuffWidth, (int)BuffHeight);
                Rectangle BuffRect = new Rectangle(0, 0, (int)BuffWidth, (int)BuffHeight);
                __DispRectCenter = new PointF((float)(ox + BuffWidth / 2), (float)(oy + BuffHeight / 2));
                __Zoom = (float)reverseValue;
                // The geometry fields are already reset when the message appears; in that case the
                // previous bitmap is kept and drawn with the new rectangle.
                if (__Geodataset.RasterCount != 1)
                {
                    MessageBox.Show("Can't create the image view using unique values from a multi-band image", "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // The true argument only selects the overload that forwards to
                    // CreateBitMapFromUniqueValues.
                    __BitMap = RSImg2BitMap(__Geodataset, BuffRect,
                            true);
                }

                this.Invalidate();
            }
        }

        #region RS to Bitmap
        /// <summary>
        /// Reads each listed band resampled to ExtentRect's size and writes it into one channel of
        /// a 24-bit bitmap; palette-index bands fill all three channels as grey.
        /// </summary>
        public Bitmap RSImg2BitMap(Dataset dataset, Rectangle ExtentRect, int[] displayBands)
        {
            int w = ExtentRect.Width;
            int h = ExtentRect.Height;
            Bitmap bitMap = new Bitmap(w, h, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            // Format24bppRgb stores each pixel as blue, green, red bytes in that order.
            int PixelSize = 3; // Image bitmap format is Format24bppRgb;
            #region Direct read file to __BitMap
            
            if (dataset != null)
            {
                // LockBits exposes the pixel memory; rows are Stride bytes apart, which can exceed
                // w * 3 because of row padding.
                BitmapData bmpData = bitMap.LockBits(new Rectangle(0, 0, w, h), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

                // Channel offset within a pixel (0 blue, 1 green, 2 red); it carries over from one
                // band pass to the next.
                int bytePos = 0;

                unsafe 
                {
                    try
                    {
                        for (int index = 1; index <= displayBands.Length; index++)
                        {
                            Band band = dataset.GetRasterBand(displayBands[index - 1]);
                            int[] buffer = new int[w * h];
                            // Reading the full raster extent into a w x h buffer makes GDAL
                            // resample the whole image down to the bitmap size.
                            band.ReadRaster(0, 0, __Geodataset.RasterXSize, __Geodataset.RasterYSize,
                                buffer, w, h, 0, 0);
                            int counter = 0;
                            // A blue, green or red interpretation fixes the channel; any other
                            // keeps the running bytePos. With bands {1,2,3} of gray
                            // interpretation, the passes fill blue, green and red, so band 3 shows
                            // as red.
                            if (band.GetRasterColorInterpretation() == ColorInterp.GCI_BlueBand) bytePos = 0;
                            if (band.GetRasterColorInterpretation() == ColorInterp.GCI_GreenBand) bytePos = 1;
                            if (band.GetRasterColorInterpretation() == ColorInterp.GCI_RedBand) bytePos = 2;
                            if (band.GetRasterColorInterpretation() != ColorInterp.GCI_PaletteIndex)
                            {
                                double Maximum = 0;
                                double Minimum = 0;
                                // Each band's range is found separately, so every channel is
                                // stretched to its own minimum and maximum.
                                Maximum = GetMaxWithoutNoData(dataset, displayBands[index - 1], -9999);
                                Minimum = GetMinWithoutNoData(dataset, displayBands[index - 1], -9999);

                                for (int j = 0; j < h; j++)
                                {
                                    // Row pointers come from Scan0 plus j times Stride, so padding
                                    // bytes at row ends are never written.
                                    byte* pointer = (byte*)bmpData.Scan0 + j * bmpData.Stride;
                                    for (int i = 0; i < w; i++)
                                    {
                                        byte v = shift2Byte(buffer[counter], Maximum, Minimum, -9999);
                                        // Each pass writes one byte per pixel, so the other
                                        // channels keep what earlier passes wrote.
                                        pointer[i * PixelSize + bytePos] = v;
                                        counter += 1;
                                    } // end of for each ly
                                }
                            }
                            else // Gray gradient
                            {
                                // A palette-index band is stretched the same way and written to
                                // all three channels, so it shows as grey and its colour table is
                                // not used.
                                double Maximum = 0;
                                double Minimum = 0;
                                Maximum = GetMaxWithoutNoData(dataset, displayBands[index - 1], -9999);
                                Minimum = GetMinWithoutNoData(dataset, displayBands[index - 1], -9999);
                                for (int j = 0; j < h; j++)
                                {
                                    byte* pointer = (byte*)bmpData.Scan0 + j * bmpData.Stride;
                                    for (int i = 0; i < w; i++)
                                    {
                                        byte v = shift2Byte(buffer[counter], Maximum, Minimum, -9999);
                                        pointer[i * PixelSize] = v;
                                        pointer[i * PixelSize + 1] = v;
                                        pointer[i * PixelSize + 2] = v;
                                        counter += 1;
                                    } // end of for each ly
                                }
                            }
                            // Moves the default channel on, so the next band without a colour
                            // interpretation fills the following channel.
                            bytePos += 1; // Increment bytePos regarless the Color Interpretation
                        }
                    }
                    finally
                    {
                        // Unlocking in finally leaves the bitmap usable even if a read or
                        // conversion throws.
                        bitMap.UnlockBits(bmpData);
                    }
                } // end of unsafe
            }
            #endregion
            return bitMap;
        }
        /// <summary>
        /// The value of unique is not read; it only tells this overload apart from the band-array
        /// one.
        /// </summary>
        public Bitmap RSImg2BitMap(Dataset dataset, Rectangle ExtentRect, bool unique)
        {
            return CreateBitMapFromUniqueValues(dataset, ExtentRect);
        }
        /// <summary>
        /// Reads band 1 as bytes at the bitmap size and paints each pixel with the random colour
        /// picked for its value.
        /// </summary>
        public Bitmap CreateBitMapFromUniqueValues(Dataset dataset, Rectangle ExtentRect)
        {
            int w = ExtentRect.Width;
            int h = ExtentRect.Height;
            Bitmap bitMap = new Bitmap(w, h, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            int PixelSize = 3; // Image bitmap format is Format24bppRgb;
            #region Direct read file to __BitMap

            if (dataset != null)
            {
                BitmapData bmpData = bitMap.LockBits(new Rectangle(0, 0, w, h), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

                int bytePos = 0;

                unsafe
                {
                    try
                    {
                        Band band1 = dataset.GetRasterBand(1);
                        // GDAL converts the band to bytes while reading, so values outside 0..255
                        // are changed by that conversion before colouring.
                        byte[] data = new byte[w * h];
                        band1.ReadRaster(0, 0, __Geodataset.RasterXSize, __Geodataset.RasterYSize,
                            data, w, h, 0, 0);
                        int counter = 0;
                        if (band1.GetRasterColorInterpretation() == ColorInterp.GCI_BlueBand) bytePos = 0;
                        if (band1.GetRasterColorInterpretation() == ColorInterp.GCI_GreenBand) bytePos = 1;
                        if (band1.GetRasterColorInterpretation() == ColorInterp.GCI_RedBand) bytePos = 2;
                        // For a palette-index band nothing is written, so the bitmap is returned
                        // as created.
                        if (band1.GetRasterColorInterpretation() != ColorInterp.GCI_PaletteIndex)
                        {
                            // GetUniqueValues reads the band again at full resolution, separately
                            // from the resampled buffer above.
                            IList<byte> uniqValues = GetUniqueValues(band1);
                            // Row k holds the colour for the k-th value in uniqValues, so the list
                            // order links values to colours.
                            byte[,] colorValues = new byte[uniqValues.Count, 3]; // Assume 3 color bands;
                            int ii = 0;
                            foreach (byte item in uniqValues)
                            {
                                // Colours are drawn anew on every call, so the same value gets a
                                // different colour after each rebuild, for example after a resize.
                                byte[] ClrVal = GetRandomColor();
                                colorValues[ii, 0] = ClrVal[0];
                                colorValues[ii, 1] = ClrVal[1];
                                colorValues[ii, 2] = ClrVal[2];
                                ii++;
                            }
                            for (int j = 0; j < h; j++)
                            {
                                byte* pointer = (byte*)bmpData.Scan0 + j * bmpData.Stride;
                                for (int i = 0; i < w; i++)
                                {
                                    // The band is read as bytes, as GetUniqueValues reads it, so
                                    // every value is one of uniqValues.
                                    byte v = data[counter];
                                    // count tracks the position in uniqValues, so it indexes
                                    // colorValues; the scan costs up to the number of distinct
                                    // values per pixel.
                                    int count = 0;
                                    foreach (byte item in uniqValues)
                                    {
                                        if (v == item)
                                        {
                                            pointer[i * PixelSize] = colorValues[count, 0];
                                            pointer[i * PixelSize + 1] = colorValues[count, 1];
                                            pointer[i * PixelSize + 2] = colorValues[count, 2];
                                        }
                                        count++;
                                    }
                                    counter += 1;
                                } // end of for each ly
                            }
                        }
                    }
                    finally
                    {
                        bitMap.UnlockBits(bmpData);
                    }
                } // end of unsafe
            }
            #endregion
            return bitMap;
        }
        /// <summary>
        /// Returns three random bytes used as one colour.
        /// </summary>
        private byte[] GetRandomColor()
        {
            // Each Random is seeded from a new GUID's hash, so calls made in quick succession do
            // not share a time-based seed and repeat the same colour.
            Random r = new Random(Guid.NewGuid().GetHashCode());
            Random g = new Random(Guid.NewGuid().GetHashCode());
            Random b = new Random(Guid.NewGuid().GetHashCode());

            // Next(256) returns 0 to 255, which always fits a byte.
            byte rr = Convert.ToByte(r.Next(256));
            byte gg = Convert.ToByte(g.Next(256));
            byte bb = Convert.ToByte(b.Next(256));
            if (bb > 255) bb = Convert.ToByte(255);

            return new byte[] { rr, gg, bb };
        }
        #endregion

        #region Get various values
        #region 二值化转换函数
        /// <summary>
        /// Linear stretch onto the full byte range: Minimum maps to 0 and Maximum to 255. For
        /// example, with Minimum 100 and Maximum 355, scale is 1 and offset is -100, so 228 maps
        /// to 128. A value outside the range makes Convert.ToByte throw OverflowException.
        /// </summary>
        public byte shift2Byte<T>(T val, double Maximum, double Minimum)
        {
            double scale = 255.0 / (Maximum - Minimum);
            double offset = 255.0 - (255.0 / (Maximum - Minimum)) * Maximum;
            double value = Convert.ToDouble(val);
            return Convert.ToByte(scale * value + offset);
        }

        /// <summary>
        /// Stretch that keeps 0 for "no value": Minimum maps to 1 and Maximum to 255. For example,
        /// with Minimum 0 and Maximum 254, scale is 1 and offset is 1, so 127 maps to 128. Any
        /// value whose magnitude is above |noData|, or any result outside 0..255, returns 0. If
        /// Maximum equals Minimum the result is infinite or NaN, Convert.ToByte throws, and the
        /// pixel becomes 0.
        /// </summary>
        public byte shift2Byte<T>(T val, double Maximum, double Minimum, double noData)
        {
            double scale = 0;
            double offset = 0;
            double value = Convert.ToDouble(val);
            scale = 254.0 / (Maximum - Minimum);
            offset = 255.0 - (254.0 / (Maximum - Minimum)) * Maximum;
            // A value whose magnitude exceeds |noData| is no data. -9999 itself is not above 9999,
            // so it reaches the conversion, maps far below 0 and comes out as 0 through the catch.
            if (Math.Abs(value) > Math.Abs(noData)) return 0;
            try
            {
                // Convert.ToByte rounds to the nearest integer, so 127.6 gives 128, and throws
                // when the rounded value is outside 0..255.
                return Convert.ToByte(scale * value + offset);
            }
            catch
            {
                return 0;
            }
        }
        #endregion
        #region GDLObject 根据Band枚举描述返回相应的对象

        /// <summary>
        /// Uses the band's stored maximum when its magnitude is below |noData|. Otherwise it
        /// scans the full raster and skips values at or beyond that magnitude. The scan starts from
        /// -|noData|, so a band of negative values gets its true maximum.
        /// </summary>
        public double GetMaxWithoutNoData(Dataset ds, int bandNumb, double noData)
        {
            double Maximum = -Math.Abs(noData);
            double max1 = 0;
            int dummy = 0;
            Band band = ds.GetRasterBand(bandNumb);
            // The out flag saying whether a maximum is stored is ignored; only max1's magnitude
            // decides whether it is used.
            band.GetMaximum(out max1, out dummy);
            if (Math.Abs(max1) < Math.Abs(noData))
                Maximum = max1;
            else
            {
                int xsize = ds.RasterXSize;
                int ysize = ds.RasterYSize;
                // The full-resolution raster is read as doubles, 8 bytes per pixel, so a
                // 10000x10000 band needs about 800 MB.
                double[] temp = new double[xsize * ysize];
                CPLErr err = band.ReadRaster(0, 0, xsize, ysize, temp, xsize, ysize, 0, 0);
                for (long x = 0; x < xsize * ysize; x++)
                {
                    // Only values inside (-|noData|, |noData|) can raise the maximum; if there are
                    // none, -|noData| is returned.
                    if (temp[x] > Maximum)
                        if (Math.Abs(temp[x]) < Math.Abs(noData))
                            Maximum = temp[x];
                }
            }

            return Maximum;
        }

        /// <summary>
        /// The scan starts from |noData| (9999 here). If every value is no data, that is the
        /// result.
        /// </summary>
        public double GetMinWithoutNoData(Dataset ds, int bandNumb, double noData)
        {
            double Minimum = Math.Abs(noData);
            double min1 = 0;
            int dummy = 0;
            Band band = ds.GetRasterBand(bandNumb);
            band.GetMinimum(out min1, out dummy);
            if (Math.Abs(min1) < Math.Abs(noData))
                Minimum = min1;
            else
            {
                int xsize = ds.RasterXSize;
                int ysize = ds.RasterYSize;
                // Like the maximum scan, this reads the whole band at full resolution as doubles.
                double[] temp = new double[xsize * ysize];
                CPLErr err = band.ReadRaster(0, 0, xsize, ysize, temp, xsize, ysize, 0, 0);
                for (long x = 0; x < xsize * ysize; x++)
                {
                    if (temp[x] < Minimum)
                        if (Math.Abs(temp[x]) < Math.Abs(noData))
                            Minimum = temp[x];
                }
            }

            return Minimum;
        }
        /// <summary>
        /// Returns each distinct byte value of the band in the order it first appears, so the list
        /// holds at most 256 entries.
        /// </summary>
        public IList<byte> GetUniqueValues(Band band)
        {
            IList<byte> uniqList = new List<byte>();
            int xsize = band.XSize;
            int ysize = band.YSize;
            byte[] data = new byte[xsize * ysize];
            // The band is read at full resolution and converted to bytes; if the read does not
            // return CE_None, the list comes back empty.
            CPLErr err = band.ReadRaster(0, 0, xsize, ysize, data, xsize, ysize, 0, 0);
            if (err == CPLErr.CE_None)
            {
                for (long x = 0; x < xsize * ysize; x++)
                {
                    // The first pixel seeds the empty list; later pixels are added only if a
                    // linear search finds no equal entry.
                    if (x == 0)
                        uniqList.Add(data[x]);
                    else
                    {
                        bool isNew = true;
                        foreach (byte item in uniqList)
                        {
                            if (data[x] == item)
                            {
                                isNew = false;
                                break;
                            }
                        }
                        if (isNew) uniqList.Add(data[x]);
                    }
                }
            }
            return uniqList;
        }
        /// <summary>
        /// Maps the band's data type to a small code: 0 for byte, 2 for real or complex floating
        /// types, 3 for unknown or the type-count marker, and 1 for every other type.
        /// </summary>
        public byte GetDatasetType(Band band)
        {
            DataType dataType = band.DataType;

            switch (dataType)
            {

                case DataType.GDT_Byte:

                    return 0;

                case DataType.GDT_Float32:

                case DataType.GDT_Float64:

                case DataType.GDT_CFloat32:

                case DataType.GDT_CFloat64:

                    return 2;

                case DataType.GDT_Unknown:

                case DataType.GDT_TypeCount:

                    return 3;

                default:

                    return 1;

            }
        }
        #endregion
        #endregion

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is released here before the PictureBox cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

    }
}
