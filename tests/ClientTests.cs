/*
 * Tests drive the point-of-sale client through its scanner and window entry points, and each
 * test's scanner reads from its own temporary file. The constructor points SCANNER_INPUT at that
 * file before any scan, and Dispose deletes it. xUnit builds a new instance for each test, so
 * lines written by one test never reach another. The window tests reach the private browser field
 * and its WndProc through reflection, so key messages are handled synchronously.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using LorviLia.Client.ControlEx.ComHandler;
using Xunit;

// The tests share one scanner: the file named by SCANNER_INPUT.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LorviLia.Client.Tests
{
    public class ClientTests : IDisposable
    {
        /// <summary>
        /// Path.GetTempFileName creates the file empty, so a test that writes nothing scans an
        /// empty input.
        /// </summary>
        private readonly string scannerInput = Path.GetTempFileName();

        public ClientTests()
        {
            Environment.SetEnvironmentVariable("SCANNER_INPUT", this.scannerInput);
        }

        public void Dispose()
        {
            File.Delete(this.scannerInput);
        }

        [Fact]
        public void StartScanReturnsTheBarcodeReadAndEmptyWhenNothingIsThere()
        {
            File.WriteAllText(this.scannerInput, "6901234567890\n");
            Assert.Equal("6901234567890", PosModule.startScan());
            // The first call consumed the only line, so the second finds the file empty and must
            // return an empty string rather than fail.
            Assert.Equal("", PosModule.startScan());
        }

        [Fact]
        public void IsOnlineIsFalseOnlyWhenTheHardwareFindsNoConnection()
        {
            Assert.True(PosModule.IsOnline("127.0.0.1"));
            Assert.False(PosModule.IsOnline("not an address"));
        }

        [Fact]
        public void StartShowsTheMaximizedWindowWithTheBrowserFillingIt()
        {
            using (WBClient client = new WBClient())
            {
                client.Show();
                // The window manager maximizes the window once it is mapped.
                DateTime deadline = DateTime.Now.AddSeconds(10);
                // DoEvents pumps the message queue so the maximize can arrive; after ten seconds
                // the loop gives up and the asserts below fail.
                while (client.WindowState != FormWindowState.Maximized && DateTime.Now < deadline)
                {
                    Application.DoEvents();
                }
                Assert.True(client.Visible);
                Assert.Equal(FormWindowState.Maximized, client.WindowState);
                // Equal bounds mean the browser covers the whole client area of the window.
                Assert.Equal(client.ClientRectangle, Browser(client).Bounds);
            }
        }

        [Fact]
        public void ScanKeyReadsOneBarcodeAndOtherKeysNone()
        {
            File.WriteAllText(this.scannerInput, "6901234567890\n6909876543210\n");
            using (WBClient client = new WBClient())
            {
                client.Show();
                Press(client, Keys.F1);
                // F1 leaves the file untouched, so it reads no barcode.
                Assert.Equal("6901234567890\n6909876543210\n", File.ReadAllText(this.scannerInput));
                Press(client, (Keys) 131);
                // Key code 131 consumes exactly the first line and leaves the rest for the next
                // press.
                Assert.Equal("6909876543210\n", File.ReadAllText(this.scannerInput));
                Press(client, (Keys) 131);
                // Nothing left in front of the scanner: the terminal is reminded and the page stays.
                Press(client, (Keys) 131);
            }
        }

        private static WebBrowser Browser(WBClient client)
        {
            // Depends on the private field named iwb holding the browser control.
            return (WebBrowser) typeof(WBClient).GetField("iwb", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(client);
        }

        // The terminal's keypad sends its keys to the focused control, here the browser.
        private static void Press(WBClient client, Keys key)
        {
            WebBrowser browser = Browser(client);
            // Reading browser.Handle creates the handle if needed; the key code travels as wParam
            // with no lParam.
            object[] message = { Message.Create(browser.Handle, 0x100, (IntPtr) (int) key, IntPtr.Zero) };
            // Calling WndProc directly handles the key at once instead of posting it to the queue,
            // so the file can be checked as soon as Press returns.
            typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(browser, message);
        }
    }
}
