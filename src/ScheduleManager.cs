/*
 * A web control that shows one Monday-to-Saturday week in a ScheduleBox, with a header row of day
 * labels and per-day add buttons, and hands user actions to stored callback fields. SetMonday
 * writes each day's date into its add button's Tag, and GetMonday reads the Monday button's Tag
 * back, so week navigation and adding both depend on SetMonday having run. Almost every click path
 * calls UndoDrag first, which cancels any pending swap. A swap takes two menu clicks: Dragged
 * records the source event and gives every other event the drop menu, and Dropped runs the
 * callback, may exchange the two events' times, then restores the saved menus. SetReadOnly hides
 * buttons and unsubscribes the calendar handlers wired in InitializeComponent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using MilaLia.Core.Web.Style;
using Gizmox.WebGUI.Common.Resources;
using MilaLia.Core.Extensions;

namespace MilaLia.Core.Web {
    public partial class ScheduleManager : SchedulerManagerBase, IScheduleManager {
        /// <summary>
        /// Pixel sizes for the header layout: _wHour plus _wInterval (54) becomes Monday's header
        /// left margin on Load, _wInterval also feeds GetColumnWidth, _columns divides the width
        /// among the six day columns, and _scroll is subtracted from the calendar width.
        /// </summary>
        const int _wHour = 47;
        const int _wInterval = 7;
        const int _columns = 6;
        const int _scroll = 22;

        /// <summary>
        /// Event chosen as the swap source; non-null means a swap is pending, and UndoDrag clears
        /// it.
        /// </summary>
        private ScheduleBoxEvent _eventSource = null;

        public ScheduleManager() {
            InitializeComponent();
        }

        /// <summary>
        /// Widening to 0–24 first keeps start below end at every step, e.g. going from 8–12 to
        /// 14–20 passes through 0–24 and 14–24, never through start 14 with end 12.
        /// </summary>
        public void SetWorkHours(int startWorkHour, int endWorkHour) {
            calendario.WorkStartHour = 0;
            calendario.WorkEndHour = 24;
            calendario.WorkStartHour = startWorkHour;
            calendario.WorkEndHour = endWorkHour;
        }

        #region Methods

        /// <summary>
        /// Requires Parent to be set. Subtracts 49 (7 × 7) and 69 from the parent width, then
        /// divides by 6 with integer division; a parent width of 851 gives (851 − 49 − 69) / 6 =
        /// 122.
        /// </summary>
        private int GetColumnWidth() {
            int _w = 7;
            int _he = 69;
            int horaW = _wInterval * _w;
            int w = Parent.Width;
            w = w - horaW;
            w = w - _he;
            w = w / _columns;
            return w;
        }

        /// <summary>
        /// Sets each day panel to width w and each Label inside it to w − 23, which leaves room for
        /// the 23-pixel add button beside it. The Label test is an exact type match, so Label
        /// subclasses keep their width.
        /// </summary>
        private void SetHeaderWidth(int w) {
            foreach (Control c in fpnlHeader.Controls) {
                if (c as FlowLayoutPanel == null)
                    continue;
                c.Width = w;
                c.Update();

                foreach (Control s in c.Controls) {
                    if (s.GetType() != typeof(Label))
                        continue;

                    else {
                        s.Width = w - 23;
                        s.Update();
                    }
                }

            }

        }

        /// <summary>
        /// Run after the add buttons are hidden: each day label takes its panel's full width
        /// because the button space is no longer needed.
        /// </summary>
        private void SetHeaderWidthAfterHideButtons() {
            foreach (Control c in fpnlHeader.Controls) {
                if (c as FlowLayoutPanel == null)
                    continue;
                var w = c.Width;

                foreach (Control s in c.Controls) {
                    if (s as Label == null)
                        continue;

                    else {
                        s.Width = w;
                        s.Update();
                    }
                }

            }

        }

        /// <summary>
        /// Walks the whole control tree depth-first, children before the control itself. Only
        /// controls whose type is exactly Button are hidden; Button subclasses stay visible.
        /// </summary>
        private void HideButtons(Control container) {
            foreach (Control control in container.Controls) {
                if (control.HasChildren)
                    HideButtons(control);
                if (control.GetType() == typeof(Button))
                    control.Hide();
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// The calendar is made one column wider than the parent less the scroll allowance: with a
        /// parent width of 851, w = 122 and the calendar gets 851 + 122 − 22 = 951. Drag-and-drop
        /// ends up disabled, so callers must call AllowDragDrop after Load to enable it.
        /// </summary>
        private void MenuHorario_Load(object sender, EventArgs e) {

            int _pad = _wHour + _wInterval;
            fpnlSegunda.Margin = new Padding(_pad, 0, 0, 0);

            int w = GetColumnWidth();
            if (Parent != null)
                calendario.Width = (Parent.Width + w) - _scroll;
            SetHeaderWidth(w);
            SetContextMenuItemsTags();
            AllowDragDrop(false);
        }

        /// <summary>
        /// calendario_MenuClick casts these tags to SchedulerAction; a menu item with no tag is
        /// handled as SchedulerAction.Outro.
        /// </summary>
        private void SetContextMenuItemsTags() {
            cmDetalhes.Tag = SchedulerAction.Detalhes;
            cmEditar.Tag =SchedulerAction.Editar;
            cmEliminar.Tag = SchedulerAction.Eliminar;
            cmSource.Tag = SchedulerAction.Drag;
            cmTarget.Tag = SchedulerAction.Drop;
            cmSourceTo.Tag = SchedulerAction.DragToWindow;
        }

        /// <summary>
        /// cmSourceTo is not given an icon here.
        /// </summary>
        public void SetIconsToContextMenuItems(AssemblyResourceHandle edit, AssemblyResourceHandle del,
            AssemblyResourceHandle detail, AssemblyResourceHandle from, AssemblyResourceHandle to) {
            cmEditar.Icon = edit;
            cmEliminar.Icon = del;
            cmDetalhes.Icon = detail;
            cmSource.Icon = from;
            cmTarget.Icon = to;
        }

        /// <summary>
        /// The one buttonAddEvent template is applied to the toolbar add button and all six day add
        /// buttons.
        /// </summary>
        public void SetCustomTemplate(string buttonDateSelect, string buttonAddEvent, string buttonWeekDel, string buttonWeekBefore,string buttonWeekAfter, string buttonCopy, string buttonTimes) {
            btnDatas.CustomTemplate = buttonDateSelect;
            btnAdd.CustomTemplate = buttonAddEvent;
            btnAddEventoSegunda.CustomTemplate = buttonAddEvent;
            btnAddEventoTerca.CustomTemplate = buttonAddEvent;
            btnAddEventoQuarta.CustomTemplate = buttonAddEvent;
            btnAddEventoQuinta.CustomTemplate = buttonAddEvent;
            btnAddEventoSexta.CustomTemplate = buttonAddEvent;
            btnAddEventoSabado.CustomTemplate = buttonAddEvent;
            btnWeekDel.CustomTemplate = buttonWeekDel;
            btnWeekBefore.CustomTemplate = buttonWeekBefore;
            btnWeekAfter.CustomTemplate = buttonWeekAfter;
            btnCopiar.CustomTemplate = buttonCopy;
            btnTempos.CustomTemplate = buttonTimes;
        }

        public void ForceApplyCustomTemplate() {
            ForceApplyCustomTemplate(this);
        }

        /// <summary>
        /// Recurses into every descendant before styling the container itself; a control whose
        /// template trims to an empty string is skipped.
        /// </summary>
        private void ForceApplyCustomTemplate(Control container) {
            foreach (Control control in container.Controls) {
                if (control.HasChildren)
                    ForceApplyCustomTemplate(control);
                if (control.CustomTemplate.Trim() == "")
                    continue;
                Styler.ForceApply(control);
            }
        }

        public void SetTurma(string turma) {
            lblTurma.Text = turma;
        }

        /// <summary>
        /// Scrolls 20 pixels plus 42 for each hour before the work start: a WorkStartHour of 8
        /// scrolls to 20 + 42 × 7 = 314.
        /// </summary>
        public void GoToWorkStartHour() {
            int p=20;
            spnlCalendario.ScrollVerticallyTo(p + (42*(calendario.WorkStartHour-1)));
        }

        /// <summary>
        /// Toggles the "Permuta" menu item together with the flag, so users only see the swap entry
        /// when Dragged will act on it. With autoChangeEvent true, Dropped also exchanges the two
        /// events' start and end times.
        /// </summary>
        public void AllowDragDrop(bool allow, bool autoChangeEvent=false, Action<ScheduleBoxEvent, ScheduleBoxEvent> action = null) {
            cmSource.Visible = allow;
            _DragDrop = allow;
            _AutoChangeEvent = autoChangeEvent;
            _actionToDragDrop = action;
        }

        /// <summary>
        /// Sets read-only first so that later AddEvent calls without a menu get none. Hides every
        /// button, then shows the three navigation controls again. Unless allowEventDoubleClick is
        /// true, it unsubscribes click, double-click and menu-click alike; events added earlier
        /// keep their menus.
        /// </summary>
        public void SetReadOnly(bool allowEventDoubleClick = false) {
            _ReadOnlyMode=true;
            HideButtons(this);
            SetHeaderWidthAfterHideButtons();
            btnWeekBefore.Show();
            btnWeekAfter.Show();
            btnDatas.Show();
            if (allowEventDoubleClick)
                return;
            calendario.EventDoubleClick -= new ScheduleBox.ScheduleBoxEventHandler(calendario_EventDoubleClick);
            calendario.EventClick -= new ScheduleBox.ScheduleBoxEventHandler(calendario_EventClick);
            calendario.MenuClick -= new MenuEventHandler(calendario_MenuClick);
        }

        public void SetButtonTemposVisibilityTo(bool visibleValue) {
            btnTempos.Visible = visibleValue;
        }

        public void SetButtonWeekDeleteVisibilityTo(bool visibleValue) {
            btnWeekDel.Visible = visibleValue;
        }

        /// <summary>
        /// value is first normalised to its week's Monday. The dates written into the button Tags
        /// are what btnAddEvento_Click passes on and what GetMonday() reads back. lblDatas.Tag
        /// holds the week-range format string.
        /// </summary>
        public void SetMonday(DateTime value, bool yyyy=true) {
            DateTime monday = GetMonday(value);
            DateTime saturday = monday.AddDays(5);
            SetIndividualDate(lblSegunda, btnAddEventoSegunda, monday, yyyy);
            SetIndividualDate(lblTerca, btnAddEventoTerca, monday.AddDays(1), yyyy);
            SetIndividualDate(lblQuarta, btnAddEventoQuarta, monday.AddDays(2), yyyy);
            SetIndividualDate(lblQuinta, btnAddEventoQuinta, monday.AddDays(3), yyyy);
            SetIndividualDate(lblSexta, btnAddEventoSexta, monday.AddDays(4), yyyy);
            SetIndividualDate(lblSabado, btnAddEventoSabado, saturday, yyyy);
            lblDatas.Text = lblDatas.Tag.ToString().FormatWith(monday.ToShortDateString(), saturday.ToShortDateString());
            calendario.FirstDate = monday;
        }

        /// <summary>
        /// Writes the label as day-month-year with two-digit day and month. When yyyy is false, the
        /// year is cut to the last two digits of its four-digit string.
        /// </summary>
        private void SetIndividualDate(Label lbl, Button btn, DateTime value, bool yyyy) {
            string day = value.Day.ToString().PadLeft(2, '0');
            string month = value.Month.ToString().PadLeft(2, '0');
            string year =  value.Year.ToString().PadLeft(4, '0');
            if (!yyyy)
                year = value.Year.ToString().Substring(2, 2);
            lbl.Text = "{0}-{1}-{2}".FormatWith(day, month,year);
            btn.Tag = value;
        }

        /// <summary>
        /// Discards the saved menus before clearing the events. A later UndoDrag then only clears
        /// _eventSource, because it finds no dictionary to restore from.
        /// </summary>
        public void CleanEvents() {
            _customContextMenu = null;
            calendario.Events.Clear();
            calendario.Update();
        }

        /// <summary>
        /// The stored end is one second before objEnd, e.g. a 09:00–10:00 slot is stored as ending
        /// 09:59:59. An explicit menu always wins; otherwise the default menu is attached only
        /// outside read-only mode, so a read-only event with no menu given has none.
        /// </summary>
        public ScheduleBoxEvent AddEvent(string strSubject, DateTime objStart, DateTime objEnd, object objTag = null, ContextMenu objCMenu=null) {
            var evento = calendario.Events.Add(strSubject, objStart, objEnd.AddSeconds(-1));
            if (objTag != null)
                evento.Tag = objTag;
            if (objCMenu==null & !_ReadOnlyMode) {
                evento.ContextMenu = cmCalendario;
            }
            else if (objCMenu != null) {
                evento.ContextMenu = objCMenu;
            }
            return evento;
        }

        public void RemoveContextMenu(ScheduleBoxEvent evento) {
            evento.ContextMenu = null;
        }

        public void SetEventBackgroundColor(ScheduleBoxEvent evento, Color color) {
            evento.BackgroundColor = color;
        }

        /// <summary>
        /// The button is shown only while a handler is set; passing null hides it again.
        /// </summary>
        public override void SetHandlerToExtraClick(Action action) {
            _actionToExtraClick = action;
            btnExtra.Visible = action != null;
        }

        public override void SetHandlerToHorasExtraClick(Action action) {
            _actionToHorasExtraClick = action;
            btnHorasExtra.Visible = action != null;
        }

        /// <summary>
        /// Reads the Monday button's Tag back by round-tripping it through a string and
        /// DateTime.Parse. Before SetMonday has run, or if the Tag does not parse as a date, it
        /// falls back to the Monday of the current week.
        /// </summary>
        public override DateTime GetMonday() {
            if (btnAddEventoSegunda.Tag != null) {
                string s = btnAddEventoSegunda.Tag.ToString();
                if (s.IsDate())
                    return DateTime.Parse(s);
            }
            return GetMonday(DateTime.Now);
        }

        #endregion

        #region EventsHandlers

        /// <summary>
        /// Moves seven days forward. If 6 of that week's dates fail DataForaDosLimites, it shows a
        /// message and stays on the current week; otherwise the week-changed callback receives the
        /// new Monday.
        /// </summary>
        private void btnWeekAfter_Click(object sender, EventArgs e) {
            UndoDrag();
            var monday = GetMonday().AddDays(7);
            var _semana= Dates.GetWeekDates(monday, false);
            var test = _semana.Where(x => DataForaDosLimites(x));
            if (test.Count() == 6) {
                DisplayMessage("Atingiu o limite máximo do horário.");
                return;
            }
            this._actionToWeekChanged.Invoke(monday);
        }

        /// <summary>
        /// Same check as btnWeekAfter_Click, seven days back; the Monday is computed again for the
        /// callback.
        /// </summary>
        private void btnWeekBefore_Click(object sender, EventArgs e) {
            UndoDrag();
            var monday = GetMonday().AddDays(-7);
            var _semana = Dates.GetWeekDates(monday, false);
            var test = _semana.Where(x => DataForaDosLimites(x));
            if (test.Count() == 6) {
                DisplayMessage("Atingiu o limite mínimo do horário.");
                return;
            }
            this._actionToWeekChanged.Invoke(GetMonday().AddDays(-7));
        }


        /// <summary>
        /// Opens the week chooser starting from the Saturday of the shown week.
        /// </summary>
        private void Datas_Click(object sender, EventArgs e) {
            UndoDrag();
            ChooseDateToNavigateTo(GetSaturday());
            
        }

        private void Extra_Click(object sender, EventArgs e) {
            UndoDrag();
            if (this._actionToExtraClick == null)
                return;
            this._actionToExtraClick.Invoke();
        }

        private void HorasExtra_Click(object sender, EventArgs e) {
            UndoDrag();
            if (this._actionToHorasExtraClick == null)
                return;
            this._actionToHorasExtraClick.Invoke();
        }

        #region Calendar Events

        /// <summary>
        /// Each calendar click cancels any pending swap before calling the optional callback.
        /// </summary>
        private void calendario_EventClick(object sender, ScheduleBox.ScheduleBoxEventArgs e) {
            UndoDrag();
            if (_actionToEventClick == null)
                return;
            _actionToEventClick.Invoke(e.Event);
        }

        private void calendario_EventDoubleClick(object sender, ScheduleBox.ScheduleBoxEventArgs e) {
            UndoDrag();
            if (_actionToEventDoubleClick == null)
                return;
            _actionToEventDoubleClick.Invoke(e.Event);
        }

        #endregion

        /// <summary>
        /// Releases the callback references when the control is disposed.
        /// </summary>
        private void MenuHorario_Disposed(object sender, EventArgs e) {
            _actionToEventDoubleClick = null;
            _actionToEventClick = null;
            _actionToWeekChanged = null;
            _actionToMenuClickDetails = null;
            _actionToMenuClickEdit = null;
            _actionToMenuClickDelete = null;
            _actionToMenuClickOther = null;
            _actionToAddButton = null;
            _actionToCopyWeeks = null;
            _actionToCopyAlternateWeeks = null;
            _actionToDragDrop = null;
            _actionToEditSchoolTimes = null;
            _actionToMenuClickDragToWindow = null;
            _actionToExtraClick = null;
        }

        /// <summary>
        /// A menu item's Tag selects the action, and the clicked event arrives in objArgs.Member.
        /// Drag, Drop and DragToWindow skip UndoDrag, because Drop needs the pending _eventSource.
        /// Delete runs only when CanDeleteEvent allows it. Any other action reaches both the
        /// single-argument and the action-aware callbacks.
        /// </summary>
        void calendario_MenuClick(object objSource, MenuItemEventArgs objArgs) {
            SchedulerAction acao = SchedulerAction.Outro;
            if (objArgs.MenuItem.Tag != null)
                acao = (SchedulerAction)objArgs.MenuItem.Tag;
            ScheduleBoxEvent e = (ScheduleBoxEvent)objArgs.Member;
            if (acao == SchedulerAction.Detalhes) {
                UndoDrag();
                _actionToMenuClickDetails.Invoke(e);
            }
            else if (acao == SchedulerAction.Editar) {
                UndoDrag();
                _actionToMenuClickEdit.Invoke(e);
            }
            else if (acao == SchedulerAction.Eliminar) {
                UndoDrag();
                if (!CanDeleteEvent(e))
                    return;
                if (_actionToMenuClickDelete != null)
                    _actionToMenuClickDelete.Invoke(e);
            }
            else if (acao == SchedulerAction.Drag) {
                Dragged(e);
            }
            else if (acao == SchedulerAction.Drop) {
                Dropped(e);
            }
            else if (acao == SchedulerAction.DragToWindow) {
                if (_actionToMenuClickDragToWindow != null)
                    _actionToMenuClickDragToWindow.Invoke(e);
            }
            else {
                UndoDrag();
                if (_actionToMenuClickOther != null)
                    _actionToMenuClickOther.Invoke(e);
                if (_actionToMenuClick != null)
                    _actionToMenuClick.Invoke(e, acao);
            }
        }

        /// <summary>
        /// Does nothing unless swapping is enabled, and refuses when fewer than two events exist.
        /// Saves every event's menu by ID, the source's included, then gives each other event
        /// cmDrop, so its only entry is "Permutar".
        /// </summary>
        private void Dragged(ScheduleBoxEvent evento) {
            if (!_DragDrop)
                return;
            if (calendario.Events.Count < 2) {
                DisplayMessage("Não existem aulas nesta semana para permutar.");
                return;
            }
            _eventSource = evento;
            _customContextMenu= new Dictionary<string,ContextMenu>();
            foreach (ScheduleBoxEvent e in calendario.Events) {
                _customContextMenu[e.ID] = e.ContextMenu;
                if (e.ID == _eventSource.ID)
                    continue;
                e.ContextMenu = cmDrop;
            }
        }

        /// <summary>
        /// The callback receives the source and the target event. With auto-change on, the events
        /// exchange times: a 09:00–10:00 source and an 11:00–12:00 target end up at 11:00–12:00 and
        /// 09:00–10:00. The menus are restored last.
        /// </summary>
        private void Dropped(ScheduleBoxEvent evento) {
            if (!_DragDrop)
                return;
            if (_actionToDragDrop != null)
                _actionToDragDrop.Invoke(_eventSource, evento);
            if (_AutoChangeEvent) {
                DateTime ini = _eventSource.Start;
                DateTime fim = _eventSource.End;
                _eventSource.Start = evento.Start;
                _eventSource.End = evento.End;
                evento.Start = ini;
                evento.End = fim;
            }
            UndoDrag();
        }

        /// <summary>
        /// Restores each event's menu by ID. Every event in the calendar must have been present
        /// when Dragged ran, or the dictionary lookup throws KeyNotFoundException.
        /// </summary>
        private void UndoDrag() {
            if (_eventSource == null)
                return;
            _eventSource = null;
            if (_customContextMenu == null)
                return;
            foreach (ScheduleBoxEvent e in calendario.Events)
                e.ContextMenu = _customContextMenu[e.ID];
            _customContextMenu = null;

        }

        #endregion

        #region Generic Events Handlers

        /// <summary>
        /// Passes the shown week's Monday to the add callback.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e) {
            UndoDrag();
            if (_actionToAddButton == null)
                return;
            _actionToAddButton.Invoke(GetMonday());
        }

        /// <summary>
        /// Shared by the six day buttons; the cast relies on SetMonday having stored a DateTime in
        /// the sender's Tag.
        /// </summary>
        private void btnAddEvento_Click(object sender, EventArgs e) {
            UndoDrag();
            if (_actionToAddButton == null)
                return;
            Button c = (Button)sender;
            _actionToAddButton.Invoke((DateTime)c.Tag);
        }

        private void btnCopiar_Click(object sender, EventArgs e) {
            UndoDrag();
            DisplayAskToCopySchedule();
        }

        /// <summary>
        /// In read-only mode, a hidden week-delete button does not open the confirmation.
        /// </summary>
        private void btnWeekDel_Click(object sender, EventArgs e) {
            UndoDrag();
            if (_ReadOnlyMode && !btnWeekDel.Visible)
                return;
            DisplayAskMessageToWeekDelButton();
        }

        private void btnTempos_Click(object sender, EventArgs e) {
            if (_actionToEditSchoolTimes == null)
                return;
            _actionToEditSchoolTimes.Invoke();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Hides the editing buttons, gives every header label the "Bold" template, hides the class
        /// label and sets white text for the week range.
        /// </summary>
        public void SetSimpleMode() {
            btnWeekDel.Visible = false;
            btnExtra.Visible = false;
            btnHorasExtra.Visible = false;
            btnTempos.Visible = false;
            btnAdd.Visible = false;
            btnCopiar.Visible = false;
            lblDatas.CustomTemplate = "Bold";
            lblQuarta.CustomTemplate = "Bold";
            lblQuinta.CustomTemplate = "Bold";
            lblSabado.CustomTemplate = "Bold";
            lblSegunda.CustomTemplate = "Bold";
            lblSexta.CustomTemplate = "Bold";
            lblTerca.CustomTemplate = "Bold";
            lblTurma.CustomTemplate = "Bold";
            lblTurma.Visible = false;
            lblDatas.ForeColor = Color.White;
        }

        /// <summary>
        /// Returns a new list, so changing the list leaves the calendar unchanged, but its items
        /// are the calendar's own event objects.
        /// </summary>
        public List<ScheduleBoxEvent> GetEvents() {
            List<ScheduleBoxEvent> l = new List<ScheduleBoxEvent>();
            foreach (ScheduleBoxEvent e in calendario.Events) {
                l.Add(e);
            }
            return l;
        }

        #endregion

        public void SetDados() {
        }
    }

}
