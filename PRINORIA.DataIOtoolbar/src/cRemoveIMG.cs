/*
 * Command that removes the displayed image by clearing both the control's bitmap and its GDAL
 * dataset, then forces a garbage collection and repaints. Success or failure goes to the
 * application log.
 */
using System;
using PRINORIA.PluginEngine;
using System.Windows.Forms;

namespace PRINORIA.DataIOtoolbar
{	
    internal class cRemoveIMG : ICommand
    {
        private IApplication hk;
        private System.Drawing.Bitmap m_hBitmap;

        public cRemoveIMG()
        {
            m_hBitmap = new System.Drawing.Bitmap(this.GetType().Assembly.GetManifestResourceStream("PRINORIA.DataIOtoolbar.removeMap.bmp"));
        }

        public System.Drawing.Bitmap BitMap { get { return m_hBitmap; } }
        public string Category { get { return "DataIOtoolbar"; } }
        public string Caption { get { return "Remove RS Image"; } }
        public bool Checked { get { return false; } }
        public bool Enabled { get { return true; } }
        public string Message { get { return "Remove Remote Sensing Image"; } }
        public string Name { get { return "RemoveIMG"; } }        
        public string Tooltip { get { return "Remove Image"; } }

        public void OnClick()
        {
            try
            {                
                // Once GeoDataset is null as well, the band-order, unique-value and equalization
                // commands do nothing when clicked.
                hk.imgControl.DispBitMap = null;
                hk.imgControl.GeoDataset = null;                

                // Forces a collection so the released bitmap and dataset can be reclaimed now
                // instead of at a later collection.
                GC.Collect();

                  hk.imgControl.Invalidate();  
                
                if (AppLog.log.IsDebugEnabled)
                    AppLog.log.Debug("Remove the displaying image successfully.");         
            }
            catch (Exception ex)
            {
                // Any exception is only logged; no message is shown.
                if (AppLog.log.IsErrorEnabled)
                    AppLog.log.Error("Failed to remove the displaying map. " + ex.Message);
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
