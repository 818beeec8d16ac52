using System;
using System.Collections.Generic;
using System.Linq;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Forms;
using MilaLia.Core.Extensions;

namespace MilaLia.Core.Web
{
    /// <summary>
    /// Classe que serve de Base para o Manager do Scheduler e que define as Ações que os 
    /// Updaters devem implementar para implementar o Visual 
    /// </summary>
    public class SchedulerManagerBase : UserControlBase
    {
        /// <summary>
        /// Faz a notificação que o Componente gráifco que apresenta as escalas, no inicio de semana, mudou.
        /// </summary>
        protected Action<DateTime> _actionToWeekChanged;
        /// <summary>
        /// Faz a notificação quando é premido uma escala (abre janela alteração) 
        /// </summary>
        protected Action<ScheduleBoxEvent> _actionToEventDoubleClick;
        /// <summary>
        /// Faz a notificação quando é premido uma escala
        /// </summary>
        protected Action<ScheduleBoxEvent> _actionToEventClick;
        /// <summary>
        /// Faz a notificação quando é premido o botão para Adicionar Escalas 
        /// </summary>
        protected Action<DateTime> _actionToAddButton;
        /// <summary>
        /// Faz a notificação quando é premido o menu Detalhes no menu de escalas
        /// </summary>
        protected Action<ScheduleBoxEvent> _actionToMenuClickDetails;
        /// <summary>
        /// Faz a notificação  quando é premido o menu Editar no menu da escalas
        /// </summary>
        protected Action<ScheduleBoxEvent> _actionToMenuClickEdit;
        /// <summary>
        /// Faz a notificação quando é premido o menu Eliminar no menu de escalas
        /// </summary>
        protected Action<ScheduleBoxEvent> _actionToMenuClickDelete;
        /// <summary>
        /// Faz a notificação para nos itens de menu que não são fixos
        /// </summary>
        protected Action<ScheduleBoxEvent> _actionToMenuClickOther;
        /// <summary>
        /// Faz a notificação para nos itens de menu que não são fixos
        ///  SIMPLES
        /// </summary>
        protected Action<ScheduleBoxEvent, SchedulerAction> _actionToMenuClick;
        /// <summary>
        /// Faz a notificação quando é premido o botão em  Copiar a Semana para todas as Semanas para o Resto do Ano
        /// </summary>
        protected Action _actionToCopyWeeks;
        /// <summary>
        /// Faz a notificação quando é premido o botão em Copiar a Semana apenas para Semanas Alternadas para o Resto do Ano
        /// </summary>
        protected Action _actionToCopyAlternateWeeks;
        /// <summary>
        /// Faz a notificação quando é premido o botão em Editar os tempos de Escola
        /// </summary>
        protected Action _actionToEditSchoolTimes;
        /// <summary>
        /// Faz a notificação quando é First pressed do menu Drag in Menu para Reagendar
        /// </summary>
        protected Action<ScheduleBoxEvent> _actionToMenuClickDragToWindow;
        /// <summary>
        /// Faz a notificação quando é First pressed o botão em Extra
        /// </summary>
        protected Action _actionToExtraClick;
        /// <summary>
        /// Faz a notificação quando é First pressed o botão de HorasExtra
        /// </summary>
        protected Action _actionToHorasExtraClick;

        /// <summary>
        /// Read-only mode. In this class it only matters to CanDeleteEvent, and only when
        /// OnCanDeleteEvent is not set.
        /// </summary>
        protected bool _ReadOnlyMode = false;
        /// <summary>
        /// This class never reads this flag. It is protected so derived managers can set and test
        /// it.
        /// </summary>
        protected bool _DragDrop = false;
        // Controla se quando se faz Drag-Drop de uma escala para um novo local no horário, a escala que estava nesse local anterior é
        // automáticamente passada para o local inicial da escala que está a ser movida.
        protected bool _AutoChangeEvent = false; 

        /// <summary>
        /// Faz a notificação quando é de Arrastar e Largar
        /// </summary>
        protected Action<ScheduleBoxEvent, ScheduleBoxEvent> _actionToDragDrop;


        /// <summary>
        /// Recheio dos itens de Menu do Menu de Escala
        /// </summary>
        protected Dictionary<string, ContextMenu> _customContextMenu = null;
        /// <summary>
        /// Data mínima que pode ser apresentada
        /// </summary>
        protected DateTime _dataMinima;
        /// <summary>
        /// Data máxima que pode ser apresentada
        /// </summary>
        protected DateTime _dataMaxima;
        /// <summary>
        /// Action que tem de ser definida para se poder afixar mensagens
        /// </summary>
        public Action<string> OnDisplayMessage { get; set; }
        /// <summary>
        /// Função que tem de ser definida de forma a saber de antemão se uma "Escala" pode ser Eliminada ou não
        /// </summary>
        public Func<ScheduleBoxEvent, bool> OnCanDeleteEvent { get; set; }

        /// <summary>
        /// Action que tem de ser definida para perguntar se uma ação pode ser confirmada (eliminar uma escala)
        /// </summary>
        public Action<string, string, string, Action, string, Action> OnDisplayAskMessageWithTwoAnswers { get; set; }
        /// <summary>
        /// Action para escolher, usando uma Calendária, qual a semana a ser apresentada em Scheduler
        /// 
        /// </summary>
        public Action<DateTime> OnChooseDateToNavigateTo { get; set; }
        /// <summary>
        /// Aqui a ação principal é poder definir para se o sistema pode perguntar ao utilizador se realmente o botão em Delete Week foi corretamente pressionado
        /// </summary>
        public Action OnDisplayAskMessageToWeekDelButton { get; set; }
        /// <summary>
        /// Aqui a ação principal é poder definir para se o sistema pode perguntar se realmente se 
        /// pode Copiar a semeana ou as semanas alternadas para o resto do ano
        /// </summary>
        public Action OnDisplayAskToCopySchedule { get; set; }

        /// <summary>
        /// Both bounds should be set before TrySetChoosenData is used. An unset bound stays at
        /// DateTime.MinValue and also appears that way in the out-of-range message.
        /// </summary>
        public void SetDataInicial(DateTime inicio)
        {
            _dataMinima = inicio;
        }
        public void SetDataFinal(DateTime fim)
        {
            _dataMaxima = fim;
        }
        /// <summary>
        /// Only the date parts are compared, so a time of day never moves a date out of range. For
        /// example, 23:59 on the final day compares as that day.
        /// </summary>
        public virtual bool DataForaDosLimites(DateTime data)
        { 
            return !data.Date.IsBetween(this._dataMinima.Date, this._dataMaxima.Date);
        }
        /// <summary>
        /// Monday of the current week, read from the server clock through DateTime.Now rather than
        /// from the client's clock.
        /// </summary>
        public virtual DateTime GetMonday()
        {
            return GetMonday(DateTime.Now);
        }
        /// <summary>
        /// Monday plus five days. It calls the parameterless GetMonday, so it follows any override
        /// of that method.
        /// </summary>
        public DateTime GetSaturday()
        {
            return GetMonday().AddDays(5);
        }
        /// <summary>
        /// Dates.GetWeekDates must return a week that contains a Monday. Otherwise First throws
        /// InvalidOperationException.
        /// </summary>
        public DateTime GetMonday(DateTime value)
        { 
            //Pegamos numa data da Semana e ram calculamos todas as outras datas da semana e retornamos a Segunda-Feria
            return Dates.GetWeekDates(value).First(x => x.DayOfWeek == DayOfWeek.Monday);
        }

        /// <summary>
        /// Out-of-range dates only produce a message, and that message is lost when
        /// OnDisplayMessage is unset. In-range dates go to the week-changed handler, which must
        /// have been set with SetHandlerWeekChanged first.
        /// </summary>
        public virtual void TrySetChoosenData(DateTime date)
        {
            // Both limits are shown as zero-padded day-month-year.
            if(DataForaDosLimites(date))
                DisplayMessage("A data selecionada tem que estar entre {0} e {1}.".FormatWith(_dataMinima.To_ddmmyyyy_ZeroPadded(), _dataMaxima.To_ddmmyyyy_ZeroPadded()));
            else
                _actionToWeekChanged(date); 
        }

        /// <summary>
        /// A supplied OnCanDeleteEvent fully replaces the read-only rule. Without it, deletion is
        /// allowed exactly when not in read-only mode.
        /// </summary>
        public virtual bool CanDeleteEvent(ScheduleBoxEvent evento)
        {
            
            return OnCanDeleteEvent != null
                ? OnCanDeleteEvent(evento)
                : !_ReadOnlyMode;
        }
            
        /// <summary>
        /// Each option is a label paired with the action to run. If
        /// OnDisplayAskMessageWithTwoAnswers is unset, the question is dropped and neither action
        /// runs.
        /// </summary>
        public virtual void DisplayAskMessageWithTwoAnswers(string msg, string subject, string optionOne, Action optionOneAction, string optionTwo, Action optionTwoAction)
        {
            if (OnDisplayAskMessageWithTwoAnswers != null)
                OnDisplayAskMessageWithTwoAnswers(msg, subject, optionOne, optionOneAction, optionTwo, optionTwoAction);
        }

        /// <summary>
        /// Like the other wrappers below, this does nothing when its callback is unset.
        /// </summary>
        public virtual void DisplayMessage(string msg)
        {
            if (OnDisplayMessage != null)
                OnDisplayMessage(msg);
        }



        public virtual void ChooseDateToNavigateTo(DateTime date)
        {
            if (OnChooseDateToNavigateTo != null)
                OnChooseDateToNavigateTo(date);
        }

        public virtual void DisplayAskMessageToWeekDelButton()
        {
            if (OnDisplayAskMessageToWeekDelButton != null)
                OnDisplayAskMessageToWeekDelButton();
        }

        /// <summary>
        /// An OnDisplayAskToCopySchedule callback replaces the built-in question entirely.
        /// </summary>
        public virtual void DisplayAskToCopySchedule()
        {
            if (OnDisplayAskToCopySchedule != null)
            {
                OnDisplayAskToCopySchedule();
            }
            else
            {
                // Verbatim string, so the line breaks and the blank line are part of the message.
                // The limit is the final date in the current culture's short date format.
                string msg = @"Deseja copiar o Horário atual até {0}?
Pode alternar as semanas a copiar.

Obs. Esta operação pode demorar conforme os dias em falta.".FormatWith(_dataMaxima.ToShortDateString());

                // The first option copies alternate weeks and the second ("Tudo") copies every
                // week. The copy handlers must be set beforehand, because whatever the fields hold
                // is passed on as the action.
                DisplayAskMessageWithTwoAnswers(msg, "Copiar horário", "Semanas alternadas", _actionToCopyAlternateWeeks, "Tudo", _actionToCopyWeeks);
            }
        }





        /// <summary>
        /// Faz a notificação quando o user faz duplo clique sobre uma escala
        /// </summary>
        /// <param name="action"></param>
        public void SetHandlerToEventDoubleClick(Action<ScheduleBoxEvent> action)
        { 
            this._actionToEventDoubleClick = action;
        }
        /// <summary>
        /// Faz a notificação quando o user clica sobre uma escala
        /// </summary>
        /// <param name="action"></param>
        public void SetHandlerToEventClick(Action<ScheduleBoxEvent> action)
        {
            this._actionToEventClick = action;
        }
        /// <summary>
        /// Faz a notificação quando o user pressiona sobre um item de Detalhes no Menu de Escala
        /// </summary>
        /// <param name="action"></param>
        public void SetHandlerToMenuClickDetails(Action<ScheduleBoxEvent> action)
        {
            this._actionToMenuClickDetails = action;
        }
        /// <summary>
        /// Faz a notificação quando o user pressiona sobre um item de Editar no Menu de Escala
        /// </summary>
        /// <param name="action"></param>
        public void SetHandlerToMenuClickEdit(Action<ScheduleBoxEvent> action)
        {
            this._actionToMenuClickEdit = action;
        }
        /// <summary>
        /// Faz a notificação quando o user pressiona sobre um item de Eliminar no Menu de Escala
        /// </summary>
        /// <param name="action"></param>
        public void SetHandlerToMenuClickDelete(Action<ScheduleBoxEvent> action)
        {
           this._actionToMenuClickDelete = action;
        }
        /// <summary>
        /// Faz a notificação quando o user pressiona sobre um item não fixo no Menu de Escala
        /// </summary>
        /// <param name="action"></param>
        public void SetHandlerToMenuClick(Action<ScheduleBoxEvent> action)
        {
            this._actionToMenuClickOther = action;
        }


        /// <summary>
        /// Faz a notificação de mudança de semana na data
        /// </summary>
        /// <param name="action"></param>
        public void SetHandlerWeekChanged(Action<DateTime> action)
        { 
            this._actionToWeekChanged = action;
        }

        /// <summary>
        /// Faz a notificação quando é premido o botão para Adicionar Escalas
        /// </summary>
        /// <param name="action"></param>
        public void SetHandlerToAddButton(Action<DateTime> action)
        {
            this._actionToAddButton = action;
        }
        /// <summary>
        /// Faz a notificação para copiar a semana para o resto do ano
        /// </summary>
        /// <param name="action"></param>
        public void SetHandlerToCopyWeeks(Action action)
        {
            this._actionToCopyWeeks = action;
        }
        /// <summary>
        /// Faz a notificação para copiar semanas alternadas para o resto do ano
        /// </summary>
        /// <param name="action"></param>
        public void SetHandlerToCopyAlternateWeeks(Action action)
        {
            this._actionToCopyAlternateWeeks = action;
        }
        /// <summary>
        /// Faz a notificação para editar os tempos de Escola
        /// </summary>
        /// <param name="action"></param>
        public void SetHandlerToEditSchoolTimes(Action action)
        {
            this._actionToEditSchoolTimes = action;
        }
        /// <summary>
        /// Faz a notificação quando o user pressiona sobre um item de Drag-To-Window no Menu de Escala
        /// </summary>
        /// <param name="action"></param>
        public void SetHandlerToDragToWindow(Action<ScheduleBoxEvent> action)
        {
            this._actionToMenuClickDragToWindow = action;
        }
        /// <summary>
        /// Faz a notificação quando o user pressiona o botão Extra
        /// </summary>
        /// <param name="action"></param>
        public virtual void SetHandlerToExtraClick(Action action)
        {
            this._actionToExtraClick = action;
        }

        /// <summary>
        /// Faz a notificação quando o user pressiona o botão de HorasExtra
        /// </summary>
        /// <param name="action"></param>
        public virtual void SetHandlerToHorasExtraClick(Action action)
        {
            this._actionToHorasExtraClick = action;
        }

        /// <summary>
        /// Faz a notificação para nos itens de menu que não são fixos, Notificação em SIMPLE 
        /// </summary>
        /// <param name="action"></param>
        public void SetHandlerToMenuClickCustom(Action<ScheduleBoxEvent, SchedulerAction> action)
        {
            this._actionToMenuClick = action;
        }

        /// <summary>
        /// Kinds of action passed, together with the event, to the handler set by
        /// SetHandlerToMenuClickCustom. Values are implicit, so inserting one in the middle
        /// renumbers every value after it.
        /// </summary>
        public enum SchedulerAction
        {
            Detalhes,
            Editar,
            Eliminar,
            Outro,

            Drag,
            Drop,
            DragToWindow,

            DateChanged,

            AddEvent,
            DeleteWeek,
            EventClick,
            EventDoubleClick,
            CopyWeek,
            EditTempos,
            Extra,

            CriaSumario,
            AulaExtraAceitar,
            AulaExtraRecusar,
            ReagendamentoAceitar,
            ReagendamentoRecusar,
            HorasExtra
        }
        /// <summary>
        /// Releases the unmanaged resources and disposes of the managed resources used by the <see cref="T:System.ComponentModel.Component"/>.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Drops the handler references so the manager no longer holds on to the code that
            // subscribed them.
            if (disposing)
            {
                _actionToEventDoubleClick = null;
                _actionToEventClick = null;
                _actionToWeekChanged = null;

                _actionToMenuClickDetails = null;
                _actionToMenuClickEdit = null;
                _actionToMenuClickDelete = null;
                _actionToMenuClickOther = null;
                _actionToMenuClick = null;

                _actionToAddButton = null;

                _actionToCopyWeeks = null;
                _actionToCopyAlternateWeeks = null;
                _actionToDragDrop = null;
                _actionToEditSchoolTimes = null;
                _actionToMenuClickDragToWindow = null;
                _actionToExtraClick = null;
                _actionToHorasExtraClick = null;
            }
            
            // Base disposal runs after the handlers are cleared, and it removes the control from
            // the bus.
            base.Dispose(disposing);
        }

    }
}
