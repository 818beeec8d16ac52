// Stand-in for Visual WebGUI: the session context's interfaces, gateway references and resource
// handles.
using System.Threading;
using System.Web;
using Gizmox.WebGUI.Forms;

namespace Gizmox.WebGUI.Common.Interfaces
{
    public interface IContext
    {
        HttpContext HttpContext { get; }
        ISession Session { get; }
    }

    public interface ISession
    {
        string SessionID { get; }
    }

    public interface IApplicationContext : IContext
    {
        void SetFocused(Control control, bool focused);
    }

    public interface IGatewayHandler { }

    public enum RequestType { Preload, Event, Resource, Gateway, GetClientKey }
}

namespace Gizmox.WebGUI.Common.Gateways
{
    public class GatewayReference
    {
        public GatewayReference(Component component, string action)
        {
            Component = component;
            Action = action;
        }

        public Component Component { get; private set; }
        public string Action { get; private set; }

        /// <summary>
        /// The host's part when the browser follows the reference: the component answers the
        /// request with the reference's action, into the given context.
        /// </summary>
        public void ProcessRequest(HttpContext httpContext)
        {
            if (httpContext.ApplicationInstance == null)
                httpContext.ApplicationInstance = new HttpApplication();
            try
            {
                Component.ServeGateway(httpContext, Action);
            }
            catch (ThreadAbortException)
            {
                // Response.End ends the request this way.
                Thread.ResetAbort();
            }
            httpContext.Response.Flush();
        }
    }
}

namespace Gizmox.WebGUI.Common.Resources
{
    public class ResourceHandle { }

    public class AssemblyResourceHandle : ResourceHandle
    {
        public AssemblyResourceHandle(System.Type type, string name) { }
    }

    public class GatewayResourceHandle : ResourceHandle
    {
        public GatewayResourceHandle(Gateways.GatewayReference reference)
        {
            Reference = reference;
        }

        public Gateways.GatewayReference Reference { get; private set; }
    }
}
