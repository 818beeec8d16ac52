/*
 * Base user control that picks up the session id and runs the Styler when it loads, and removes
 * itself from the bus when disposed. Downloads work in two steps: InnerStartDownload stores the
 * bytes, name and type in fields and opens a gateway link back to this control, and
 * ProcessGatewayRequest then writes those fields to the response. Long tasks run on a new thread
 * while a progress popup shows. A 5-second timer polls a finished flag that SetAsyncTaskAsFinished
 * sets, and the popup closes and the follow-up runs only once that flag is set.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Web;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Common.Gateways;
using Gizmox.WebGUI.Common.Interfaces;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Forms;
using MilaLia.Core.Bus;
using MilaLia.Core.Extensions;
using MilaLia.Core.Shared;
using Timer = Gizmox.WebGUI.Forms.Timer;

namespace MilaLia.Core.Web
{
    public class UserControlBase : UserControl
    {
        protected bool IsInDesignMode
        {
            get
            {
                // Design time is reported when either the control's DesignMode or the
                // LicenseManager usage mode says so.
                return DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime;
            }
        }

        [Browsable(false)]
        public string SessionId { get; private set;}

        public void SetSessionId(string sessionId)
        {
            SessionId = sessionId;
        }

        /// <summary>
        /// Dispose removes this control from this bus.
        /// </summary>
        protected readonly IBus Bus = WeakReferenceBus.Instance();
        /// <summary>
        /// A new GUID string is generated for each instance.
        /// </summary>
        protected readonly string ObjId = Guid.NewGuid().ToString();
        /// <summary>
        /// The "_self" target makes the download link open in the current browser window.
        /// </summary>
        private readonly LinkParameters LinkParameters = new LinkParameters { Target = "_self"};

        
        /// <summary>
        /// SessionId starts as "" rather than null, so it is empty until Load or SetSessionId fills
        /// it.
        /// </summary>
        protected UserControlBase()
        {
            this.Load += new EventHandler(UserControlBase_Load);
            this.SessionId = "";
        }

        private void UserControlBase_Load(object sender, EventArgs e)
        {
            // If Context or its Session is missing, SessionId keeps its earlier value.
            if (Context != null)
                if(Context.Session != null)
                    SessionId = Context.Session.SessionID;

            // Styles this control and its children; Styler.Apply does nothing if no stylers were
            // enabled, and it skips controls that are already marked as styled.
            Web.Style.Styler.Apply(this);
        }
        private void ForceRestyle(Control c)
        {
            Web.Style.Styler.ForceApply(c);
        }

       
        
        protected override void Dispose(bool blnDisposing)
        {
            // The bus entry is removed only on an explicit dispose, not on a finalizer call.
            if(blnDisposing)
                this.Bus.Remove(this);

            base.Dispose(blnDisposing);
        }

        protected ImageResourceHandle GetImageHandler(Stream imageData, string contentType)
        {
            return new ImageResourceHandle(imageData, contentType);
        }

        protected ImageResourceHandle GetImageHandler(byte[] imageData, string contentType)
        {
            return new ImageResourceHandle(imageData, contentType);
        }

        protected void SendFile(string filePath, string fileName, DownloadContentType contentType)
        {
            // The whole file is read into memory before the download starts.
            InnerStartDownload(File.ReadAllBytes(filePath), fileName, contentType);
        }

        protected void SendFile(byte[] bytes, string fileName, DownloadContentType contentType)
        {
            InnerStartDownload(bytes, fileName, contentType);
        }

        /// <summary>
        /// Permite Download de ficheiros binários
        /// </summary>
        /// <param name="fileStream">Stream contendo o ficheiro</param>
        /// <param name="fileName">Nome do ficheiro</param>
        /// <param name="contentType">O tipo de ficheiro para ajudar o browser a perceber o que fazer com ele</param>
        protected void SendFile(Stream fileStream, string fileName, DownloadContentType contentType)
        {
            InnerStartDownload(fileStream.ToByteArray(), fileName, contentType);
        }

        /// <summary>
        /// These fields hold the single pending download between InnerStartDownload and the gateway
        /// request, so a second download started before that request replaces the first.
        /// </summary>
        private String downloadType;
        private Byte[] downloadBytes;
        private String downloadName;

        internal void InnerStartDownload(Byte[] bytes, String fileName, DownloadContentType contentType)
        {
            downloadBytes = bytes;
            downloadName = fileName;
            downloadType = contentType.GetDescription();
            
            // The link targets a gateway on this control, so the browser's request arrives at
            // ProcessGatewayRequest; the "empty" action is never read there.
            Link.Open(new GatewayReference(this, "empty"), LinkParameters);
        }

        protected override IGatewayHandler ProcessGatewayRequest(HttpContext objContext, string strAction)
        {
            var response = objContext.Response;

            response.ContentType = downloadType;
            // The name is quoted, so fileName report.pdf gives: attachment; filename="report.pdf".
            response.AddHeader("content-disposition", "attachment; filename=\"" + downloadName + "\"");
            response.BinaryWrite(downloadBytes);

            downloadBytes = null;
            downloadType = "";
            downloadName = "";
            // End aborts the request, so the pending download is cleared before it.
            response.End();

            // Null is returned because the response has already been written and ended.
            return null;
        }



        /// <summary>
        /// One flag and one follow-up are kept per control, so starting a second task before the
        /// first one finishes resets the flag and replaces the follow-up.
        /// </summary>
        private bool taskFinished;
        private Action followUp;

        protected void StartAsyncTask(Action longRunningAction, Action followUpAction = null, Int32 maxSeconds = 300, String warning = "", CultureInfo uiCulture = null)
        {
            taskFinished = false;
            followUp = followUpAction;

            var myThreadDelegate = new ThreadStart(longRunningAction);
            var longRunningThread = new Thread(myThreadDelegate);
            // The timer ticks every 5000 ms, so the popup closes up to about five seconds after
            // the task finishes.
            var timer = new Timer { Interval = 5000, Enabled = true };
            // The worker thread takes the caller's UI culture, and a non-null uiCulture overrides
            // it.
            longRunningThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;

            if(uiCulture != null)
                longRunningThread.CurrentUICulture = uiCulture;


            longRunningThread.Start();
            ProgressPopup.ShowProgress(maxSeconds, warning);
            // The tick handler is attached only after the thread is started and the popup is
            // shown.
            timer.Tick += FollowUp;
        }

        /// <summary>
        /// Same steps as the overload above, but arg is passed to the action through a
        /// ParameterizedThreadStart.
        /// </summary>
        protected void StartAsyncTask(Action<object> longRunningAction, object arg, Action followUpAction = null, Int32 maxSeconds = 300, String warning = "", CultureInfo uiCulture = null)
        {
            taskFinished = false;
            followUp = followUpAction;

            var myThreadDelegate = new ParameterizedThreadStart(longRunningAction);
            var longRunningThread = new Thread(myThreadDelegate);
            var timer = new Timer { Interval = 5000, Enabled = true };
            longRunningThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;

            if (uiCulture != null)
                longRunningThread.CurrentUICulture = uiCulture;

            longRunningThread.Start(arg);
            ProgressPopup.ShowProgress(maxSeconds, warning);
            timer.Tick += FollowUp;
        }
        /// <summary>
        /// Some code must call this, usually the long-running action; otherwise FollowUp keeps
        /// returning early and the popup stays open.
        /// </summary>
        protected void SetAsyncTaskAsFinished()
        {
            taskFinished = true;
        }

        /// <summary>
        /// On each tick this does nothing until the flag is set. It then detaches itself, disposes
        /// the timer, closes the popup and runs the follow-up once.
        /// </summary>
        private void FollowUp(object sender, EventArgs e)
        {
            if (!taskFinished) return;

            var t = (Timer) sender;
            t.Tick -= FollowUp;
            t.Dispose();
            ProgressPopup.CloseProgress();

            if (followUp != null)
                followUp();
        }


        protected void FckInsertAtCursor(string content)
        {
            // JavaScriptStringEncode escapes quotes, so content such as it's becomes it\'s and
            // cannot break the quoted argument. The HTML is inserted into every FCKeditor instance
            // on the page.
            string js = "for(var i in FCKeditorAPI.Instances)FCKeditorAPI.GetInstance(i).InsertHtml('{0}')".FormatWith(HttpUtility.JavaScriptStringEncode(content));
            InvokeScript(js);
        } 


    }


}
