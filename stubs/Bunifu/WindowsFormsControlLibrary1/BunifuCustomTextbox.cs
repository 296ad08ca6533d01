// Plain stand-in of the Bunifu control suite: a text box with a coloured border, here a plain
// TextBox. The border colour is only kept.
namespace WindowsFormsControlLibrary1 {
    using System.Drawing;
    using System.Windows.Forms;

    public class BunifuCustomTextbox : TextBox {

        public Color BorderColor { get; set; }
    }
}
