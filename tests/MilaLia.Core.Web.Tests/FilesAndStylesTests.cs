/*
 * Checks the file, style and report helpers on FormBase and UserControlBase. SendFile serves
 * bytes, a path, a stream or a Crystal report through a gateway link; the test follows that link
 * with Browser and checks its headers and body. Image handles serve their bytes only for their own
 * action, and nothing once disposed. Styler applies every BaseStyle subclass on Show: default
 * styles for each control, plus the private method named by a control's CustomTemplate. Other
 * tests cover Crystal formula quoting, export-format mapping, the FCKeditor insert script and
 * SessionId. Link's last reference, LabelStyle.Styled and Context.Current are static and shared
 * across tests.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Gizmox.WebGUI.Common.Gateways;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Server;
using MilaLia.Core.Extensions;
using MilaLia.Core.Shared;
using MilaLia.Core.Web.Extensions;
using MilaLia.Core.Web.Style;
using Xunit;

namespace MilaLia.Core.Web.Tests
{
    /// <summary>
    /// Records each label it styles, so a test can count how often one control was styled.
    /// </summary>
    public class LabelStyle : BaseStyle<Label>
    {
        public static readonly List<Control> Styled = new List<Control>();

        protected override void ApplyDefaultStyles(Label c)
        {
            // The list is static and shared by every styling call, so adds are locked.
            lock (Styled)
                Styled.Add(c);
            c.ForeColor = Color.Navy;
        }

        /// <summary>
        /// A template method: a label whose CustomTemplate is "Bold" gets it. ListStylers names it
        /// "MilaLia.Core.Web.Tests.LabelStyle.Bold".
        /// </summary>
        private void Bold(Label c)
        {
            c.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
        }
    }

    /// <summary>
    /// A second styler for Label. Both it and LabelStyle style the same control.
    /// </summary>
    public class LabelBackStyle : BaseStyle<Label>
    {
        protected override void ApplyDefaultStyles(Label c)
        {
            c.BackColor = Color.Ivory;
        }
    }

    /// <summary>
    /// Styles nothing. Its entry in ListStylers lets the test check that the stylers are listed in
    /// order.
    /// </summary>
    public class LinkLabelStyle : BaseStyle<LinkLabel>
    {
        protected override void ApplyDefaultStyles(LinkLabel c) { }
    }

    /// <summary>
    /// Its private Redondo is a template method that records each button it styles in Rounded.
    /// </summary>
    public class ButtonStyle : BaseStyle<Button>
    {
        public static readonly List<Control> Rounded = new List<Control>();

        protected override void ApplyDefaultStyles(Button c) { }

        private void Redondo(Button c)
        {
            Rounded.Add(c);
        }
    }

    /// <summary>
    /// Exposes the protected file, image and editor helpers of FormBase.
    /// </summary>
    public class DocsForm : FormBase
    {
        public void Send(byte[] bytes, string name, DownloadContentType type) { SendFile(bytes, name, type); }
        public void Send(string path, string name, DownloadContentType type) { SendFile(path, name, type); }
        public void Send(Stream stream, string name, DownloadContentType type) { SendFile(stream, name, type); }
        public ImageResourceHandle Image(byte[] bytes, string type) { return GetImageHandler(bytes, type); }
        public ImageResourceHandle Image(Stream stream, string type) { return GetImageHandler(stream, type); }
        public void Insert(string html) { FckInsertAtCursor(html); }
    }

    public class DocsControl : UserControlBase
    {
        public void Send(byte[] bytes, string name, DownloadContentType type) { SendFile(bytes, name, type); }
        public void Send(string path, string name, DownloadContentType type) { SendFile(path, name, type); }
        public void Send(Stream stream, string name, DownloadContentType type) { SendFile(stream, name, type); }
        /// <summary>
        /// The report overload is an extension method, so it must be called through this inside the
        /// class.
        /// </summary>
        public void Send(ReportDocument report, string name, DownloadContentType type) { this.SendFile(report, name, type); }
        public ImageResourceHandle Image(Stream stream, string type) { return GetImageHandler(stream, type); }
        public void Insert(string html) { FckInsertAtCursor(html); }
    }

    public class FilesAndStylesTests
    {
        /// <summary>
        /// A small payload, compared byte for byte after each download in this class.
        /// </summary>
        static readonly byte[] Bytes = { 37, 80, 68, 70, 0, 255 };

        /// <summary>
        /// Checks the link that the last SendFile opened: it must open in the same window, and
        /// following it must give the content type, a quoted attachment file name and the exact
        /// bytes.
        /// </summary>
        static void AssertDownload(string contentType, string name, byte[] bytes)
        {
            Assert.Equal("_self", Link.LastParameters.Target);
            var browser = Browser.Follow(Link.LastReference);
            Assert.Equal(contentType, browser.Headers["Content-Type"]);
            Assert.Equal("attachment; filename=\"" + name + "\"", browser.Headers["content-disposition"]);
            Assert.Equal(bytes, browser.Body.ToArray());
        }

        [Fact]
        public void SendFile_OpensTheFormsGateway_WhichServesTheFileAsAnAttachment()
        {
            var form = new DocsForm();

            form.Send(Bytes, "pauta.pdf", DownloadContentType.Pdf);

            // The gateway reference points at the form itself, so the form serves the download.
            Assert.Same(form, Link.LastReference.Component);
            AssertDownload("application/pdf", "pauta.pdf", Bytes);
        }

        [Fact]
        public void SendFile_FromAPathOrAStream_OnAFormOrAControl_AndAReport()
        {
            // A real temporary file, for the overloads that take a path.
            var path = Path.GetTempFileName();
            File.WriteAllBytes(path, Bytes);
            var form = new DocsForm();
            var control = new DocsControl();

            form.Send(path, "notas.xls", DownloadContentType.Excel);
            AssertDownload("application/vnd.ms-excel", "notas.xls", Bytes);
            form.Send(new MemoryStream(Bytes), "notas.rtf", DownloadContentType.Rtf);
            AssertDownload("application/rtf", "notas.rtf", Bytes);
            control.Send(path, "a.doc", DownloadContentType.Word);
            AssertDownload("application/msword", "a.doc", Bytes);
            control.Send(Bytes, "b.pdf", DownloadContentType.Pdf);
            AssertDownload("application/pdf", "b.pdf", Bytes);
            control.Send(new MemoryStream(Bytes), "c.pdf", DownloadContentType.Pdf);
            AssertDownload("application/pdf", "c.pdf", Bytes);

            var report = new ReportClass();
            report.SetFormula("Turma", "10.º A");
            control.Send(report, "pauta.doc", DownloadContentType.Word);
            // The expected body is the same report exported as Word, after its formula has been
            // set.
            AssertDownload("application/msword", "pauta.doc", report.ExportToStream(ExportFormatType.WordForWindows).ToByteArray());
            File.Delete(path);
        }

        [Fact]
        public void ImageHandle_ServesItsBytesForSendDataOnly_AndNothingOnceDisposed()
        {
            var handle = new DocsForm().Image(Bytes, "image/png");

            var browser = Browser.Follow(handle.Reference);
            Assert.Equal("image/png", browser.Headers["Content-Type"]);
            Assert.Equal(Bytes, browser.Body.ToArray());
            // A reference to the same component with another action name gets an empty body. Only
            // the handle's own action serves the bytes.
            Assert.Empty(Browser.Follow(new GatewayReference(handle.Reference.Component, "Outra")).Body.ToArray());
            handle.Reference.Component.Dispose();
            // Once the component is disposed, its reference serves nothing.
            Assert.Empty(Browser.Follow(handle.Reference).Body.ToArray());

            var fromStream = new DocsControl().Image(new MemoryStream(Bytes), "image/gif");
            Assert.Equal(Bytes, Browser.Follow(fromStream.Reference).Body.ToArray());
        }

        /// <summary>
        /// One label on the form with the "Bold" template, and one label without a template inside
        /// a nested user control. This shows that styling reaches nested controls.
        /// </summary>
        public class StyledForm : FormBase
        {
            public readonly Label Titulo = new Label { Name = "titulo", CustomTemplate = "Bold" };
            public readonly Label Nota = new Label();
            public readonly UserControlBase Painel = new DocsControl();

            public StyledForm()
            {
                Controls.Add(Titulo);
                Painel.Controls.Add(Nota);
                Controls.Add(Painel);
            }
        }

        [Fact]
        public void Load_StylesEachControlOnce_AndForceApplyStylesItAgain()
        {
            // Registers the stylers found in this test assembly.
            Styler.EnableWith(typeof(LabelStyle).Assembly);
            var form = new StyledForm();

            form.Show();

            Assert.Equal(Color.Navy, form.Titulo.ForeColor);
            Assert.True(form.Titulo.Font.Bold);
            // A second styler for the same type also styles the control, with its own methods.
            Assert.Equal(Color.Ivory, form.Titulo.BackColor);
            // Nota has no template, so no font is set. It was styled exactly once during Show.
            Assert.Null(form.Nota.Font);
            Assert.Equal(1, LabelStyle.Styled.Count(c => c == form.Nota));
            form.Titulo.ForeColor = Color.Red;
            // ForceApply runs the default styles again: the red ForeColor goes back to Navy, and
            // Nota's count rises to two.
            Styler.ForceApply(form);
            Assert.Equal(Color.Navy, form.Titulo.ForeColor);
            Assert.Equal(2, LabelStyle.Styled.Count(c => c == form.Nota));

            var list = Styler.ListStylers();
            Assert.Contains("MilaLia.Core.Web.Tests.LabelStyle.Bold", list);
            // ListStylers returns one string, so the order is checked by where each class name
            // first appears.
            Assert.True(list.IndexOf("Tests.LabelStyle.") < list.IndexOf("Tests.LinkLabelStyle."));
        }

        [Fact]
        public void CrystalFormulas_AreQuotedAndFormatted()
        {
            // Each single quote, double quote, CR and LF becomes a chr() call joined between
            // quoted pieces. For example, O'Brien gives 'O' + chr(39) + 'Brien'. A null string
            // gives two quotes.
            Assert.Equal("'O' + chr(39) + 'Brien' + chr(34) + '' + chr(13) + '' + chr(10) + ''", "O'Brien\"\r\n".ToCrystal());
            Assert.Equal("''", ((string)null).ToCrystal());
            var rpt = new ReportClass();
            ReportDocument doc = new ReportDocument();
            var previous = System.Threading.Thread.CurrentThread.CurrentCulture;
            // pt-PT uses a decimal comma. The expected "1.5" and "2.25" show that formula numbers
            // do not follow the thread's culture.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pt-PT");
            try
            {
                rpt.SetFormula("a", true);
                rpt.SetFormula("b", 7);
                rpt.SetFormula("c", 1.5m);
                rpt.SetFormula("d", "it's");
                doc.SetFormula("a", false);
                doc.SetFormula("b", -3);
                doc.SetFormula("c", 2.25m);
                doc.SetFormula<object>("d", null);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = previous;
            }

            // Booleans are written in lower case, numbers as they are, and strings through the
            // same quoting as ToCrystal.
            Assert.Equal(new[] { "true", "7", "1.5", "'it' + chr(39) + 's'" }, new[] { "a", "b", "c", "d" }.Select(f => rpt.DataDefinition.FormulaFields[f].Text));
            Assert.Equal(new[] { "false", "-3", "2.25", "''" }, new[] { "a", "b", "c", "d" }.Select(f => doc.DataDefinition.FormulaFields[f].Text));
            ((ReportDocument)null).SetFormula("d", "nada");
        }

        [Fact]
        public void ToCrystalFormat_MapsTheFourReportTypes_AndRefusesAnyOther()
        {
            // Only these four types map to a Crystal export format.
            Assert.Equal(new[] { ExportFormatType.Excel, ExportFormatType.PortableDocFormat, ExportFormatType.EditableRTF, ExportFormatType.WordForWindows },
                new[] { DownloadContentType.Excel, DownloadContentType.Pdf, DownloadContentType.Rtf, DownloadContentType.Word }.Select(t => t.ToCrystalFormat()).ToArray());
            // Any other type throws, and the message names its content type.
            var error = Assert.ThrowsAny<Exception>(() => DownloadContentType.Csv.ToCrystalFormat());
            Assert.Equal("Invalid format for Crystal Reports: text/csv", error.Message);
        }

        [Fact]
        public void FckInsertAtCursor_RunsTheInsertScriptWithTheContentEncoded()
        {
            Context.Current = new Context("s1");
            // The expected script calls InsertHtml on every FCKeditor instance. The content is
            // JavaScript-encoded inside single quotes.
            var script = "for(var i in FCKeditorAPI.Instances)FCKeditorAPI.GetInstance(i).InsertHtml('" + System.Web.HttpUtility.JavaScriptStringEncode("O'Brien\n") + "')";

            new DocsForm().Insert("O'Brien\n");
            new DocsControl().Insert("O'Brien\n");

            // A form and a control each add one script to the current context, in call order.
            Assert.Equal(new[] { script, script }, Context.Current.InvokedScripts);
        }

        [Fact]
        public void SessionId_ComesFromTheContextOnLoad()
        {
            Context.Current = new Context("sessao-7");
            var form = new StyledForm();
            form.Show();
            // SessionId is read from the current context when the form loads. The nested control
            // gets it too.
            Assert.Equal("sessao-7", form.SessionId);
            Assert.Equal("sessao-7", form.Painel.SessionId);

            Context.Current = null;
            var without = new StyledForm();
            without.Show();
            Context.Current = new Context(null);
            var noSession = new StyledForm();
            noSession.Show();
            // With no context, or with a context whose session is null, the form and its control
            // both get an empty string.
            Assert.Equal(new[] { "", "", "", "" }, new[] { without.SessionId, without.Painel.SessionId, noSession.SessionId, noSession.Painel.SessionId });
        }
    }
}
