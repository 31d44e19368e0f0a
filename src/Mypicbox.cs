/*
 * PictureBox subclass whose constructor just enables double buffering for smoother redraws.
 */
using System.Windows.Forms;

namespace com.briveria
{   
    public class Mypicbox:System.Windows.Forms.PictureBox
    {
        public Mypicbox():base()
        {
            this.DoubleBuffered = true;
        }
    }
}
