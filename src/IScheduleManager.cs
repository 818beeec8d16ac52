/*
 * Contract for a weekly schedule view that holds events, navigates between weeks and dates, and
 * raises user actions. Several operations come paired with a delegate property of matching
 * signature, such as DisplayMessage with OnDisplayMessage and CanDeleteEvent with
 * OnCanDeleteEvent, so a host can supply the behaviour. The SetHandlerTo… methods register
 * callbacks for buttons, event clicks and context-menu items, most receiving the affected
 * ScheduleBoxEvent.
 */
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Forms;
using static MilaLia.Core.Web.SchedulerManagerBase;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace MilaLia.Core.Web
{
    public interface IScheduleManager
    {
        /// <summary>
        /// Returns the created event; the tag and context menu are optional and default to null.
        /// </summary>
        ScheduleBoxEvent AddEvent(string strSubject, DateTime objStart, DateTime objEnd, Object objTag = null, ContextMenu objCMenu = null);

        /// <summary>
        /// The optional action receives two ScheduleBoxEvent values; autoChangeEvent defaults to
        /// false.
        /// </summary>
        void AllowDragDrop(bool allow, bool autoChangeEvent = false, Action<ScheduleBoxEvent, ScheduleBoxEvent> action = null);

        /// <summary>
        /// Predicate paired with CanDeleteEvent, taking the event in question and returning whether
        /// it may be deleted.
        /// </summary>
        Func<ScheduleBoxEvent, bool> OnCanDeleteEvent { get; set; }

        bool CanDeleteEvent(ScheduleBoxEvent evento);

        void ChooseDateToNavigateTo(DateTime date);

        Action<DateTime> OnChooseDateToNavigateTo { get; set; }

        void CleanEvents();

        bool DataForaDosLimites(DateTime data);

        void DisplayAskMessageToWeekDelButton();

        /// <summary>
        /// Shows a message box with two answers
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="subject"></param>
        /// <param name="optionOne"></param>
        /// <param name="optionOneAction"></param>
        /// <param name="optionTwo"></param>
        /// <param name="optionTwoAction"></param>
        void DisplayAskMessageWithTwoAnswers(string msg, string subject, string optionOne, Action optionOneAction,
                                              string optionTwo, Action optionTwoAction);

        /// <summary>
        /// Its six parameters match DisplayAskMessageWithTwoAnswers in order: message, subject,
        /// first option text and action, second option text and action.
        /// </summary>
        Action<string, string, string, Action, string, Action> OnDisplayAskMessageWithTwoAnswers { get; set; }

        void DisplayAskToCopySchedule();

        void DisplayMessage(string msg);

        Action<String> OnDisplayMessage { get; set; }

        Action OnDisplayAskMessageToWeekDelButton { get; set; }

        Action OnDisplayAskToCopySchedule { get; set; }

        List<ScheduleBoxEvent> GetEvents();

        DateTime GetMonday();

        DateTime GetSaturday();

        void GoToWorkStartHour();

        void RemoveContextMenu(ScheduleBoxEvent evento);

        void SetButtonTemposVisibilityTo(bool visibleValue);

        void SetButtonWeekDeleteVisibilityTo(bool visibleValue);

        /// <summary>
        /// Takes seven strings, one for each named button.
        /// </summary>
        void SetCustomTemplate(string buttonDateSelect, string buttonAddEvent, string buttonWeekDel, string buttonWeekBefore, string buttonWeekAfter, string buttonCopy, string buttonTimes);

        void SetDados();

        void SetDataFinal(System.DateTime fim);

        void SetDataInicial(System.DateTime inicio);

        void SetEventBackgroundColor(ScheduleBoxEvent evento, Color color);

        void SetHandlerToAddButton(Action<DateTime> action);

        void SetHandlerToCopyAlternateWeeks(Action action);

        void SetHandlerToCopyWeeks(Action action);

        void SetHandlerToDragToWindow(Action<ScheduleBoxEvent> action);

        void SetHandlerToEditSchoolTimes(Action action);

        void SetHandlerToEventClick(Action<ScheduleBoxEvent> action);

        void SetHandlerToEventDoubleClick(Action<ScheduleBoxEvent> action);

        void SetHandlerToExtraClick(Action action);

        void SetHandlerToHorasExtraClick(Action action);

        void SetHandlerToMenuClick(Action<ScheduleBoxEvent> action);

        void SetHandlerToMenuClickDelete(Action<ScheduleBoxEvent> action);

        void SetHandlerToMenuClickDetails(Action<ScheduleBoxEvent> action);

        void SetHandlerToMenuClickEdit(Action<ScheduleBoxEvent> action);

        /// <summary>
        /// SchedulerAction is reached through the static import of SchedulerManagerBase.
        /// </summary>
        void SetHandlerToMenuClickCustom(Action<ScheduleBoxEvent, SchedulerAction> action);

        void SetHandlerWeekChanged(Action<DateTime> action);

        void SetIconsToContextMenuItems(AssemblyResourceHandle edit, AssemblyResourceHandle del, AssemblyResourceHandle detail, AssemblyResourceHandle from, AssemblyResourceHandle to);

        void SetMonday(DateTime value, bool yyyy = true);

        void SetReadOnly(bool allowEventDoubleClick = false);

        void SetSimpleMode();

        void SetTurma(string turma);

        /// <summary>
        /// Start and end of the working day as integers, used by GoToWorkStartHour among others.
        /// </summary>
        void SetWorkHours(int startWorkHour, int endWorkHour);

        void TrySetChoosenData(DateTime date);

    }
}
