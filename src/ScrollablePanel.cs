/*
 * Panel that exposes its scroll offsets and scrollbar flags through public methods and properties,
 * so callers can scroll it in pixels.
 */
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;

namespace MilaLia.Core.Web
{
    public class ScrollablePanel : Panel
    {
        public void ScrollHorizontallyTo(int pixels)
        {
            ScrollLeft = pixels;
        }

        public void ScrollVerticallyTo(int pixels)
        {
            ScrollTop = pixels;
        }

        /// <summary>
        /// Reads and writes HScroll directly; VerticalScrollVisible does the same with VScroll.
        /// </summary>
        public bool HorizontalScrollVisible
        {
            get {return HScroll;}
            set {HScroll = value;}
        }

        public bool VerticalScrollVisible
        {
            get { return VScroll;}
            set {VScroll = value;}
        }
    }
}
