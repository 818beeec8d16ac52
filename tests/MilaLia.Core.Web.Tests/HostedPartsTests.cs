/*
 * Checks the hosted parts: which handler the router picks for a request type and browser, which
 * user agents the preload handler accepts, the Foto control's picture and double-click, and that
 * both theme classes derive from Theme.
 */
using Gizmox.WebGUI.Common.Interfaces;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Forms.Skins;
using Gizmox.WebGUI.Hosting;
using Gizmox.WebGUI.Server;
using MilaLia.Core.Web.Extensions.UI;
using MilaLia.Core.Web.XP;
using Xunit;

namespace MilaLia.Core.Web.Tests
{
    public class HostedPartsTests
    {
        /// <summary>
        /// An Internet Explorer 11 user agent, which carries both the Trident token and rv:11.0.
        /// </summary>
        const string InternetExplorer11 = "Mozilla/5.0 (Windows NT 10.0; Trident/7.0; rv:11.0) like Gecko";

        /// <summary>
        /// Builds a host context carrying the user agent and asks the router for the handler of a
        /// request of the given type; the host is handed back so the same context can be passed to
        /// AcceptsBrowser.
        /// </summary>
        static HostHttpHandler Handler(RequestType type, string userAgent, out HostContext host)
        {
            host = new HostContext(userAgent);
            return new WgxRouter().GetHandler(host, new Context("s", null, type));
        }

        [Fact]
        public void Router_GivesThePageLoadThePreload_WhichAcceptsInternetExplorer11()
        {
            HostContext host;
            var handler = Handler(RequestType.Preload, InternetExplorer11, out host);

            Assert.IsType<WgxPreload>(handler);
            Assert.True(handler.AcceptsBrowser(host));
            // A request type other than Preload gets a different handler for the same browser.
            Assert.IsNotType<WgxPreload>(Handler(RequestType.GetClientKey, InternetExplorer11, out host));
        }

        [Theory]
        [InlineData("Mozilla/5.0 (X11; Linux x86_64) Chrome/120.0", true)]
        [InlineData("Lynx/2.8.9", false)]
        [InlineData("Mozilla/5.0 (X11; Linux x86_64; rv:11.0) like Gecko", false)]
        [InlineData(null, false)]
        public void Preload_KeepsTheBaseAnswerForOtherBrowsers(string userAgent, bool accepted)
        {
            HostContext host;
            // The Gecko string has rv:11.0 but no Trident token and is still refused, so
            // acceptance of Internet Explorer 11 does not rest on rv:11.0 alone; a null user agent
            // is refused too.
            Assert.Equal(accepted, Handler(RequestType.Preload, userAgent, out host).AcceptsBrowser(host));
        }

        [Fact]
        public void Foto_ShowsItsImageOrHidesThePicture_AndRaisesDoubleClick()
        {
            var foto = new Foto();
            var picture = foto.FindControl<PictureBox>("PictFoto");
            var image = new AssemblyResourceHandle(typeof(Foto), "aluno.jpg");
            object clicked = null;
            foto.DuploClick += (sender, e) => clicked = sender;

            // With no image assigned yet, MostraFoto hides the picture box.
            foto.MostraFoto();
            Assert.False(picture.Visible);
            foto.FotoParaControlo = image;
            foto.MostraFoto();
            picture.PerformDoubleClick();

            Assert.True(picture.Visible);
            Assert.Same(image, picture.Image);
            // The double-click is raised with the inner PictureBox as sender, not the Foto
            // control.
            Assert.Same(picture, clicked);
        }

        [Fact]
        public void Themes_AreApplicationThemes()
        {
            Assert.IsAssignableFrom<Theme>(new TestTheme());
            Assert.IsAssignableFrom<Theme>(new WgxTheme());
        }
    }
}
