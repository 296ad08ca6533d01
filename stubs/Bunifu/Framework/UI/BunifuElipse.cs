// Plain stand-in of the Bunifu control suite: the component that rounds a control's corners. Here
// it only keeps its settings; the control keeps its square corners.
namespace Bunifu.Framework.UI {
    using System.ComponentModel;
    using System.Windows.Forms;

    public class BunifuElipse : Component {

        public BunifuElipse(IContainer container) {
            container.Add(this);
        }

        public int ElipseRadius { get; set; }

        public Control TargetControl { get; set; }
    }
}
