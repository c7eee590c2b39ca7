/*
 * Drives the browser-hosting control, its test window and its palette in real WinForms windows.
 * Each browser test shows a form, then pumps messages with Ui.PumpUntil until the WebView2 has
 * navigated. Once it has, the test checks the address, script results, the host-object callback or
 * the zoom. Browser assumes the WebView2 is the control's first child. Other tests cover the
 * palette's visibility, a non-public escape method reached by reflection, and the resource
 * manager.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Web.WebView2.WinForms;
using talveVel;
using talveVel.NETTestWindow.NETTestWindow;
using Xunit;

namespace Tests
{
    public class StdTests
    {
        /// <summary>
        /// Every control here starts at this address, and the expected sources are built by
        /// appending to it.
        /// </summary>
        private const string CatalogUri = "https://www.3dfindit.com/?webview=WEBVIEW2";

        private static WebView2 Browser(CLordaLiaControlCLR _control)
        {
            // The cast throws InvalidCastException if the first child is not a WebView2.
            return (WebView2)_control.Controls[0];
        }

        /// <summary>
        /// Hosts a control in a shown window and waits until the browser has navigated.
        /// </summary>
        private static Form Host(CLordaLiaControlCLR _control)
        {
            Form form = new Form();
            form.Controls.Add(_control);
            form.Show();
            // A non-null Source marks the first navigation; the form is returned undisposed, so
            // callers own it and dispose it with using.
            Assert.True(Ui.PumpUntil(() => Browser(_control).Source != null));
            return form;
        }

        [Fact]
        public void TestWindowStartsAndNavigatesToTheCatalogue()
        {
            using (MyForm form = new MyForm())
            {
                form.Show();
                // MyForm must hold the control as its first child, sized to fill the client area.
                CLordaLiaControlCLR control = (CLordaLiaControlCLR)form.Controls[0];
                Assert.True(Ui.PumpUntil(() => Browser(control).Source != null));

                Assert.Equal(CatalogUri, Browser(control).Source.ToString());
                Assert.NotNull(Browser(control).CoreWebView2);
                Assert.Equal(form.ClientSize, control.Size);
            }
        }

        [Fact]
        public void FilterToPortalBeforeAndAfterInitialisationNavigatesWithThePortal()
        {
            CLordaLiaControlCLR control = new CLordaLiaControlCLR(CatalogUri);
            // A portal set before the control is hosted is applied on the first navigation. A
            // later call replaces the earlier portal rather than appending a second one.
            control.FilterToPortal("early");
            using (Form form = Host(control))
            {
                Assert.Equal(CatalogUri + "&portal=early", Browser(control).Source.ToString());

                control.FilterToPortal("late");
                // This check runs without pumping, so Source must already show the new address
                // when FilterToPortal returns.
                Assert.Equal(CatalogUri + "&portal=late", Browser(control).Source.ToString());
            }
        }

        [Fact]
        public void ExecuteStringKeepsTheJsonEncodedResultOfTheLastScript()
        {
            CLordaLiaControlCLR control = new CLordaLiaControlCLR(CatalogUri);
            using (Form form = Host(control))
            {
                // Before any script has run the last result is the empty string, which is also the
                // value the pump loop below waits to change.
                Assert.Equal("", control.GetThreeDfinditAPILastExecuteStringResult());

                control.ThreeDfinditAPIExecuteString("'ab' + 'c'");
                Assert.True(Ui.PumpUntil(() => control.GetThreeDfinditAPILastExecuteStringResult() != ""));

                // Results are kept JSON-encoded, so the string abc comes back wrapped in double
                // quotes.
                Assert.Equal("\"abc\"", control.GetThreeDfinditAPILastExecuteStringResult());
            }
        }

        [Fact]
        public void PageCallingReadyReceivesTheCadPropertiesAndTheZoom()
        {
            CLordaLiaControlCLR control = new CLordaLiaControlCLR(CatalogUri);
            using (Form form = Host(control))
            {
                // The page's own API, which the test stands in for.
                control.ThreeDfinditAPIExecuteString("window.ThreeDfinditAPI = { props: {}, setProperty: function (k, v) { this.props[k] = v; } };");
                control.ThreeDfinditAPIExecuteString("chrome.webview.hostObjects.ThreeDfinditNativeAPI.ready()");
                // ready() queues its own script, so the page is read until that script has run.
                Assert.True(Ui.PumpUntil(() =>
                {
                    control.ThreeDfinditAPIExecuteString("window.ThreeDfinditAPI.props");
                    return control.GetThreeDfinditAPILastExecuteStringResult().Contains("cadversion");
                }));

                // The expected cadversion is the fourth directory from the end of the path holding
                // the control's assembly; for a/b/X/c/d/bin the parts number six and index 2 gives
                // X.
                string[] parts = Path.GetDirectoryName(typeof(CLordaLiaControlCLR).Assembly.Location)
                    .Split(new[] { Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries);
                // The comparison is on the exact JSON text, so the property order and every value
                // must match.
                string strExpected = "{\"cadsystem\":\"pelvera\",\"productname\":\"pelveRa\",\"sendToCadButtonShowText\":true,"
                    + "\"sendToCadButtonShowIcon\":true,\"showDownloadButton\":false,\"sendToCadButtonText\":\"\","
                    + "\"cadversion\":\"" + parts[parts.Length - 4] + "\"}";
                Assert.Equal(strExpected, control.GetThreeDfinditAPILastExecuteStringResult());
                // Calling ready() also sets the browser zoom to 0.8.
                Assert.Equal(0.8, Browser(control).ZoomFactor);
            }
        }

        [Fact]
        public void PaletteShowsAndHidesTheControlItHolds()
        {
            // A new palette starts hidden, and while shown the control it returns already has a
            // parent; the finally block disposes the palette even when an assert fails.
            CLordaLiaPaletteSetCLR palette = new CLordaLiaPaletteSetCLR();
            try
            {
                Assert.False(palette.IsVisible());
                palette.Show();
                Assert.True(palette.IsVisible());
                Assert.IsType<CLordaLiaControlCLR>(palette.Get3dFindItControl());
                Assert.NotNull(palette.Get3dFindItControl().Parent);
                palette.Hide();
                Assert.False(palette.IsVisible());
            }
            finally
            {
                palette.Dispose();
            }
        }

        [Fact]
        public void TextsPassedToThePageAreEscapedForSingleQuotes()
        {
            System.Reflection.MethodInfo escape = typeof(_PITThreeDfinditNativeAPI).GetMethod("EscapeJsString", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);

            // A single quote and a backslash each gain a leading backslash, and a newline becomes
            // backslash-n; null passes through as null.
            Assert.Equal("a\\'b\\\\c\\n", escape.Invoke(null, new object[] { "a'b\\c\n" }));
            Assert.Null(escape.Invoke(null, new object[] { null }));
        }

        [Fact]
        public void ResourceManagerLoadsTheShippedResource()
        {
            // GetString returns null for a key the resource does not hold, and the call finishing
            // without an exception is what shows the resource loaded.
            Assert.Null(CLordaLiaResourceMgr.GetString("any"));
        }
    }
}
