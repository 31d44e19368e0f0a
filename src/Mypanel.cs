/*
 * Panel subclass that only turns on double buffering at construction.
 */
using System.Windows.Forms;

namespace com.briveria
{   
    public class Mypanel : System.Windows.Forms.Panel
    {
        public Mypanel()
            : base()
        {
            this.DoubleBuffered = true;
        }

    }
}
