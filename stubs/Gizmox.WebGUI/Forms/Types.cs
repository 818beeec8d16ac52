// Stand-in for Visual WebGUI: the small value types and enums of the forms API, and Link.
using System.Drawing;
using Gizmox.WebGUI.Common.Gateways;

namespace Gizmox.WebGUI.Forms
{
    /// <summary>
    /// Opening a link is the browser's part: the host keeps the last one it was asked to open.
    /// </summary>
    public static class Link
    {
        public static GatewayReference LastReference { get; private set; }
        public static LinkParameters LastParameters { get; private set; }

        public static void Open(GatewayReference reference, LinkParameters parameters)
        {
            LastReference = reference;
            LastParameters = parameters;
        }
    }

    public class LinkParameters
    {
        public string Target { get; set; }
    }

    public struct Padding
    {
        /// <summary>
        /// This stub drops the four sides, while the real Padding keeps them as its Left, Top,
        /// Right and Bottom.
        /// </summary>
        public Padding(int left, int top, int right, int bottom) { }
    }

    public class BorderColor
    {
        public BorderColor(Color color) { }
    }

    public class Cursor { }

    public static class Cursors
    {
        public static readonly Cursor Hand = new Cursor();
    }

    [System.Flags]
    public enum AnchorStyles { None = 0, Top = 1, Bottom = 2, Left = 4, Right = 8 }
    public enum DockStyle { None, Top, Bottom, Left, Right, Fill }
    public enum BorderStyle { None, FixedSingle, Fixed3D }
    public enum ImageLayout { None, Tile, Center, Stretch, Zoom }
    public enum PictureBoxSizeMode { Normal, StretchImage, AutoSize, CenterImage, Zoom }
    public enum ScrollBars { None, Horizontal, Vertical, Both }
    public enum HorizontalAlignment { Left, Right, Center }
    public enum FormBorderStyle { None, FixedSingle, Fixed3D, FixedDialog, Sizable }
    public enum FlowDirection { LeftToRight, TopDown, RightToLeft, BottomUp }
    public enum Day { Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, Sunday }
    public enum ScheduleBoxHourFormat { TwelveHour, TwentyFourHour }
    public enum ScheduleBoxView { Day, WorkWeek, Week, Month }
}
