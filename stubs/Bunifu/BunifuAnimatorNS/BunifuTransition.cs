// Plain stand-in of the Bunifu control suite: the component that shows and hides controls with an
// animation. Here a control is shown or hidden at once; the animation settings are only kept.
namespace BunifuAnimatorNS {
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class BunifuTransition : Component {
        private readonly Dictionary<Control, DecorationType> decorations = new Dictionary<Control, DecorationType>();

        public BunifuTransition(IContainer container) {
            container.Add(this);
        }

        public AnimationType AnimationType { get; set; }

        public Cursor Cursor { get; set; }

        public Animation DefaultAnimation { get; set; }

        public int MaxAnimationTime { get; set; }

        /// <summary>
        /// Sets the decoration drawn on the control while it moves.
        /// </summary>
        public void SetDecoration(Control control, DecorationType decoration) {
            decorations[control] = decoration;
        }

        public void Show(Control control, bool parallel) {
            control.Visible = true;
        }

        public void Hide(Control control, bool parallel) {
            control.Visible = false;
        }

        /// <summary>
        /// Shows the control and returns once it is shown.
        /// </summary>
        public void ShowSync(Control control, bool parallel, Animation animation) {
            control.Visible = true;
        }

        /// <summary>
        /// Hides the control and returns once it is hidden.
        /// </summary>
        public void HideSync(Control control, bool parallel, Animation animation) {
            control.Visible = false;
        }
    }
}
