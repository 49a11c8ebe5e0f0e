/*
 * Four enums that describe how a double-sided print job is set up; each has an Unknown member for
 * a setting not yet chosen.
 */
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using CommonUtil;

namespace PrintWizards.DoubleSide
{
    public enum LandscapePrintStart
    {
        Unknown = 0,
        LeftFirst,
        RightFirst,
    }

    public enum PaperFlip
    {
        /// <summary>
        /// Unknown is -1 here, unlike the other enums, so NoFlip can be 0; Both is 3, the sum of
        /// Vertical and Horizontal.
        /// </summary>
        Unknown = -1,
        NoFlip = 0,
        Vertical = 1,
        Horizontal = 2,
        Both = 3,
    }

    public enum PrintOrder
    {
        Unknown = 0,
        FirstOutBelow,
        FirstOutAbove,
    }

    public enum PrinterFeed
    {
        Unknown = 0,
        Top,
        Front,
    }
}
