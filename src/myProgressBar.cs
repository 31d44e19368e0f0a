/*
 * Custom-painted progress bar: a vertical cyan gradient fill, inset two pixels, sized by Value
 * over Maximum.
 */
using System.Drawing;
using System.Windows.Forms;

namespace com.briveria
{   
    public class myProgressBar : System.Windows.Forms.ProgressBar
    {
        public myProgressBar()
            : base()
        {
            this.DoubleBuffered = true;

            // UserPaint makes the control call the OnPaint override instead of the system
            // renderer.
            this.SetStyle(ControlStyles.UserPaint, true);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle rect = this.ClientRectangle;
            if (rect.Width > 4)
            {
                // E.g. width 104, Value 50, Maximum 100: 104*0.5-4 = 48 pixels.
                rect.Width = (int)(rect.Width * ((double)Value / Maximum)) - 4;
                rect.Height = rect.Height - 4;
            }
            // Skips drawing when the fill is under one pixel, such as Value 0 giving -4.
            if (rect.Width < 1)
            {
                return;
            }

            System.Drawing.Drawing2D.LinearGradientBrush Gbrush
                = new System.Drawing.Drawing2D.LinearGradientBrush(
                new Rectangle(0, 0, rect.Width, rect.Height+2),
                Color.FromArgb(176,230,230),
                Color.FromArgb(60, 196, 196),
                System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            e.Graphics.FillRectangle(Gbrush, 2, 2, rect.Width, rect.Height);
            Gbrush.Dispose();
        }
    }
}
