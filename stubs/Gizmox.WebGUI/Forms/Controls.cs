// Stand-in for Visual WebGUI: the control tree and the plain controls. Nothing is rendered; the
// Perform methods raise an event as the host does on the user's action.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using Gizmox.WebGUI.Common.Interfaces;
using Gizmox.WebGUI.Common.Resources;

namespace Gizmox.WebGUI.Forms
{
    public class Control : Component
    {
        private Size size;
        private string customTemplate = "";
        private bool loaded;

        public Control()
        {
            Controls = new ControlCollection(this);
            Visible = true;
            // Controls belong to the session's UI, so their gateways are served.
            RegisterSelf();
        }

        public ControlCollection Controls { get; private set; }
        public Control Parent { get; internal set; }
        public bool HasChildren { get { return Controls.Count > 0; } }
        public string Name { get; set; }
        public string Text { get; set; }
        public object Tag { get; set; }
        public bool Visible { get; set; }
        public Size Size { get { return size; } set { size = value; } }
        public int Width { get { return size.Width; } set { size.Width = value; } }
        public int Height { get { return size.Height; } set { size.Height = value; } }
        public Point Location { get; set; }
        public Size ClientSize { get; set; }
        public Padding Margin { get; set; }
        public AnchorStyles Anchor { get; set; }
        public DockStyle Dock { get; set; }
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
        public Cursor Cursor { get; set; }
        public int TabIndex { get; set; }
        public ResourceHandle BackgroundImage { get; set; }
        public ImageLayout BackgroundImageLayout { get; set; }

        /// <summary>
        /// Space-separated style classes; never null.
        /// </summary>
        public string CustomTemplate
        {
            get { return customTemplate; }
            set { customTemplate = value ?? ""; }
        }

        /// <summary>
        /// The nearest form at or above this control.
        /// </summary>
        public Form Form
        {
            get
            {
                var c = this;
                while (c != null && !(c is Form))
                    c = c.Parent;
                return (Form)c;
            }
        }

        /// <summary>
        /// The session context the host set as current, null when none.
        /// </summary>
        public IContext Context
        {
            get { return Server.Context.Current; }
        }

        public event EventHandler Click;
        public event EventHandler Load;

        public virtual void Show()
        {
            Visible = true;
        }

        public void Hide()
        {
            Visible = false;
        }

        /// <summary>
        /// Update, SuspendLayout, ResumeLayout, BringToFront and Focus do nothing in this stub. In
        /// Visual WebGUI, as in WinForms, BringToFront moves the control to the front of its
        /// siblings' z-order, and Focus gives the control input focus.
        /// </summary>
        public void Update() { }
        public void SuspendLayout() { }
        public void ResumeLayout(bool performLayout) { }
        public void BringToFront() { }
        public void Focus() { }

        /// <summary>
        /// The script goes to the current session's browser (kept in its context).
        /// </summary>
        public void InvokeScript(string script)
        {
            if (Server.Context.Current != null)
                Server.Context.Current.InvokedScripts.Add(script);
        }

        /// <summary>
        /// A disposed control leaves its parent's controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && Parent != null)
                Parent.Controls.Remove(this);
            base.Dispose(disposing);
        }

        public void PerformClick()
        {
            if (Click != null)
                Click(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises Load once in the control's life.
        /// </summary>
        internal void RaiseLoad()
        {
            if (loaded)
                return;
            loaded = true;
            if (Load != null)
                Load(this, EventArgs.Empty);
        }
    }

    public class ControlCollection : Collection<Control>
    {
        private readonly Control owner;

        public ControlCollection(Control owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, Control item)
        {
            item.Parent = owner;
            base.InsertItem(index, item);
        }
    }

    public class UserControl : Control { }

    public class Form : Control
    {
        private static readonly List<Form> openForms = new List<Form>();

        public Form()
        {
            Visible = false;
        }

        /// <summary>
        /// The forms the host shows, in the order they were opened.
        /// </summary>
        public static Form[] OpenForms
        {
            get { lock (openForms) return openForms.ToArray(); }
        }

        public FormBorderStyle FormBorderStyle { get; set; }
        public Timer[] RegisteredTimers { get; set; }

        /// <summary>
        /// A web host does not block: the form is shown, and Load is raised on it and then on each
        /// UserControl inside it, once each.
        /// </summary>
        public override void Show()
        {
            base.Show();
            lock (openForms)
                if (!openForms.Contains(this))
                    openForms.Add(this);
            RaiseLoad();
            LoadUserControls(this);
        }

        public void ShowDialog()
        {
            Show();
        }

        public void Close()
        {
            Hide();
            lock (openForms)
                openForms.Remove(this);
        }

        private static void LoadUserControls(Control parent)
        {
            foreach (var c in new List<Control>(parent.Controls))
            {
                if (c is UserControl)
                    c.RaiseLoad();
                LoadUserControls(c);
            }
        }
    }

    public class Panel : Control
    {
        public bool AutoScroll { get; set; }
        public int ScrollLeft { get; set; }
        public int ScrollTop { get; set; }
        protected bool HScroll { get; set; }
        protected bool VScroll { get; set; }
    }

    public class FlowLayoutPanel : Panel
    {
        public FlowDirection FlowDirection { get; set; }
        public bool WrapContents { get; set; }
        public BorderColor BorderColor { get; set; }
    }

    public class Button : Control { }

    public class Label : Control
    {
        public ContentAlignment TextAlign { get; set; }
    }

    public class LinkLabel : Label
    {
        public bool ClientMode { get; set; }
        public event EventHandler<LinkLabelLinkClickedEventArgs> LinkClicked;

        public void PerformLinkClick()
        {
            if (LinkClicked != null)
                LinkClicked(this, new LinkLabelLinkClickedEventArgs());
        }
    }

    public class LinkLabelLinkClickedEventArgs : EventArgs { }

    public class TextBox : Control
    {
        public bool Multiline { get; set; }
        public bool ReadOnly { get; set; }
        public ScrollBars ScrollBars { get; set; }
        public HorizontalAlignment TextAlign { get; set; }
    }

    public class PictureBox : Control
    {
        public ResourceHandle Image { get; set; }
        public PictureBoxSizeMode SizeMode { get; set; }
        public BorderStyle BorderStyle { get; set; }
        public event EventHandler DoubleClick;

        public void PerformDoubleClick()
        {
            if (DoubleClick != null)
                DoubleClick(this, EventArgs.Empty);
        }
    }

    public class ToolTip
    {
        /// <summary>
        /// This stub drops the caption. The real ToolTip keeps the caption for the control and
        /// shows it when the pointer rests on that control.
        /// </summary>
        public void SetToolTip(Control control, string caption) { }
    }
}
