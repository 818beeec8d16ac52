using Gizmox.WebGUI.Forms;

namespace MilaLia.Core.Web.Style
{
    /// <summary>
    /// Class to handle the visual appearence of a window
    /// </summary>
    public interface IStyle
    {
        /// <summary>
        /// Applies the style on a form and its children, only if the style was not previously applied
        /// </summary>
        /// <param name="c"></param>
        void Apply(Control c);

        /// <summary>
        /// Applies the style on a form and its children forcing the changes
        /// </summary>
        /// <param name="c">The Control.</param>
        void ForceApply(Control c);
    }
}
