// Stand-in for Visual WebGUI: the base of every component, with the gateway a registered
// component answers.
using System;
using System.Web;
using Gizmox.WebGUI.Common.Interfaces;

namespace Gizmox.WebGUI.Forms
{
    public class Component : IDisposable
    {
        private bool registered;

        public event EventHandler Disposed;

        protected bool DesignMode
        {
            get { return false; }
        }

        /// <summary>
        /// Lets the host route gateway requests to this component.
        /// </summary>
        protected void RegisterSelf()
        {
            registered = true;
        }

        protected void UnRegisterSelf()
        {
            registered = false;
        }

        protected virtual IGatewayHandler ProcessGatewayRequest(HttpContext objContext, string strAction)
        {
            return null;
        }

        /// <summary>
        /// A component that is not registered serves nothing.
        /// </summary>
        internal void ServeGateway(HttpContext objContext, string strAction)
        {
            if (registered)
                ProcessGatewayRequest(objContext, strAction);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing && Disposed != null)
                Disposed(this, EventArgs.Empty);
        }
    }
}
