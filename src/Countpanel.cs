/*
 * Draws assigned text centered in red bold on a double-buffered panel.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace com.briveria
{   
    public class Countpanel : System.Windows.Forms.Panel
    {
        private string CDtext = string.Empty;
        private Font font1 = new Font("微軟正黑體", 29, FontStyle.Bold,
                    GraphicsUnit.Point, (Byte)(136));
        private SolidBrush Rbrush = new SolidBrush(Color.Red);

        /// <summary>
        /// Write-only; assigning calls Refresh, repainting the panel immediately.
        /// </summary>
        public string _CDtext
        {
            set
            {
                CDtext = value;
                this.Refresh();
            }
        }
        public Countpanel()
            : base()
        {
            this.DoubleBuffered = true;
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // Empty text draws nothing; base painting still runs.
            if (CDtext != string.Empty)
            {
                Graphics gp = e.Graphics;
                StringFormat sf1 = new StringFormat();
                sf1.Alignment = StringAlignment.Center;
                // Layout box is shifted 5 pixels left and 1 down; text centers horizontally in it.
                gp.DrawString(CDtext, font1, Rbrush, new Rectangle(-5,1, this.Width, this.Height), sf1);
                sf1.Dispose();

            }
            base.OnPaint(e);
        }
    }
}
