/*
 * Base form that records the session id and applies styling on load, removes itself from the
 * shared bus on dispose, and offers helpers to subclasses. A download stores its bytes, name and
 * content type in fields and opens a gateway link back to this form, and ProcessGatewayRequest
 * writes them out. Async work runs on a new thread while a progress popup shows and a 5-second
 * timer polls taskFinished. The work must call SetAsyncTaskAsFinished; the timer then closes the
 * popup and runs the follow-up once.
 */
using System;
using System.IO;
using System.Web;
using System.Threading;
using System.ComponentModel;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Common.Gateways;
using Gizmox.WebGUI.Common.Interfaces;
using Gizmox.WebGUI.Forms;
using MilaLia.Core.Bus;
using MilaLia.Core.Extensions;
using StringExt = MilaLia.Core.Extensions.StringExt;

namespace MilaLia.Core.Web
{
	public class FormBase : Form
	{
		#region GeneralMethods&Vars
		protected bool IsInDesignMode
		{
		    get
		    {
		        // True when either the control reports design mode or the license manager reports
		        // design-time use.
		        return DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime;
		    }
		}

	    protected readonly IBus Bus = WeakReferenceBus.Instance();
        protected readonly string ObjId = Guid.NewGuid().ToString();
        /// <summary>
        /// With target "_self", download links open in the current window rather than a new one.
        /// </summary>
        readonly LinkParameters LinkParameters = new LinkParameters { Target = "_self" };

        [Browsable(false)]
	    public string SessionId { get; private set; }
	    public void SetSessionId(string sessionId)
	    {
	        SessionId = sessionId;
	    }

        protected FormBase()
        {
            Load += FormBase_Load;
            // Starts empty; Load fills it from the live session when there is one, and
            // SetSessionId can overwrite it at any time.
            SessionId = "";
        }

		void FormBase_Load(object sender, System.EventArgs e)
		{
            if (Context != null)
                if (Context.Session != null)
			        SessionId = Context.Session.SessionID;
			Style.Styler.Apply(this);
		}

	    void ForceRestyle(Control c)
		{
			Style.Styler.ForceApply(c);
		}

        protected override void Dispose(bool blnDisposing)
        {
            // The form leaves the bus only on an explicit dispose, not on the finalizer path.
            if (blnDisposing)
                Bus.Remove(this);
            base.Dispose(blnDisposing);
        }
#endregion

        #region ImageResourceManagement
        protected ImageResourceHandle GetImageHandler(Stream imageData, string contentType)
        {
            return new ImageResourceHandle(imageData, contentType);
        }

        protected ImageResourceHandle GetImageHandler(byte[] imageData, string contentType)
        {
            return new ImageResourceHandle(imageData, contentType);
        }
        #endregion

        #region FileSent
        protected void SendFile(string filePath, string fileName, Core.Shared.DownloadContentType contentType)
        {
            // Reads the whole file into memory before the download starts.
            InnerStartDownload(File.ReadAllBytes(filePath), fileName, contentType);            
        }

        protected void SendFile(byte[] bytes, string fileName, Core.Shared.DownloadContentType contentType)
        {
            InnerStartDownload(bytes, fileName, contentType);
        }

        protected void SendFile(Stream fileStream, string fileName, Core.Shared.DownloadContentType contentType)
        {
            InnerStartDownload(Core.Extensions.Streams.ToByteArray(fileStream), fileName, contentType);
        }

        string downloadType;
        byte[] downloadBytes;
        string downloadName;
        void InnerStartDownload(byte[] bytes, string fileName, Core.Shared.DownloadContentType contentType)
        {
            downloadBytes = bytes;
            downloadName = fileName;
            downloadType = contentType.GetDescription();
            // The stored fields are read only when the browser follows this gateway link, so a
            // second SendFile before that request arrives replaces the first file.
            Link.Open(new GatewayReference(this, "empty"), LinkParameters);
        }

        protected override IGatewayHandler ProcessGatewayRequest(System.Web.HttpContext objContext, string strAction)
        {
                HttpResponse response = objContext.Response;
                // The action name is not checked, so every gateway request to this form serves the
                // last stored download.
                response.ContentType = downloadType;
                response.AddHeader("content-disposition", "attachment; filename=\"" + downloadName + "\"");
                response.BinaryWrite(downloadBytes);
                response.End();
            return null;
        }
        #endregion

        #region AsyncOperation
        private Action followUp;
        protected void StartAsyncTask(Action longRunningAction, Action followUpAction = null, int maxSeconds = 300, string warning = "", System.Globalization.CultureInfo uiCulture = null)
		{
            // Resetting the flag first keeps an earlier finished task from closing this popup.
            // followUp is a single field, so a newer call replaces any pending follow-up.
            taskFinished = false;
            followUp = followUpAction;
            var longTask = new ThreadStart(longRunningAction);
            var t = new Thread(longTask);
            var timer = new Gizmox.WebGUI.Forms.Timer { Interval = 5000, Enabled = true };

            // The worker inherits the caller's UI culture unless a specific one is given.
            t.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            if (uiCulture != null)
                t.CurrentUICulture = uiCulture;
            
            t.Start();
            ProgressPopup.ShowProgress(maxSeconds, warning);
            // The timer fires every 5000 ms, so the popup can stay open up to about five seconds
            // after the work finishes.
            timer.Tick += FollowUp;
        }

        protected void StartAsyncTask(Action<object> longRunningAction, object arg, Action followUpAction = null, int maxSeconds = 300, string warning = "", System.Globalization.CultureInfo uiCulture = null)
        {
            taskFinished = false;
            followUp = followUpAction;
            var longTask = new ParameterizedThreadStart(longRunningAction);
            var t = new Thread(longTask);
            var timer = new Gizmox.WebGUI.Forms.Timer { Interval = 5000, Enabled = true };

            t.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            if (uiCulture != null)
                t.CurrentUICulture = uiCulture;
            
            t.Start(arg);
            ProgressPopup.ShowProgress(maxSeconds, warning);
            timer.Tick += FollowUp;
        }

        bool taskFinished = false;
        protected void SetAsyncTaskAsFinished()
        {
            taskFinished = true;
        }

        /// <summary>
        /// Returns early on every tick until the worker sets taskFinished; if it never does, the
        /// popup is never closed here.
        /// </summary>
        void FollowUp(object sender, EventArgs e) 
        { 
            if (!taskFinished)
                return;

            // Remove the event handler to run the following code only once!
            var timer = (Gizmox.WebGUI.Forms.Timer)sender;
            timer.Tick -= FollowUp;
            timer.Dispose();

            ProgressPopup.CloseProgress();
            if (followUp != null) 
                followUp();
        }
		#endregion	

        #region FCK
        protected void FckInsertAtCursor(string content)
        {
            // JavaScriptStringEncode escapes quotes and line breaks so the content fits inside the
            // single-quoted script literal, and the loop inserts it into every FCKeditor instance.
            InvokeScript(StringExt.FormatWith("for(var i in FCKeditorAPI.Instances)FCKeditorAPI.GetInstance(i).InsertHtml('{0}')", HttpUtility.JavaScriptStringEncode(content)));
        }
		#endregion
	}
}
