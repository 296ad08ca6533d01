// Plain stand-in of the Bunifu control suite: a flat button, here a plain flat Button. Its text,
// text colour, font and icon go to the button; the other colours and icons are only kept.
namespace Bunifu.Framework.UI {
    using System.Drawing;
    using System.Windows.Forms;

    public class BunifuFlatButton : Button {

        public BunifuFlatButton() {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            ImageAlign = ContentAlignment.MiddleLeft;
        }

        public string ButtonText {
            get { return Text; }
            set { Text = value; }
        }

        public Color Textcolor {
            get { return ForeColor; }
            set { ForeColor = value; }
        }

        public Font TextFont {
            get { return Font; }
            set { Font = value; }
        }

        public Image Iconimage {
            get { return Image; }
            set { Image = value; }
        }

        public Color Activecolor { get; set; }

        public Color Normalcolor { get; set; }

        public Color OnHovercolor { get; set; }

        public Color OnHoverTextColor { get; set; }

        public Color DisabledColor { get; set; }

        public Color Iconcolor { get; set; }

        public int BorderRadius { get; set; }

        public bool IconVisible { get; set; }

        public double IconZoom { get; set; }

        public bool IconRightVisible { get; set; }

        public double IconRightZoom { get; set; }

        public Image Iconimage_Selected { get; set; }

        public Image Iconimage_right { get; set; }

        public Image Iconimage_right_Selected { get; set; }

        public bool IsTab { get; set; }

        public bool selected { get; set; }
    }
}
