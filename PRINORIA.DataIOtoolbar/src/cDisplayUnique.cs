/*
 * Command that switches the loaded image to unique-value display, but only for a single-band image
 * of byte data. Other images raise an exception that this class does not catch, so it reaches
 * whatever invoked OnClick. With no image loaded, the click does nothing.
 */
using System;
using PRINORIA.PluginEngine;

using OSGeo.GDAL;

namespace PRINORIA.DataIOtoolbar
{
    /// <summary>
    /// Display the image with unique values.
    /// </summary>
    public class cDisplayUnique : ICommand
    {
        private IApplication hk;
        private System.Drawing.Bitmap m_hBitmap;

        public cDisplayUnique()
        {
            m_hBitmap = new System.Drawing.Bitmap(this.GetType().Assembly.GetManifestResourceStream("PRINORIA.DataIOtoolbar.UniqueDisplay.jpg")); 
        }

        public System.Drawing.Bitmap BitMap { get { return m_hBitmap; } }
        public string Category { get { return "DataIOtoolbar"; } }
        public string Caption { get { return "Display unique values"; } }       
        public bool Checked { get { return false; } }
        public bool Enabled { get { return true; } }
        public string Message { get { return "Display remote sensing image in unique values"; } }
        public string Name { get { return "DisplayIMGUnique"; } }
        public string Tooltip { get { return "Display image with unique values"; } }     

        public void OnClick()
        {
            if (hk.imgControl.GeoDataset != null)
            {
                // Checked first, so a multi-band image fails before any band is read.
                if (hk.imgControl.GeoDataset.RasterCount != 1)
                    throw new Exception("Unable to display the multi-spectral remote sensing image with unique values");

                // GDAL band numbers start at 1, so this is the only band.
                Band gdalband = hk.imgControl.GeoDataset.GetRasterBand(1);

                if (gdalband.DataType != DataType.GDT_Byte)
                    throw new Exception("Unable to display data which is not in byte format");

                // Reached only after both checks pass, so it sees a one-band byte image whose
                // values lie in 0 to 255.
                hk.imgControl.InitialIMGasUniq();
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
