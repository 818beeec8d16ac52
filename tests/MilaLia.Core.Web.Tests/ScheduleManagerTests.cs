/*
 * Drives ScheduleManager, the weekly timetable control, on a form that is really shown, and checks
 * its behaviour through the named child controls, the calendar and the handlers it calls. xUnit
 * builds a new instance of the test class for each test, so every test starts from a fresh form.
 * The constructor routes week changes into the changed list and displayed messages into message;
 * the helpers find controls by name, click them, fire context-menu items by their text, and add
 * one-hour lessons on Monday 4 March 2024.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Forms;
using MilaLia.Core.Web.Extensions.UI;
using MilaLia.Core.Web.Style;
using Xunit;
using static MilaLia.Core.Web.SchedulerManagerBase;

namespace MilaLia.Core.Web.Tests
{
    /// <summary>
    /// The timetable as an application places it: on a form that the host shows.
    /// </summary>
    public class TimetableForm : FormBase
    {
        public readonly ScheduleManager Horario = new ScheduleManager();

        public TimetableForm()
        {
            // The column widths asserted in Load_SizesTheColumns follow from this form width.
            Width = 851;
            Controls.Add(Horario);
        }
    }

    public class ScheduleManagerTests
    {
        readonly ScheduleManager sm;
        readonly ScheduleBox calendar;
        readonly List<DateTime> changed = new List<DateTime>();
        string message;
        /// <summary>
        /// 4 March 2024 is a Monday, so the 7th is a Thursday, the 9th the Saturday and the 10th
        /// the following Sunday.
        /// </summary>
        static readonly DateTime Monday = new DateTime(2024, 3, 4);

        public ScheduleManagerTests()
        {
            var form = new TimetableForm();
            form.Show();
            sm = form.Horario;
            calendar = Find<ScheduleBox>("calendario");
            sm.SetHandlerWeekChanged(changed.Add);
            sm.OnDisplayMessage = m => message = m;
        }

        void Limits(DateTime first, DateTime last)
        {
            sm.SetDataInicial(first);
            sm.SetDataFinal(last);
        }

        T Find<T>(string name) where T : Control { return sm.FindControl<T>(name); }
        void Click(string name) { Find<Control>(name).PerformClick(); }
        /// <summary>
        /// The item is picked by exact text; Single throws if the menu lacks it or holds it twice.
        /// </summary>
        void Menu(ScheduleBoxEvent e, string text) { calendar.PerformMenuClick(e.ContextMenu.MenuItems.Single(i => i.Text == text), e); }
        /// <summary>
        /// A lesson runs from the given hour to one hour later on Monday, with no tag; passing a
        /// menu replaces the default one.
        /// </summary>
        ScheduleBoxEvent Lesson(string subject, int hour, ContextMenu menu = null) { return sm.AddEvent(subject, Monday.AddHours(hour), Monday.AddHours(hour + 1), null, menu); }

        string[] DayLabels()
        {
            return new[] { "lblSegunda", "lblTerca", "lblQuarta", "lblQuinta", "lblSexta", "lblSabado" }.Select(n => Find<Label>(n).Text).ToArray();
        }

        static IEnumerable<Control> Tree(Control c)
        {
            // Lists every descendant, each control followed by its own children, so hidden nested
            // buttons are seen as well.
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Tree(x)));
        }

        [Fact]
        public void SetMonday_ShowsTheWeekOfTheDate()
        {
            var today = DateTime.Today;
            // DayOfWeek counts Sunday as 0, so (d + 6) % 7 is the number of days since Monday:
            // Thursday 4 gives 3, Sunday 0 gives 6. Before any call the control shows the current
            // week.
            Assert.Equal(today.AddDays(-(((int)today.DayOfWeek + 6) % 7)), sm.GetMonday());

            sm.SetMonday(new DateTime(2024, 3, 7));

            Assert.Equal(Monday, sm.GetMonday());
            Assert.Equal(new DateTime(2024, 3, 9), sm.GetSaturday());
            // Day labels use day-month-four-digit-year with dashes.
            Assert.Equal(new[] { "04-03-2024", "05-03-2024", "06-03-2024", "07-03-2024", "08-03-2024", "09-03-2024" }, DayLabels());
            Assert.Equal("Semana de " + Monday.ToShortDateString() + " a " + new DateTime(2024, 3, 9).ToShortDateString(), Find<Label>("lblDatas").Text);
            Assert.Equal(Monday, calendar.FirstDate);
            // Each day's add button carries that day's date in its Tag; Friday of this week is 8
            // March.
            Assert.Equal(new DateTime(2024, 3, 8), Find<Button>("btnAddEventoSexta").Tag);
        }

        [Theory]
        [InlineData(10, true, "04-03-2024")] // a Sunday belongs to the week before it
        [InlineData(9, true, "04-03-2024")]
        [InlineData(4, false, "04-03-24")]
        public void SetMonday_GoesBackToMonday_WithTwoOrFourDigitYears(int day, bool yyyy, string monday)
        {
            // Passing false for the year flag gives a two-digit year, as the 04-03-24 case shows;
            // a Monday stays where it is.
            sm.SetMonday(new DateTime(2024, 3, day), yyyy);

            Assert.Equal(monday, DayLabels()[0]);
            Assert.Equal(Monday, sm.GetMonday());
        }

        [Fact]
        public void AddEvent_EndsOneSecondEarlier_WithItsTagAndMenu()
        {
            var ev = sm.AddEvent("Matemática", Monday.AddHours(10), Monday.AddHours(11), 42);
            var own = new ContextMenu();
            Lesson("Física", 12, own);

            // The end is stored one second before the value given, so an 11:00 end becomes
            // 10:59:59.
            Assert.Equal(Monday.AddHours(11).AddSeconds(-1), ev.End);
            Assert.Equal(42, ev.Tag);
            Assert.Contains(ev.ContextMenu.MenuItems, i => i.Text == "Detalhes");
            // An explicit menu is used as given instead of the default one.
            Assert.Same(own, sm.GetEvents()[1].ContextMenu);

            sm.SetEventBackgroundColor(ev, Color.Gold);
            sm.RemoveContextMenu(ev);
            Assert.Equal(Color.Gold, ev.BackgroundColor);
            Assert.Null(ev.ContextMenu);

            // GetEvents hands out a list that clearing does not affect, so the count stays 2; only
            // CleanEvents empties the real set.
            sm.GetEvents().Clear();
            Assert.Equal(2, sm.GetEvents().Count);
            sm.CleanEvents();
            Assert.Empty(sm.GetEvents());
        }

        [Fact]
        public void ReadOnly_GivesNoDefaultMenuButKeepsAnExplicitOne_AndDeletingFollowsOnCanDeleteEvent()
        {
            var deleted = new List<ScheduleBoxEvent>();
            sm.SetHandlerToMenuClickDelete(deleted.Add);
            var ev = Lesson("História", 8);
            Assert.True(sm.CanDeleteEvent(ev));
            sm.OnCanDeleteEvent = e => false;
            // With OnCanDeleteEvent returning false, Eliminar does not reach the delete handler.
            Menu(ev, "Eliminar");
            Assert.Empty(deleted);

            sm.SetReadOnly(true);
            var own = new ContextMenu();
            // In read-only mode a lesson gets no default menu, while an explicit one is still
            // kept.
            Assert.Null(Lesson("Música", 9).ContextMenu);
            Assert.Same(own, Lesson("Música", 10, own).ContextMenu);
            sm.OnCanDeleteEvent = null;
            // In read-only mode with no callback set, deletion is refused; a callback returning
            // true overrides this.
            Assert.False(sm.CanDeleteEvent(ev));
            sm.OnCanDeleteEvent = e => true;
            Menu(ev, "Eliminar");
            Assert.Equal(new[] { ev }, deleted);
        }

        [Fact]
        public void WeekButtons_MoveAWeek_OrTellTheLimitWasReached()
        {
            Limits(new DateTime(2024, 1, 1), new DateTime(2024, 6, 30));

            sm.SetMonday(Monday);
            Click("btnWeekAfter");
            Click("btnWeekBefore");
            // The buttons report the Monday next to the shown week without moving it: from 4
            // March, after gives 11 March, and before, still from 4 March, gives 26 February.
            Assert.Equal(new[] { new DateTime(2024, 3, 11), new DateTime(2024, 2, 26) }, changed);

            sm.SetMonday(new DateTime(2024, 6, 24));
            // From 24 June the next Monday, 1 July, is past the 30 June limit, so a message is
            // shown and no week is reported.
            Click("btnWeekAfter");
            Assert.Equal("Atingiu o limite máximo do horário.", message);
            sm.SetMonday(new DateTime(2024, 1, 1));
            // From 1 January the previous Monday, 25 December 2023, is before the first limit.
            Click("btnWeekBefore");
            Assert.Equal("Atingiu o limite mínimo do horário.", message);
            // SetMonday itself reports nothing; only the two successful clicks were recorded.
            Assert.Equal(2, changed.Count);
        }

        [Fact]
        public void AWeekPartlyInsideTheLimits_StillOpens()
        {
            // Both limits fall on a Wednesday, so the first and last weeks are only partly inside
            // the range.
            Limits(new DateTime(2024, 1, 3), new DateTime(2024, 6, 26));

            sm.SetMonday(new DateTime(2024, 6, 17));
            Click("btnWeekAfter");
            sm.SetMonday(new DateTime(2024, 1, 8));
            Click("btnWeekBefore");

            // The weeks of 24 June and 1 January still open because part of each lies inside the
            // limits.
            Assert.Equal(new[] { new DateTime(2024, 6, 24), new DateTime(2024, 1, 1) }, changed);
        }

        [Fact]
        public void DateButtonAndLabel_OfferTheSaturdayOfTheShownWeek()
        {
            var chosen = new List<DateTime>();
            sm.OnChooseDateToNavigateTo = chosen.Add;
            sm.SetMonday(Monday);

            Click("btnDatas");
            Click("lblDatas");

            // Both the button and the label pass the Saturday of the shown week, 9 March.
            Assert.Equal(new[] { new DateTime(2024, 3, 9), new DateTime(2024, 3, 9) }, chosen);
        }

        [Fact]
        public void TrySetChoosenData_ChangesTheWeek_OrNamesBothLimits()
        {
            Limits(new DateTime(2024, 1, 1), new DateTime(2024, 6, 30));

            sm.TrySetChoosenData(new DateTime(2024, 7, 1));
            // A date outside the range produces a message naming both limits, with no week change.
            Assert.Equal("A data selecionada tem que estar entre 01-01-2024 e 30-06-2024.", message);
            Assert.Empty(changed);
            sm.TrySetChoosenData(new DateTime(2024, 6, 30, 23, 59, 0));
            // A time late on the last allowed day is accepted, and the date is reported with its
            // time as given.
            Assert.Equal(new[] { new DateTime(2024, 6, 30, 23, 59, 0) }, changed);
        }

        [Fact]
        public void EventClicksAndMenuItems_ReachTheirHandlers()
        {
            var got = new List<string>();
            sm.SetHandlerToEventClick(e => got.Add("clique " + e.Subject));
            sm.SetHandlerToEventDoubleClick(e => got.Add("duplo " + e.Subject));
            sm.SetHandlerToMenuClickDetails(e => got.Add("detalhes " + e.Subject));
            sm.SetHandlerToMenuClickEdit(e => got.Add("editar " + e.Subject));
            sm.SetHandlerToMenuClickDelete(e => got.Add("eliminar " + e.Subject));
            sm.SetHandlerToDragToWindow(e => got.Add("janela " + e.Subject));
            sm.SetHandlerToMenuClick(e => got.Add("outro " + e.Subject));
            sm.SetHandlerToMenuClickCustom((e, acao) => got.Add(acao + " " + e.Subject));
            var ev = Lesson("Inglês", 8);
            var menu = new ContextMenu();
            menu.MenuItems.Add(new MenuItem { Text = "Sumário", Tag = SchedulerAction.CriaSumario });
            menu.MenuItems.Add(new MenuItem { Text = "Imprimir" });
            var own = Lesson("Geografia", 9, menu);

            calendar.PerformEventClick(ev);
            calendar.PerformEventDoubleClick(ev);
            // Permutar para... is the default item that reaches the drag-to-window handler.
            foreach (var text in new[] { "Detalhes", "Editar", "Eliminar", "Permutar para..." })
                Menu(ev, text);
            Menu(own, "Sumário");
            Menu(own, "Imprimir");

            // For items of an explicit menu the generic menu handler runs first, then the custom
            // handler with the item's SchedulerAction; the untagged Imprimir item arrives with an
            // action whose text is Outro.
            Assert.Equal(new[] { "clique Inglês", "duplo Inglês", "detalhes Inglês", "editar Inglês", "eliminar Inglês", "janela Inglês",
                "outro Geografia", "CriaSumario Geografia", "outro Geografia", "Outro Geografia" }, got);
        }

        [Fact]
        public void AddButtons_GiveTheMondayOrTheirOwnDay()
        {
            var days = new List<DateTime>();
            sm.SetHandlerToAddButton(days.Add);
            sm.SetMonday(Monday);

            Click("btnAdd");
            // The general add button gives the shown Monday; a day's add button gives its own
            // date, Wednesday 6 March.
            Click("btnAddEventoQuarta");

            Assert.Equal(new[] { Monday, new DateTime(2024, 3, 6) }, days);
        }

        [Fact]
        public void Swap_OffersTheDropMenu_SwapsTheTimes_AndRestoresTheMenus()
        {
            ScheduleBoxEvent source = null, target = null;
            // Swapping is enabled here with the times changing automatically; the callback
            // receives the chosen source and target events.
            sm.AllowDragDrop(true, true, (s, t) => { source = s; target = t; });
            var a = Lesson("A", 8);
            var b = Lesson("B", 10);
            var c = Lesson("C", 12);

            // Choosing Permuta on A leaves A's menu as it was and gives every other event one
            // shared menu whose single item is Permutar.
            Menu(a, "Permuta");
            Assert.Contains(a.ContextMenu.MenuItems, i => i.Text == "Permuta");
            Assert.Equal("Permutar", b.ContextMenu.MenuItems.Single().Text);
            Assert.Same(b.ContextMenu, c.ContextMenu);
            Menu(b, "Permutar");

            Assert.Same(a, source);
            Assert.Same(b, target);
            Assert.Equal(Monday.AddHours(10), a.Start);
            Assert.Equal(Monday.AddHours(8), b.Start);
            // After the swap each event starts at the other's old time, and B keeps the one-hour
            // length with the end one second early, 8:59:59.
            Assert.Equal(Monday.AddHours(9).AddSeconds(-1), b.End);
            // Once the swap is done, all three events have their normal menus back.
            Assert.All(new[] { a, b, c }, e => Assert.Contains(e.ContextMenu.MenuItems, i => i.Text == "Permuta"));
        }

        [Fact]
        public void Swap_NeedsTwoEvents_KeepsTheTimesWithoutAutoChange_AndIsCancelledByAnotherClick()
        {
            var swaps = 0;
            var a = Lesson("A", 8);
            // The Permuta item exists on every default menu but stays hidden until AllowDragDrop
            // enables it.
            Assert.False(a.ContextMenu.MenuItems.Single(i => i.Text == "Permuta").Visible);
            sm.AllowDragDrop(true, false, (s, t) => swaps++);
            Assert.True(a.ContextMenu.MenuItems.Single(i => i.Text == "Permuta").Visible);

            Menu(a, "Permuta");
            // With only one event in the week there is nothing to swap with, so a message is shown
            // instead.
            Assert.Equal("Não existem aulas nesta semana para permutar.", message);

            var b = Lesson("B", 10);
            Menu(a, "Permuta");
            // Clicking an event cancels a pending swap and restores the other events' normal
            // menus.
            calendar.PerformEventClick(a);
            Assert.Contains(b.ContextMenu.MenuItems, i => i.Text == "Detalhes");

            Menu(a, "Permuta");
            Menu(b, "Permutar");
            Assert.Equal(1, swaps);
            // With automatic change off, the callback still runs once but A keeps its start time.
            Assert.Equal(Monday.AddHours(8), a.Start);

            // The callback is optional.
            sm.AllowDragDrop(true, true);
            Menu(a, "Permuta");
            Menu(b, "Permutar");
            // With no callback the swap still happens: A moves back to 10:00.
            Assert.Equal(Monday.AddHours(10), a.Start);
            Assert.Contains(b.ContextMenu.MenuItems, i => i.Text == "Detalhes");
        }

        [Fact]
        public void ToolbarButtons_CallTheirHandlers()
        {
            var got = new List<string>();
            sm.OnDisplayAskToCopySchedule = () => got.Add("copiar");
            sm.OnDisplayAskMessageToWeekDelButton = () => got.Add("apagar");
            sm.SetHandlerToEditSchoolTimes(() => got.Add("tempos"));
            // The extra button stays hidden until its handler is set.
            Assert.False(Find<Button>("btnExtra").Visible);
            sm.SetHandlerToExtraClick(() => got.Add("extra"));
            ((SchedulerManagerBase)sm).SetHandlerToHorasExtraClick(() => got.Add("horas extra"));

            Assert.True(Find<Button>("btnExtra").Visible);
            Assert.True(Find<Button>("btnHorasExtra").Visible);
            foreach (var button in new[] { "btnCopiar", "btnWeekDel", "btnTempos", "btnExtra", "btnHorasExtra" })
                Click(button);
            Assert.Equal(new[] { "copiar", "apagar", "tempos", "extra", "horas extra" }, got);
        }

        [Fact]
        public void CopyButton_WithoutItsHandler_AsksTheBuiltInQuestion()
        {
            var got = new List<string>();
            sm.SetHandlerToCopyAlternateWeeks(() => got.Add("alternadas"));
            sm.SetHandlerToCopyWeeks(() => got.Add("tudo"));
            string msg = null;
            var answers = new List<Tuple<string, Action>>();
            // The callback receives the message, a subject and two answer texts with their
            // actions; the test then runs both actions.
            sm.OnDisplayAskMessageWithTwoAnswers = (m, subject, one, oneAction, two, twoAction) =>
            {
                msg = m;
                answers.Add(Tuple.Create(one, oneAction));
                answers.Add(Tuple.Create(two, twoAction));
            };
            sm.SetDataFinal(new DateTime(2024, 6, 30));

            Click("btnCopiar");
            answers.ForEach(a => a.Item2());

            // The question mentions the final date of the timetable.
            Assert.Contains(new DateTime(2024, 6, 30).ToShortDateString(), msg);
            Assert.Equal(new[] { "Semanas alternadas", "Tudo" }, answers.Select(a => a.Item1));
            Assert.Equal(new[] { "alternadas", "tudo" }, got);
        }

        [Fact]
        public void SetReadOnly_KeepsOnlyTheNavigation_AndCutsEventClicksAndMenus()
        {
            var clicks = 0;
            sm.SetHandlerToEventClick(e => clicks++);
            sm.SetHandlerToEventDoubleClick(e => clicks++);
            sm.SetHandlerToMenuClickDetails(e => clicks++);
            var ev = Lesson("Português", 8);

            sm.SetReadOnly();
            calendar.PerformEventClick(ev);
            calendar.PerformEventDoubleClick(ev);
            Menu(ev, "Detalhes");

            Assert.Equal(0, clicks);
            // Read-only mode leaves only the date button and the two week buttons visible,
            // anywhere in the control tree.
            Assert.Equal(new[] { "btnDatas", "btnWeekAfter", "btnWeekBefore" },
                Tree(sm).OfType<Button>().Where(b => b.Visible).Select(b => b.Name).OrderBy(n => n));
            // The Monday label then widens to the full column width.
            Assert.Equal(Find<FlowLayoutPanel>("fpnlSegunda").Width, Find<Label>("lblSegunda").Width);
        }

        [Fact]
        public void SetReadOnly_AllowingDoubleClick_KeepsEventClicks_AndTheDeleteButtonActsOnlyOnceShown()
        {
            var got = new List<string>();
            sm.SetHandlerToEventDoubleClick(e => got.Add("duplo"));
            sm.OnDisplayAskMessageToWeekDelButton = () => got.Add("apagar");
            var ev = Lesson("Português", 8);

            sm.SetReadOnly(true);
            // Read-only with true still passes double-clicks to their handler.
            calendar.PerformEventDoubleClick(ev);
            // The week delete button does nothing while hidden; once shown, its click reaches the
            // handler.
            Click("btnWeekDel");
            sm.SetButtonWeekDeleteVisibilityTo(true);
            Click("btnWeekDel");

            Assert.Equal(new[] { "duplo", "apagar" }, got);
        }

        [Fact]
        public void Load_SizesTheColumns_AndSimpleModeHidesTheToolbar()
        {
            // These sizes are reached as soon as the form is shown, with no further call.
            Assert.Equal(122, Find<FlowLayoutPanel>("fpnlSabado").Width);
            Assert.Equal(99, Find<Label>("lblSabado").Width);
            Assert.Equal(951, calendar.Width);

            sm.SetSimpleMode();
            sm.SetButtonTemposVisibilityTo(true);

            // Simple mode hides these toolbar buttons; Tempos is shown again only because it is
            // set explicitly afterwards.
            Assert.Equal(new[] { "btnTempos" }, new[] { "btnWeekDel", "btnExtra", "btnHorasExtra", "btnTempos", "btnAdd", "btnCopiar" }.Where(n => Find<Button>(n).Visible));
            // The per-day add buttons stay visible in simple mode, while the class label is
            // hidden.
            Assert.True(Find<Button>("btnAddEventoSegunda").Visible);
            Assert.False(Find<Label>("lblTurma").Visible);
            Assert.Equal("Bold", Find<Label>("lblQuinta").CustomTemplate);
            Assert.Equal(Color.White, Find<Label>("lblDatas").ForeColor);
        }

        [Fact]
        public void SetWorkHours_MovesToAnyRange_AndGoToWorkStartHourScrollsToIt()
        {
            sm.SetWorkHours(8, 12);
            sm.SetWorkHours(14, 20);
            // A new range replaces the old one even when the two do not overlap, in either
            // direction.
            Assert.Equal(new[] { 14, 20 }, new[] { calendar.WorkStartHour, calendar.WorkEndHour });
            sm.SetWorkHours(8, 12);
            Assert.Equal(new[] { 8, 12 }, new[] { calendar.WorkStartHour, calendar.WorkEndHour });

            sm.GoToWorkStartHour();
            // Scrolling to the work start moves the calendar panel to this offset for an 8 o'clock
            // start.
            Assert.Equal(314, Find<ScrollablePanel>("spnlCalendario").ScrollTop);
        }

        [Fact]
        public void Turma_Icons_AndCustomTemplates()
        {
            // Styles are enabled with the assembly holding ButtonStyle before templates are
            // applied, so ButtonStyle.Rounded can be checked afterwards.
            Styler.EnableWith(typeof(ButtonStyle).Assembly);
            var editar = new AssemblyResourceHandle(GetType(), "editar.png");
            var ev = Lesson("Físico-Química", 8);

            sm.SetTurma("10.º A");
            // The first icon goes to the Editar item; null leaves the other items without an icon.
            sm.SetIconsToContextMenuItems(editar, null, null, null, null);
            sm.SetCustomTemplate("Redondo", "Redondo", "", "", "", "", "");
            sm.ForceApplyCustomTemplate();

            Assert.Equal("10.º A", Find<Label>("lblTurma").Text);
            Assert.Same(editar, ev.ContextMenu.MenuItems.Single(i => i.Text == "Editar").Icon);
            Assert.Contains(Find<Button>("btnAddEventoQuarta"), ButtonStyle.Rounded);
            // The Redondo template reaches the day add buttons but not the week delete button.
            Assert.DoesNotContain(Find<Button>("btnWeekDel"), ButtonStyle.Rounded);
        }
    }
}
