using System.Linq;

namespace PrintWizards
{
    namespace DoubleSide
    {
        /// <summary>
        /// Where blank paper is loaded. Unknown is the first member, so a new setting starts as
        /// Unknown.
        /// </summary>
        public enum PrinterFeed
        {
            Unknown,
            Top,
            Front,
        }

        /// <summary>
        /// how paper is tumbled when feedback.
        /// as default value is: 
        ///     Feed from Front
        ///     print 2-sided landscape, left first
        /// </summary>
        public enum PaperFlip
        {
            /// <summary>
            /// Horizontal and Vertical are single bits and Both is their union (1 | 2 = 3), so a
            /// flip can be combined with XOR. Unknown (-1) lies outside the bit values.
            /// </summary>
            Unknown = -1,

            /// <summary>
            /// need not flip: upside down
            /// </summary>
            NoFlip = 0,
            
            /// <summary>
            /// Left-Right exchange
            /// </summary>
            Horizontal = 1,

            /// <summary>
            /// top-bottom exchange
            /// </summary>
            Vertical = 2,

            /// <summary>
            /// flip both direction
            /// </summary>
            Both = 3,
        }

        /// <summary>
        /// Unknown is -1, so FirstOutAbove is 0 and is the value a new setting starts with.
        /// </summary>
        public enum PrintOrder
        {
            Unknown = -1,

            /// <summary>
            /// print order: side1-page1,side1-page2,ourpur,reverse, side2-page3, side2-page4
            /// </summary>
            FirstOutAbove,

            /// <summary>
            /// print order: side1-page1,side1-page2,ourpur,reverse, side2-page4, side2-page3
            /// </summary>
            FirstOutBelow,
        }

        /// <summary>
        /// Unknown is -1, so LeftFirst is 0 and is the value a new setting starts with.
        /// </summary>
        public enum LandscapePrintStart
        {
            Unknown = -1,
            /// <summary>
            /// come out face down, arrow point down
            /// </summary>
            LeftFirst,

            /// <summary>
            /// come out face up, arrow point down
            /// </summary>
            RightFirst,
        }
    }
}
