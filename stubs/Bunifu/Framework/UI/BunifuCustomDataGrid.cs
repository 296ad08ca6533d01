// Plain stand-in of the Bunifu control suite: a data grid, here a plain DataGridView whose header
// colours go to the column header style.
namespace Bunifu.Framework.UI {
    using System.Drawing;
    using System.Windows.Forms;

    public class BunifuCustomDataGrid : DataGridView {

        public Color HeaderBgColor {
            get { return ColumnHeadersDefaultCellStyle.BackColor; }
            set { ColumnHeadersDefaultCellStyle.BackColor = value; }
        }

        public Color HeaderForeColor {
            get { return ColumnHeadersDefaultCellStyle.ForeColor; }
            set { ColumnHeadersDefaultCellStyle.ForeColor = value; }
        }

        /// <summary>
        /// The grid's double buffering, open to the designer.
        /// </summary>
        public new bool DoubleBuffered {
            get { return base.DoubleBuffered; }
            set { base.DoubleBuffered = value; }
        }
    }
}
