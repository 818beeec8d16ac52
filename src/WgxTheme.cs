/*
 * Theme subclass with an empty InitializeComponent that adds nothing.
 */
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Common.Interfaces;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Forms.Skins;

namespace MilaLia.Core.Web
{
    public class WgxTheme : Theme
    {
        private void InitializeComponent()
        {
        }

    }
}
