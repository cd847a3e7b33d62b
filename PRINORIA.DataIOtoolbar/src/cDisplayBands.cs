/*
 * Command that opens a band-order dialog for the loaded image and applies the chosen band triple
 * to the image control. OnClick sizes the dialog by the dataset's band count and subscribes
 * ChangeDisplay to it. Each confirmed choice arrives there, is stored on the control and triggers
 * a repaint.
 */
using PRINORIA.PluginEngine;
using System.Windows.Forms;


namespace PRINORIA.DataIOtoolbar
{
    /// <summary>
    /// Set the display bands order.
    /// </summary>
    internal class cDisplayBands : ICommand
    {
        private IApplication hk;
        private System.Drawing.Bitmap m_hBitmap;

        public cDisplayBands()
        {
            m_hBitmap = new System.Drawing.Bitmap(this.GetType().Assembly.GetManifestResourceStream("PRINORIA.DataIOtoolbar.bandsDisplay.png")); 
        }

        public System.Drawing.Bitmap BitMap { get { return m_hBitmap; } }
        public string Category { get { return "DataIOtoolbar"; } }
        public string Caption { get { return "Band Display Order"; } }        
        public bool Checked { get { return false; } }
        public bool Enabled { get { return true; } }
        public string Message { get { return "Adjust the display band order."; } }
        public string Name { get { return "DisplayBands"; } }        
        public string Tooltip { get { return "Change bands display order."; } }

        public void OnClick()
        {
            // With no image loaded, the click does nothing.
            if (hk.imgControl.GeoDataset != null)
            {
                int bandsCount = hk.imgControl.GeoDataset.RasterCount;
                DispBandsFrm changedFrm = new DispBandsFrm(bandsCount);

                changedFrm.ChangeDisplay += new DispBandsFrm.DispBandsEvent(this.ChangeDisplay);

                // Show is modeless, so the dialog stays open and every press of its button applies
                // a new order. Each click of this command opens another such dialog.
                changedFrm.Show();
            }
        }

        public void ChangeDisplay(object sender, DispBandsFrm.bandsEventArgs e)
        {
            hk.imgControl.DisplayBands = e.DisplayBands;
            // Makes the control repaint with the new bands.
            hk.imgControl.Invalidate();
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
