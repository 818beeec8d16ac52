// Stand-in for Visual WebGUI: the server's session context, request routing, the browser check
// and the theme base.
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Gizmox.WebGUI.Common.Interfaces;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Server;

namespace Gizmox.WebGUI.Server
{
    /// <summary>
    /// A session's context. The host sets the current one while it runs that session's code.
    /// </summary>
    public class Context : IApplicationContext
    {
        public Context(string sessionId, HttpContext httpContext = null, RequestType requestType = RequestType.Event)
        {
            Session = sessionId == null ? null : new ContextSession { SessionID = sessionId };
            HttpContext = httpContext;
            Request = new ContextRequest { Type = requestType };
            InvokedScripts = new List<string>();
        }

        public static Context Current { get; set; }

        public ContextRequest Request { get; private set; }
        public HttpContext HttpContext { get; private set; }
        public ISession Session { get; private set; }
        public Control Focused { get; private set; }

        /// <summary>
        /// Scripts for the browser, in the order they were invoked.
        /// </summary>
        public List<string> InvokedScripts { get; private set; }

        public void SetFocused(Control control, bool focused)
        {
            Focused = focused ? control : null;
        }

        private class ContextSession : ISession
        {
            public string SessionID { get; set; }
        }
    }

    public class ContextRequest
    {
        public RequestType Type { get; set; }
    }
}

namespace Gizmox.WebGUI.Hosting
{
    public class HostContext
    {
        public HostContext(string userAgent)
        {
            Request = new HostRequest { UserAgent = userAgent };
        }

        public HostRequest Request { get; private set; }
    }

    public class HostRequest
    {
        public string UserAgent { get; set; }
    }

    /// <summary>
    /// Answers a request. A plain handler takes any browser.
    /// </summary>
    public class HostHttpHandler
    {
        public virtual bool AcceptsBrowser(HostContext hostContext)
        {
            return true;
        }
    }

    public class Router
    {
        /// <summary>
        /// The host asks the router for the handler of each request.
        /// </summary>
        public HostHttpHandler GetHandler(HostContext hostContext, Context context)
        {
            return GetHttpHandler(hostContext, context);
        }

        /// <summary>
        /// The page-load request gets the Preload, which checks the browser; the others a plain
        /// handler.
        /// </summary>
        protected virtual HostHttpHandler GetHttpHandler(HostContext hostContext, Context context)
        {
            if (context.Request.Type == RequestType.Preload)
                return new Preload(context);
            return new HostHttpHandler();
        }
    }

    /// <summary>
    /// The handler that loads the application, for the browsers it supports.
    /// </summary>
    public class Preload : HostHttpHandler
    {
        private static readonly string[] knownBrowsers = { "MSIE", "Firefox", "Chrome", "Safari" };

        public Preload(Context context)
        {
        }

        public override bool AcceptsBrowser(HostContext hostContext)
        {
            return IsSupportedBrowser(hostContext);
        }

        protected virtual bool IsSupportedBrowser(HostContext hostContext)
        {
            var userAgent = hostContext.Request.UserAgent ?? "";
            return knownBrowsers.Any(userAgent.Contains);
        }
    }
}

namespace Gizmox.WebGUI.Forms.Skins
{
    public class Theme { }
}
