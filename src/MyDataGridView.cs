/*
 * DataGridView with double buffering enabled to reduce flicker while redrawing.
 */
using System.Windows.Forms;

namespace com.briveria
{   
    public class MyDataGridView : DataGridView
    {
        public MyDataGridView()
            : base()
        {
            this.DoubleBuffered = true;
        }

    }
}
