/*
 * Shows a borderless modal wait dialog with a spinner and a message, and updates it from bus
 * messages. ShowProgress keeps the new popup in one static field, so CloseProgress closes
 * whichever popup was shown last. A 10-second timer compares the time since startTime with
 * maxDuration; once that time is exceeded, the message gives way to a link that closes the popup
 * while the work continues. UpdateProgressStatus messages, received after Load registers the form,
 * replace the text and restart that count.
 */
using System;
using System.ComponentModel;

using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Common.Interfaces;
using Gizmox.WebGUI.Common.Resources;
using Drawing = System.Drawing;

using MilaLia.Core.Bus;
using MilaLia.Core.Extensions;

namespace MilaLia.Core.Web
{
    #region bus_messages
    public class UpdateProgressStatus : MessageBase
    {
        public string Status { get; private set; }

        public UpdateProgressStatus(string source, string status)
            : base(source)
        {
            Status = status;
        } 
    }
    #endregion

    public class ProgressPopup : FormBase, IHandle<UpdateProgressStatus>
    {
        static ProgressPopup popup;
        
        Gizmox.WebGUI.Forms.PictureBox pctProgress;
        TextBox txtWarn;
        LinkLabel lblStuck;
        Timer tmrProgress;
        
        int maxDuration = 300;
        DateTime startTime = DateTime.Now;

        #region Static
        public static void ShowProgress(int maxDuration, string warning = "")
        {
            popup = new ProgressPopup();
            popup.maxDuration = maxDuration;
            // A warning that NullOrEmpty flags falls back to the default wait text.
            popup.txtWarn.Text = warning.NullOrEmpty()
                ? "Esta operação pode ser demorada.\r\nAguarde por favor."
                : warning;
            // startTime was set at construction, so the timeout count starts from there.
            popup.tmrProgress.Start();
            popup.ShowDialog();
        }

        public static void CloseProgress()
        {            
            popup.Close();
            popup.Dispose();
        }
        #endregion

        #region UI
        public ProgressPopup()
        {
            pctProgress = new Gizmox.WebGUI.Forms.PictureBox();
            txtWarn = new TextBox();
            lblStuck = new LinkLabel();
            tmrProgress = new Gizmox.WebGUI.Forms.Timer();

            SuspendLayout();
            // 
            // pctProgress
            // 
            pctProgress.BackgroundImage = new AssemblyResourceHandle(GetType(), "MilaLia.Core.Web.ajax-loader.gif");
			pctProgress.BackgroundImageLayout = ImageLayout.Center;
			pctProgress.Location = new Drawing.Point(20, 3);
			pctProgress.Name = "pctProgress";
			pctProgress.Size = new Drawing.Size(260, 29);
			pctProgress.BringToFront();
            // 
            // txtWarn
            // 
            txtWarn.Location = new Drawing.Point(20, 41);
			txtWarn.Name = "txtWarn";
			txtWarn.Size = new Drawing.Size(260, 101);
			txtWarn.Text = "";
            txtWarn.TextAlign = HorizontalAlignment.Center;
            txtWarn.ScrollBars = ScrollBars.Vertical;
            txtWarn.Multiline = true;
            txtWarn.ReadOnly = true;
            // 
            // lblStuck
            // 
            lblStuck.ClientMode = false;
			// Occupies the same spot and size as txtWarn; the timeout hides one and shows the
			// other.
			lblStuck.Location = new Drawing.Point(20, 41);
			lblStuck.Name = "lblStuck";
			lblStuck.Size = new Drawing.Size(260, 101);
			lblStuck.Text = "Clique aqui para voltar à janela anterior, esta operação continuará a correr em segundo plano.";
			lblStuck.TextAlign = Drawing.ContentAlignment.MiddleCenter;
			lblStuck.Visible = false;
			lblStuck.LinkClicked += lblStuck_LinkClicked;
            // 
            // tmrProgress
            // 
            tmrProgress.Interval = 10000;
			tmrProgress.Enabled = true;
            tmrProgress.Tick += tmrProgress_Tick;

            Controls.Add(pctProgress);
            Controls.Add(txtWarn);
            Controls.Add(lblStuck);

            Size = new Drawing.Size(300, 150);
            Text = "Aguarde por favor...";
            FormBorderStyle = FormBorderStyle.None;
            
            RegisteredTimers = new Timer[] {tmrProgress};

            Load += OnLoad;

            ResumeLayout(false);
        }

        protected void OnLoad(object sender, EventArgs e)
        {
            // Registration happens at load rather than in the constructor; the base Dispose
            // removes it again.
            Bus.Register<UpdateProgressStatus>(this);
        }

		protected override void Dispose(bool disposing)
		{
			// The handlers are unhooked before the base dispose, which also removes the form from
			// the bus.
			lblStuck.LinkClicked -= lblStuck_LinkClicked;
            tmrProgress.Tick -= tmrProgress_Tick;
			if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}
		#endregion
        
        #region Timeout
		void tmrProgress_Tick(object sender, EventArgs e)
		{
            TimeSpan diff = (DateTime.Now - startTime);
            var inSeconds = (int)diff.TotalSeconds;
            // For example, with maxDuration 60 and no status update for 65 seconds, 65 >= 60 swaps
            // in the link; with 10-second ticks, the swap can come up to 10 seconds late.
            if (inSeconds >= maxDuration)
		    {
		        txtWarn.Visible = false;
		        lblStuck.Visible = true;
		    }
		}

		void lblStuck_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Closes only this popup; the static field still refers to it until the next
			// ShowProgress.
			Close();
			Dispose();
		}
		#endregion

        #region UI update (message)
        private IContainer components = null;

        public string Identity 
        { 
            get
            {
                // SessionId stays empty until Load reads it from the session.
                return SessionId;
            }
        }

        public void React(UpdateProgressStatus message)
        {
            txtWarn.Text = message.Status;
            // Resetting startTime gives the work a full maxDuration after each status update
            // before the link appears.
            startTime = DateTime.Now;
        } 
        #endregion
    }
}
