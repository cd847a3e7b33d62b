/*
 * Command that lets the user choose a GeoTIFF or Erdas IMG file, opens it read-only through GDAL
 * and sets it as the image control's dataset. Success and failure are written to the application
 * log. OnCreate must have stored the host before OnClick runs.
 */
using System;
using PRINORIA.PluginEngine;
using System.Windows.Forms;

using OSGeo.GDAL;

namespace PRINORIA.DataIOtoolbar
{
    /// <summary>
    /// Add image to the map
    /// </summary>
    internal class cAddIMG : ICommand
    {
        private IApplication hk;
        private System.Drawing.Bitmap m_hBitmap;

        public cAddIMG()
        {
            // Toolbar icon read from an embedded resource; the name must match the embedded file
            // exactly.
            m_hBitmap=new System.Drawing.Bitmap(this.GetType().Assembly.GetManifestResourceStream("PRINORIA.DataIOtoolbar.AddMap.png")); 
        }

        public System.Drawing.Bitmap BitMap { get { return m_hBitmap; } }
        public string Category { get { return "DataIOtoolbar"; } }
        public string Caption { get { return "Add RS Image"; } }
        public bool Checked { get { return false; } }
        public bool Enabled { get { return true; } }
        public string Message { get { return "Add Remote Sensing Image"; } }
        public string Name { get { return "AddIMG"; } }        
        public string Tooltip { get { return "Add Image"; } }

        public void OnClick()
        {
            OpenFileDialog fd = new OpenFileDialog();
            // Each filter pattern ends in a star, so names such as .tiff also match.
            fd.Filter = "tif image|*.tif*|Erdas image|*.img*";

            if (fd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Registers GDAL's format drivers, which Open needs in order to recognise the
                    // file.
                    Gdal.AllRegister();
                    Dataset gdalFile = Gdal.Open(fd.FileName, Access.GA_ReadOnly);                   
                    
                    hk.imgControl.GeoDataset = gdalFile;

                    if (AppLog.log.IsDebugEnabled)
                        AppLog.log.Debug("Load " + fd.FileName + " successfully."); 
                    
                }
                catch (Exception ex)
                {
                    // An exception from opening or assigning the dataset is only logged; nothing
                    // is shown to the user.
                    if (AppLog.log.IsErrorEnabled)
                        AppLog.log.Error("Failed to load " + fd.FileName + ". " + "Because " + ex.Message);                    
                }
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
