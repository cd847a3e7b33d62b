/*
 * Dialog that lets the user pick which 1-based raster band feeds the blue, green and red display
 * channels. The bands-count constructor fills all three boxes with 1 to the count. The button
 * checks the three texts and, if they are valid, hands blue, green, red to On_Change, which
 * invokes any handlers attached to ChangeDisplay.
 */
using System;
using System.Windows.Forms;

namespace PRINORIA.DataIOtoolbar
{
    /// <summary>
    /// Set 3 bands display order.
    /// </summary>
    public partial class DispBandsFrm : Form
    {
        /// <summary>
        /// Highest selectable band number. It stays 0 with the parameterless constructor, which
        /// leaves the boxes empty, so every click is refused.
        /// </summary>
        private int __bandsCount;
        public class bandsEventArgs : EventArgs
        {
            private int[] __dispBands;          

            public bandsEventArgs(int[] dispBands)
            {
                // Copies the first three entries, so the array passed in must hold at least three;
                // later changes to that array do not reach this object.
                __dispBands = new int[3];
                for (int i = 0; i < 3; i++)
                {
                    __dispBands[i] = dispBands[i];
                }
            }

            public bandsEventArgs(int blue, int green, int red)
            {
                this.__dispBands = new int[3] { blue, green, red };
            }

            /// <summary>
            /// Index 0 is blue, 1 is green and 2 is red.
            /// </summary>
            public int[] DisplayBands { get { return __dispBands; } }
        }

        public delegate void DispBandsEvent(object sender, bandsEventArgs e);
        public DispBandsEvent ChangeDisplay;

        public DispBandsFrm()
        {
            InitializeComponent();
        }

        public DispBandsFrm(int bandsCount)
        {
            InitializeComponent();

            __bandsCount = bandsCount;

            // For bandsCount 4, each box lists 1, 2, 3, 4.
            for (int i = 1; i <= __bandsCount; i++)
            {
                cboxblue.Items.Add(i);
                cboxgreen.Items.Add(i);
                cboxred.Items.Add(i);
            }
        }

        public void On_Change(bandsEventArgs e)
        {
            if (ChangeDisplay != null)
            {
                ChangeDisplay(this, e);
            }
        }

        private void btnchange_Click(object sender, EventArgs e)
        {
            // A box that is empty or holds anything but a listed band number is refused with a
            // message, and the display is left as it is.
            int blue, green, red;
            if (!int.TryParse(cboxblue.Text, out blue) || !int.TryParse(cboxgreen.Text, out green) || !int.TryParse(cboxred.Text, out red)
                || !cboxblue.Items.Contains(blue) || !cboxgreen.Items.Contains(green) || !cboxred.Items.Contains(red))
            {
                MessageBox.Show("Please select a band from 1 to " + __bandsCount + " in each box", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            this.On_Change(new bandsEventArgs(blue, green, red));
        }
    }
}
