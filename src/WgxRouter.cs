using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Hosting;
using Gizmox.WebGUI.Server;
using Gizmox.WebGUI.Common.Interfaces;

namespace MilaLia.Core.Web
{
	public class WgxRouter : Router
	{
		protected override HostHttpHandler GetHttpHandler(HostContext hostContext, Context context)
		{
			var request = context.Request;
			var reqtype = request.Type;
			HostHttpHandler handler = base.GetHttpHandler(hostContext, context);
			// Only the page-load request gets the custom preload, so its browser check applies there.
			// Every other request keeps the base handler.
			if (reqtype == RequestType.Preload)
				handler = new WgxPreload(context);
			return handler;
		}
	}
}
