// Plain stand-in of the Bunifu control suite: the decorations drawn on a control while it moves.
namespace BunifuAnimatorNS {

    public enum DecorationType {
        None
    }
}
