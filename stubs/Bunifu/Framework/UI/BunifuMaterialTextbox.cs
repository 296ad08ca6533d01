// Plain stand-in of the Bunifu control suite: an underlined text box, here a plain TextBox. The line
// colours and thickness are only kept.
namespace Bunifu.Framework.UI {
    using System.Drawing;
    using System.Windows.Forms;

    public class BunifuMaterialTextbox : TextBox {

        public bool isPassword {
            get { return UseSystemPasswordChar; }
            set { UseSystemPasswordChar = value; }
        }

        public Color LineFocusedColor { get; set; }

        public Color LineIdleColor { get; set; }

        public Color LineMouseHoverColor { get; set; }

        public int LineThickness { get; set; }
    }
}
