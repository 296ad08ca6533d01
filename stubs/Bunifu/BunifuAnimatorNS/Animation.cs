// Plain stand-in of the Bunifu control suite: the settings of a transition's animation, only kept.
namespace BunifuAnimatorNS {
    using System.Drawing;
    using System.Windows.Forms;

    public class Animation {

        public bool AnimateOnlyDifferences { get; set; }

        public PointF BlindCoeff { get; set; }

        public float LeafCoeff { get; set; }

        public float MaxTime { get; set; }

        public float MinTime { get; set; }

        public PointF MosaicCoeff { get; set; }

        public PointF MosaicShift { get; set; }

        public int MosaicSize { get; set; }

        public Padding Padding { get; set; }

        public float RotateCoeff { get; set; }

        public float RotateLimit { get; set; }

        public PointF ScaleCoeff { get; set; }

        public PointF SlideCoeff { get; set; }

        public float TimeCoeff { get; set; }

        public float TransparencyCoeff { get; set; }
    }
}
