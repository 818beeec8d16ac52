/*
 * Runs three checks in one pt-PT session and prints each result to the console. First it bounds,
 * navigates and fills the timetable of a shown HorarioForm. Then it runs a background job whose
 * progress message reaches the waiting popup over the bus. Last, it asks WgxRouter for a handler
 * for two user agents. The session context is set before the form is built and shown, and the
 * second part relies on the event handshake described there.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using Gizmox.WebGUI.Common.Interfaces;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Hosting;
using Gizmox.WebGUI.Server;
using MilaLia.Core.Bus;
using MilaLia.Core.Web;
using MilaLia.Core.Web.Extensions.UI;

namespace Demo
{
    /// <summary>
    /// A form of the application: the weekly timetable and a background task.
    /// </summary>
    class HorarioForm : FormBase
    {
        public readonly ScheduleManager Horario = new ScheduleManager();
        public readonly ASyncTask Tarefa = new ASyncTask();

        public HorarioForm()
        {
            Width = 851;
            Controls.Add(Horario);
            Controls.Add(Tarefa);
        }
    }

    /// <summary>
    /// Plays the application's part and the host's (through the Visual WebGUI stand-in).
    /// </summary>
    static class Program
    {
        static void Main()
        {
            // The host: a Portuguese session's context, and the form shown in it.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-PT");
            Context.Current = new Context("sessao-demo");
            var form = new HorarioForm();
            form.Show();

            // 1. The timetable.
            var horario = form.Horario;
            horario.SetDataInicial(new DateTime(2024, 9, 9));
            horario.SetDataFinal(new DateTime(2024, 9, 21));
            horario.SetHandlerWeekChanged(d => horario.SetMonday(d));
            horario.OnDisplayMessage = m => Console.WriteLine("Mensagem: " + m);
            // 11 September 2024 is a Wednesday; its Monday-to-Sunday week, as Dates.GetWeekDates
            // reckons it, starts on 9 September ((3 + 6) % 7 = 2 days back).
            horario.SetMonday(new DateTime(2024, 9, 11));
            horario.AddEvent("Matemática", new DateTime(2024, 9, 9, 8, 30, 0), new DateTime(2024, 9, 9, 10, 0, 0));
            horario.AddEvent("Português", new DateTime(2024, 9, 10, 10, 15, 0), new DateTime(2024, 9, 10, 11, 45, 0));

            Console.WriteLine(horario.FindControl<Label>("lblDatas").Text);
            Console.WriteLine("Dias: " + string.Join(" ", new[] { "lblSegunda", "lblTerca", "lblQuarta", "lblQuinta", "lblSexta", "lblSabado" }
                .Select(n => horario.FindControl<Label>(n).Text)));
            foreach (var e in horario.GetEvents())
                Console.WriteLine("Aula: {0} {1:dd-MM-yyyy HH:mm}-{2:HH:mm:ss}", e.Subject, e.Start, e.End);
            var seguinte = horario.FindControl<Button>("btnWeekAfter");
            seguinte.PerformClick();
            Console.WriteLine("» " + horario.FindControl<Label>("lblDatas").Text);
            // From the week of 9 September, the first click reaches 16 September and this second
            // one asks for 23 September, which lies after the final date of 21 September; any
            // message it raises goes to the console.
            seguinte.PerformClick();

            // 2. A background job that reports its progress to the waiting popup of its session.
            var popupShown = new ManualResetEventSlim();
            var published = new ManualResetEventSlim();
            var followUp = new ManualResetEventSlim();
            // The job waits until the popup has been found, then publishes under the form's
            // SessionId, since the bus delivers only to handlers whose Identity equals the Source.
            // Publish runs handlers on the publishing thread, so once published is set the popup's
            // React has returned and its text can be read.
            form.Tarefa.Run(() =>
            {
                popupShown.Wait();
                WeakReferenceBus.Instance().Publish(new UpdateProgressStatus(form.SessionId, "A calcular as faltas: 50%"));
                published.Set();
            }, followUp.Set);
            // Last takes the most recently listed ProgressPopup and throws if none is open.
            var popup = Form.OpenForms.OfType<ProgressPopup>().Last();
            popupShown.Set();
            published.Wait();
            Console.WriteLine("Popup: " + popup.FindControl<TextBox>("txtWarn").Text);
            // Wait returns false if the follow-up callback has not run within 20 seconds.
            Console.WriteLine("Seguimento correu: {0}; popup fechado: {1}", followUp.Wait(TimeSpan.FromSeconds(20)), !popup.Visible);

            // 3. The browser check, as the host asks the application's router.
            foreach (var userAgent in new[] { "Mozilla/5.0 (Windows NT 10.0; Trident/7.0; rv:11.0) like Gecko", "Lynx/2.8.9rel.1 libwww-FM/2.14" })
            {
                var host = new HostContext(userAgent);
                var handler = new WgxRouter().GetHandler(host, new Context("sessao-demo", null, RequestType.Preload));
                Console.WriteLine("{0}: {1}, aceita: {2}", userAgent, handler.GetType().Name, handler.AcceptsBrowser(host));
            }
        }
    }
}
