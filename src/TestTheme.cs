/*
 * Declares a Theme subclass whose constructor and InitializeComponent do nothing.
 */
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Forms.Skins;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Common.Interfaces;

namespace MilaLia.Core.Web
{
	public class TestTheme : Theme
	{
		private void InitializeComponent()
		{
		}
		
		public TestTheme()
		{
		}
	}
}
