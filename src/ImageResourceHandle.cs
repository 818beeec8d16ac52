/*
 * Serves in-memory image bytes through the web framework's gateway. The bytes go into a private
 * DataComponent that registers itself, and the handle points at that component with the action
 * "SendData". When requested, the component writes the bytes with the stored content type and
 * completes the request.
 */
using System.IO;
using System.Web;
using Gizmox.WebGUI.Common.Gateways;
using Gizmox.WebGUI.Common.Interfaces;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Forms;

namespace MilaLia.Core.Web
{
    public class ImageResourceHandle : GatewayResourceHandle
    {
        const string ACTION = "SendData";

        public ImageResourceHandle(Stream imageData, string contentType) :
            this(Core.Extensions.Streams.ToByteArray(imageData), contentType)
        {         
        }

        public ImageResourceHandle(byte[] imageData, string contentType) : 
            base(new GatewayReference(new DataComponent(imageData, contentType), ACTION))
        {
        }

        /// <summary>
        /// A component for serving the actual content
        /// </summary>
        private class DataComponent : Component
        {
            private readonly byte[] data;
            private readonly string contentType;

            public DataComponent(byte[] data, string contentType)
            {
                this.data = data;
                // Null data becomes an empty array, so a request then gets an empty body.
                if (this.data == null)
                    this.data = new byte[0];
                this.contentType = contentType;
                this.RegisterSelf();
            }

            protected override IGatewayHandler ProcessGatewayRequest(HttpContext objHttpContext, string action)
            {
                // Any other action writes nothing and falls through to the null return.
                if (action == ACTION)
                {
                    objHttpContext.Response.ContentType = contentType;
                    objHttpContext.Response.BinaryWrite(data);
                    objHttpContext.Response.Flush();
                    objHttpContext.ApplicationInstance.CompleteRequest();
                }
                return null;
            }
            
            protected override void Dispose(bool disposing)
            {
                // Undoes the registration made in the constructor before the base dispose.
                this.UnRegisterSelf();
                base.Dispose(disposing);
            }
        }
    }
}
