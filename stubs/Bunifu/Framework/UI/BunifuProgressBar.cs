// Plain stand-in of the Bunifu control suite: a progress bar, here a plain ProgressBar. Its maximum
// and colour go to the bar; the corner radius is only kept.
namespace Bunifu.Framework.UI {
    using System.Drawing;
    using System.Windows.Forms;

    public class BunifuProgressBar : ProgressBar {

        public int MaximumValue {
            get { return Maximum; }
            set { Maximum = value; }
        }

        public Color ProgressColor {
            get { return ForeColor; }
            set { ForeColor = value; }
        }

        public int BorderRadius { get; set; }
    }
}
