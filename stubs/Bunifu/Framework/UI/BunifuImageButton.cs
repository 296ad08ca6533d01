// Plain stand-in of the Bunifu control suite: an image button, here a plain PictureBox, which raises
// Click. The image shown while pressed and the zoom are only kept.
namespace Bunifu.Framework.UI {
    using System.Drawing;
    using System.Windows.Forms;

    public class BunifuImageButton : PictureBox {

        public Image ImageActive { get; set; }

        public int Zoom { get; set; }
    }
}
