/*
 * Checks the background-work helpers. FormBase and UserControlBase start a job on another thread
 * behind a ProgressPopup, then run a follow-up and hide the popup. ASyncTask runs a job and its
 * follow-up, and reports a failure through ShowMessage. A popup takes only the progress statuses
 * published on the bus for its own session, and only until it is closed. Context.Current,
 * Form.OpenForms and the bus singleton are static and shared, so each test sets the context before
 * it opens a popup.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;
using System.Threading;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Server;
using MilaLia.Core.Bus;
using MilaLia.Core.Web.Extensions.UI;
using Xunit;

namespace MilaLia.Core.Web.Tests
{
    /// <summary>
    /// Exposes the protected StartAsyncTask overloads to the tests. Each wrapper runs the job and
    /// then calls SetAsyncTaskAsFinished on the same worker thread.
    /// </summary>
    public class JobForm : FormBase
    {
        public void Start(Action job, Action followUp, string warning, CultureInfo culture)
        {
            StartAsyncTask(() => { job(); SetAsyncTaskAsFinished(); }, followUp, 300, warning, culture);
        }

        public void Start(Action<object> job, object arg, Action followUp)
        {
            StartAsyncTask(o => { job(o); SetAsyncTaskAsFinished(); }, arg, followUp);
        }
    }

    /// <summary>
    /// The same wrappers on a UserControlBase, so that RunBothOverloads can drive a form and a
    /// control alike.
    /// </summary>
    public class JobControl : UserControlBase
    {
        public void Start(Action job, Action followUp, string warning, CultureInfo culture)
        {
            StartAsyncTask(() => { job(); SetAsyncTaskAsFinished(); }, followUp, 300, warning, culture);
        }

        public void Start(Action<object> job, object arg, Action followUp)
        {
            StartAsyncTask(o => { job(o); SetAsyncTaskAsFinished(); }, arg, followUp);
        }
    }

    /// <summary>
    /// Keeps the message instead of showing it, so a test can read it.
    /// </summary>
    public class Tarefa : ASyncTask
    {
        /// <summary>
        /// Volatile because ShowMessage can write it from the worker thread while the test thread
        /// polls it in Wait.Until.
        /// </summary>
        public volatile string Message;

        public override void ShowMessage(string msg)
        {
            Message = msg;
        }
    }

    public class BackgroundWorkTests
    {
        /// <summary>
        /// The warning the popup shows when the caller passes no text of its own.
        /// </summary>
        const string DefaultText = "Esta operação pode ser demorada.\r\nAguarde por favor.";

        /// <summary>
        /// Each start opens a new popup, so the most recently opened one belongs to the call just
        /// made.
        /// </summary>
        static ProgressPopup LastPopup() { return Form.OpenForms.OfType<ProgressPopup>().Last(); }
        /// <summary>
        /// Reads the popup's warning box, found by the name "txtWarn".
        /// </summary>
        static string Text(ProgressPopup popup) { return popup.FindControl<TextBox>("txtWarn").Text; }

        /// <summary>
        /// Runs both StartAsyncTask overloads of a form or control, as the application calls them.
        /// </summary>
        static void RunBothOverloads(Action<Action, Action, string, CultureInfo> start, Action<Action<object>, object, Action> startWithArg)
        {
            // The popup is tied to the current context's session, so a context must exist before
            // any popup opens.
            Context.Current = new Context("sessao");
            var caller = Thread.CurrentThread;
            var previous = caller.CurrentUICulture;
            // A UI culture other than the default, so the test can see it arrive on the worker
            // when the overload takes no culture.
            caller.CurrentUICulture = new CultureInfo("pt-PT");
            try
            {
                Thread worker = null;
                CultureInfo culture = null;
                object arg = null;
                var followUps = 0;

                // The job records its argument, its thread and its UI culture. The follow-up only
                // counts its own runs.
                startWithArg(o => { arg = o; worker = Thread.CurrentThread; culture = CultureInfo.CurrentUICulture; }, 42, () => followUps++);
                var popup = LastPopup();
                Assert.Equal(DefaultText, Text(popup));
                // The follow-up runs asynchronously, so the test polls for it before checking that
                // the popup is hidden.
                Wait.Until(() => followUps == 1);
                Assert.False(popup.Visible);
                Assert.Equal(42, arg);
                Assert.NotSame(caller, worker);
                Assert.Equal("pt-PT", culture.Name);

                // Last, as Mono also gives the caller the culture set on the new thread.
                start(() => culture = CultureInfo.CurrentUICulture, () => followUps++, "A gerar as pautas...", new CultureInfo("en-GB"));
                // The second start opened a new popup, so it is looked up again.
                popup = LastPopup();
                Assert.Equal("A gerar as pautas...", Text(popup));
                Wait.Until(() => followUps == 2);
                Assert.False(popup.Visible);
                // The explicit en-GB wins over the caller's pt-PT.
                Assert.Equal("en-GB", culture.Name);
            }
            finally
            {
                // Restores the thread's culture so that later tests on this thread are unaffected.
                caller.CurrentUICulture = previous;
            }
        }

        [Fact]
        public void FormBase_StartAsyncTask_RunsTheJobBehindThePopup_ThenTheFollowUp()
        {
            var form = new JobForm();
            // Passing the method group twice lets the compiler pick each Start overload by the
            // delegate's type.
            RunBothOverloads(form.Start, form.Start);
        }

        [Fact]
        public void UserControlBase_StartAsyncTask_RunsTheJobBehindThePopup_ThenTheFollowUp()
        {
            var control = new JobControl();
            RunBothOverloads(control.Start, control.Start);
        }

        [Fact]
        public void ASyncTask_EveryRunOverload_RunsTheJobThenItsFollowUp()
        {
            // A concurrent queue, because six tasks write to it from their own threads.
            var log = new ConcurrentQueue<string>();

            new Tarefa().Run(() => log.Enqueue("t1"));
            new Tarefa().Run(o => log.Enqueue("t2:" + o), 2);
            new Tarefa().Run(() => log.Enqueue("t3"), () => log.Enqueue("a3"));
            new Tarefa().Run(o => log.Enqueue("t4:" + o), 4, () => log.Enqueue("a4"));
            new Tarefa().Run(o => log.Enqueue("t5:" + o), 5, o => log.Enqueue("a5:" + o), "p5");
            new Tarefa().Run(() => log.Enqueue("t6"), o => log.Enqueue("a6:" + o), "p6");
            // Ten entries: six jobs plus the four follow-ups of the overloads that take one.
            Wait.Until(() => log.Count == 10);

            var done = log.ToList();
            // The tasks can finish in any order, so the log is compared after an ordinal sort.
            // Every "a…" entry sorts before every "t…" entry.
            Assert.Equal(new[] { "a3", "a4", "a5:p5", "a6:p6", "t1", "t2:2", "t3", "t4:4", "t5:5", "t6" }, done.OrderBy(x => x, StringComparer.Ordinal));
            // Order is guaranteed only within one task: its job before its follow-up.
            Assert.True(done.IndexOf("t6") < done.IndexOf("a6:p6"));
        }

        [Fact]
        public void ASyncTask_AFailingJob_ShowsTheErrorWithoutFollowUp_AndALaterRunStillWorks()
        {
            var task = new Tarefa();
            var followUps = 0;

            task.Run(() => { throw new InvalidOperationException("Falhou a exportação"); }, () => followUps++);
            // The exception's message reaches ShowMessage. The first follow-up must not run.
            Wait.Until(() => task.Message != null);
            Assert.Contains("Falhou a exportação", task.Message);
            // Cleared so that the final assertion can show the second run reported nothing.
            task.Message = null;
            task.Run(() => { }, () => followUps++);
            // Reaching one proves that only the second run's follow-up ran.
            Wait.Until(() => followUps == 1);

            Assert.Null(task.Message);
        }

        [Fact]
        public void Popup_TakesTheStatusesOfItsOwnSessionOnly_UntilClosed()
        {
            // The popup is opened under session A, so it should ignore statuses for session B.
            Context.Current = new Context("sessao-A");
            var bus = WeakReferenceBus.Instance();
            ProgressPopup.ShowProgress(300);
            var popup = LastPopup();

            bus.Publish(new UpdateProgressStatus("sessao-B", "Outra sessão"));
            Assert.Equal(DefaultText, Text(popup));
            bus.Publish(new UpdateProgressStatus("sessao-A", "Página 3 de 10"));
            Assert.Equal("Página 3 de 10", Text(popup));
            // After CloseProgress, a status for the same session no longer changes the text, and
            // the popup has left OpenForms.
            ProgressPopup.CloseProgress();
            bus.Publish(new UpdateProgressStatus("sessao-A", "depois"));

            Assert.Equal("Página 3 de 10", Text(popup));
            Assert.DoesNotContain(popup, Form.OpenForms);
        }

        [Fact]
        public void Popup_AfterMaxDurationWithoutUpdates_OffersTheLinkThatClosesIt()
        {
            // The first argument is 0, so the stuck link becomes visible without a long wait.
            // Meanwhile the warning box is hidden.
            ProgressPopup.ShowProgress(0, "Aguarde");
            var popup = LastPopup();
            var link = popup.FindControl<LinkLabel>("lblStuck");

            Wait.Until(() => link.Visible);
            Assert.False(popup.FindControl<TextBox>("txtWarn").Visible);
            // Clicking the link is the way out offered to the user, and it hides the popup.
            link.PerformLinkClick();

            Assert.False(popup.Visible);
        }
    }
}
