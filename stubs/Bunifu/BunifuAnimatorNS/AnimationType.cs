// Plain stand-in of the Bunifu control suite: the kinds of transition.
namespace BunifuAnimatorNS {

    public enum AnimationType {
        HorizSlide
    }
}
