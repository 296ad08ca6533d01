// Plain stand-in of the Bunifu control suite: a label, here a plain Label.
namespace Bunifu.Framework.UI {
    using System.Windows.Forms;

    public class BunifuCustomLabel : Label {
    }
}
