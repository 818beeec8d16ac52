/*
 * Widens the base browser check so that user agents containing both "Windows NT" and "rv:11.0" are
 * also accepted.
 */
using Gizmox.WebGUI.Hosting;
using Gizmox.WebGUI.Server;

namespace MilaLia.Core.Web
{
	public class WgxPreload : Preload
	{
		public WgxPreload(Context c) : base(c) { }
		
		protected override bool IsSupportedBrowser(HostContext hostContext)
		{
			var default_result = base.IsSupportedBrowser(hostContext);
			var userAgent = hostContext.Request.UserAgent;
			// The base verdict stands when it already accepts or when there is no user agent to
			// inspect.
			if (default_result || string.IsNullOrEmpty(userAgent))
				return default_result;

			if (userAgent.Contains("Windows NT") && userAgent.Contains("rv:11.0"))
				default_result = true;
			return default_result;
		}
	}
}
