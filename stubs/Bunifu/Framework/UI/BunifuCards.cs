// Plain stand-in of the Bunifu control suite: a card, here a plain panel.
namespace Bunifu.Framework.UI {
    using System.Windows.Forms;

    public class BunifuCards : Panel {
    }
}
