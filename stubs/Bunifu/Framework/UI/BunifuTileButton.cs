// Plain stand-in of the Bunifu control suite: a tile with an image above its label, here a plain
// flat Button. The label goes to the button's text; the colours and positions are only kept.
namespace Bunifu.Framework.UI {
    using System.Drawing;
    using System.Windows.Forms;

    public class BunifuTileButton : Button {

        public BunifuTileButton() {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            ImageAlign = ContentAlignment.TopCenter;
            TextAlign = ContentAlignment.BottomCenter;
        }

        public string LabelText {
            get { return Text; }
            set { Text = value; }
        }

        public Color color { get; set; }

        public Color colorActive { get; set; }

        public int ImagePosition { get; set; }

        public int ImageZoom { get; set; }

        public int LabelPosition { get; set; }
    }
}
