/*
 * Tests the main window in three areas. The New log button is disabled once MaxLogs tests are
 * docked and enabled again when a tab closes. Layout strings stored in settings are parsed. The
 * update check is run against a local Python server that acts as the web proxy. For the update
 * tests, a queue-based synchronization context lets the download's posted result run on the test
 * thread, and a timer answers the new-version dialog so its link and notes can be captured. Each
 * test that changes settings restores them with Reload in a finally block.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using FLACalculator.Properties;
using Xunit;

namespace FLACalculator.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// A two-frame log shared by all tests; Ui.Dock hands each docked form a Copy, so the forms
        /// never share one record list.
        /// </summary>
        static readonly FLACalculations Log = Logs.Import("Frame,Time (ms)\n1,10\n2,20\n").Result;

        [Fact]
        public void NewLogIsDisabledAtMaxLogsAndClosingATabRemovesItsTest()
        {
            // With a limit of 2, docking the second test reaches the maximum and must disable New
            // log.
            Settings.Default.MaxLogs = 2;
            try
            {
                using (Form1 form1 = Ui.ShowForm1())
                {
                    var newLog = Ui.Get<ToolStripButton>(form1, "addLogToolStripButton");
                    frmTest first = Ui.Dock(form1, 1, "First", Log, Color.Red);
                    Assert.True(newLog.Enabled);
                    Ui.Dock(form1, 2, "Second", Log, Color.Blue);
                    Assert.False(newLog.Enabled);

                    // Closing the first tab should drop id 1 from the window's lookup and bring
                    // the count below MaxLogs again.
                    first.Close();
                    Assert.Null(form1.GetFrmTestByIdTest(1));
                    Assert.NotNull(form1.GetFrmTestByIdTest(2));
                    Assert.True(newLog.Enabled);
                }
            }
            finally
            {
                Settings.Default.Reload();
            }
        }

        [Fact]
        public void LayoutPositionIsReadBackAndEmptyOrMalformedIsNoLayout()
        {
            Point pos;
            Size size;
            try
            {
                // The format is x,y,width,height, so this string must give Point(100,50) and
                // Size(800,600).
                Settings.Default.Form1Pos = "100,50,800,600";
                Assert.True(Global.GetWndPosition("Form1Pos", out pos, out size));
                Assert.Equal(new Point(100, 50), pos);
                Assert.Equal(new Size(800, 600), size);
                Assert.True(Global.IsFormInLayout("Form1Pos"));

                // Three fields, five fields and a non-numeric field must each be rejected.
                foreach (string malformed in new[] { "100,50,800", "100,50,800,600,1", "100,fifty,800,600" })
                {
                    Settings.Default.Form1Pos = malformed;
                    Assert.False(Global.GetWndPosition("Form1Pos", out pos, out size));
                }
                Settings.Default.Form1Pos = "";
                Assert.False(Global.GetWndPosition("Form1Pos", out pos, out size));
                Assert.False(Global.IsFormInLayout("Form1Pos"));
            }
            finally
            {
                Settings.Default.Reload();
            }
        }

        /// <summary>
        /// Queues posted callbacks for the test thread to run; OperationCompleted closes the queue,
        /// which ends the pump loop in CheckForUpdate.
        /// </summary>
        class QueueContext : SynchronizationContext
        {
            readonly BlockingCollection<Action> posted;

            public QueueContext(BlockingCollection<Action> posted)
            {
                this.posted = posted;
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                posted.Add(() => d(state));
            }

            // The download posts its result and then ends its operation.
            public override void OperationCompleted()
            {
                posted.CompleteAdding();
            }
        }

        /// <summary>
        /// Probes the port by connecting; a refused connection means the server is not accepting
        /// yet.
        /// </summary>
        static bool Listening(int port)
        {
            try
            {
                using (new TcpClient("127.0.0.1", port))
                    return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        /// <summary>
        /// Resolved five directories up from the test output directory.
        /// </summary>
        static readonly string VendorSite = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/vendor-site"));

        /// <summary>A copy of the vendor-site stand-in that serves the given version file.</summary>
        static string SiteWithVersionFile(string text)
        {
            // Each copy gets a random temporary directory, so sites built by different calls do
            // not overwrite each other.
            string site = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(site, "Windows/FLACalculator2/download"));
            File.Copy(Path.Combine(VendorSite, "server.py"), Path.Combine(site, "server.py"));
            File.WriteAllText(Path.Combine(site, "Windows/FLACalculator2/download/versionFLAC.txt"), text);
            return site;
        }

        /// <summary>
        /// Starts the program with the site as its web proxy and hands the update check its
        /// answer. Gives the new-version dialog's link and notes, or null when none opened.
        /// </summary>
        static string[] CheckForUpdate(string site)
        {
            // Binding to port 0 lets the system choose a free port; the listener is stopped so the
            // Python server can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var server = Process.Start(new ProcessStartInfo("python3", "server.py " + port) { WorkingDirectory = site, UseShellExecute = false, RedirectStandardError = true });
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            // Routes the program's web requests through the local server; the previous proxy is
            // put back in finally.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
            string[] shown = null;
            try
            {
                // Answers one modal new-version dialog, recording its link Tag and notes, then
                // cancels it; shown stays null if no dialog opens.
                using (Ui.Answer<frmNewVersionAvailable>(1, dialog =>
                {
                    shown = new[] { (string)dialog.downloadLinkLabel.Tag, dialog.whatNewsTextBox.Text };
                    return DialogResult.Cancel;
                }))
                {
                    // Polls every 50 ms, for at most 10 seconds, until the server accepts
                    // connections.
                    for (var watch = Stopwatch.StartNew(); !Listening(port) && watch.Elapsed.TotalSeconds < 10; Thread.Sleep(50)) { }
                    // The program gets the answer back on its own thread, as its message loop would
                    // hand it on; Mono's forms context would hand it to the thread of the first form.
                    var posted = new BlockingCollection<Action>();
                    SynchronizationContext.SetSynchronizationContext(new QueueContext(posted));
                    using (Ui.ShowForm1())
                    {
                        Action answer;
                        // Runs posted callbacks on this thread, while DoEvents lets the timer fire
                        // and the dialog show; the loop stops when the download completes or after
                        // 20 seconds.
                        for (var watch = Stopwatch.StartNew(); !posted.IsCompleted && watch.Elapsed.TotalSeconds < 20; Application.DoEvents())
                            if (posted.TryTake(out answer, 20))
                                answer();
                        // Fails if the loop ended by timeout rather than by OperationCompleted.
                        Assert.True(posted.IsCompleted);
                    }
                }
                return shown;
            }
            finally
            {
                // Clears the queue context so later code on this thread does not post into a queue
                // nobody drains.
                SynchronizationContext.SetSynchronizationContext(null);
                WebRequest.DefaultWebProxy = proxy;
                server.Kill();
            }
        }

        [Fact]
        public void NewerVersionOnTheVendorSiteOpensTheDialogWithItsNotes()
        {
            string[] lines = File.ReadAllLines(Path.Combine(VendorSite, "Windows/FLACalculator2/download/versionFLAC.txt"));
            // The same file with Windows line endings reads the same.
            foreach (string site in new[] { VendorSite, SiteWithVersionFile(string.Join("\r\n", lines)) })
            {
                string[] shown = CheckForUpdate(site);
                Assert.Equal(lines[1], shown[0]);
                Assert.StartsWith(lines[2] + Environment.NewLine + lines[3], shown[1]);
            }
        }

        [Fact]
        public void AnAnswerThatIsNoVersionFileOpensNoDialog()
        {
            // An HTML page served as the version file must not open the dialog, so nothing is
            // recorded.
            Assert.Null(CheckForUpdate(SiteWithVersionFile("<html><body>Service unavailable</body></html>\n")));
        }
    }
}
