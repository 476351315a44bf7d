/*
 * Runs the Scan form with Device set to the Panini entry, either from the splash or opened
 * directly with ShowScan. Unlike the DCC device, scanning here goes on while the message loop is
 * pumped. Each test therefore waits with Pump, for up to 60 s, on the server's stored checks or on
 * the status strip text. The tests cover a clicked batch, automatic feeding polled by the
 * tmpaninifeed timer, a jam that halts feeding until Clear Track, and a server that is down.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ZenroZo.Tests
{
    /// <summary>Scanning and sending checks on a Panini scanner (Device "Vision X=Panini").</summary>
    public class PaniniTests
    {
        const string LineA = ":021000021:123456789<1001";
        const string LineB = ":021000021:987654321<1002";

        [Fact]
        public void SplashStartsTheScannerAndOpensLogin()
        {
            using (Server server = new Server())
            using (MessageBoxes boxes = new MessageBoxes())
            {
                TestSupport.Setup("URL Data", server.Url, "LoginName", "tester", "Device", "Vision X=Panini");
                Directory.CreateDirectory(TestSupport.Hopper);
                frmSplash splash = new frmSplash();
                splash.Show();
                TestSupport.Pump(() => TestSupport.Open<Login>() != null, 60);
                // The splash hides once Login is up, and no message box was raised on the way.
                Assert.False(splash.Visible);
                Assert.Null(TestSupport.Open<Setting>());
                Assert.Empty(boxes.Texts);
            }
        }

        [Fact]
        public void QueuedBatchIsScannedEndorsedAndSent()
        {
            using (Server server = new Server())
            {
                TestSupport.Setup("URL Data", server.Url, "LoginName", "tester", "Device", "Vision X=Panini",
                    "Enable Start Button", "YES");
                // The line after the MICR line is printed on the document, which gives its front
                // image ink to find below.
                TestSupport.AddDocument("a", LineA, "PAY TO THE ORDER OF ZENROZO");
                TestSupport.AddDocument("b", LineB);
                // ShowScan skips the splash and Login and fills the three labels that Login would.
                Scan scan = TestSupport.ShowScan();
                TestSupport.Pump(() => scan.btnstartscan.Visible && scan.btnstartscan.Enabled);
                // This status text, trailing space included, is what the form shows in manual mode
                // once the scanner is ready.
                Assert.Equal("Click Start Button to start scanning... ", Status(scan));
                // The serial label must have changed from label3, its text before the scanner
                // answered.
                Assert.NotEqual("label3", scan.lblsnno.Text);

                scan.btnstartscan.PerformClick();
                // Waits until both checks are stored and the start button is back.
                TestSupport.Pump(() => server.Checks.Length == 2 && scan.btnstartscan.Visible, 60);

                // The device type sent is the full Device value from Settings.INI, and the serial
                // number is the one on the form.
                Assert.Equal(new[] { "1", "tester", "P-42", "t021000021t123456789o1001", "Vision X=Panini", scan.lblsnno.Text },
                    server.Checks[0]);
                Assert.Equal("t021000021t987654321o1002", server.Checks[1][3]);
                Assert.True(TestSupport.HasInk(Path.Combine(server.Folder, "0001_front.tif")));
                // PrinterText, endorsed on the back of each check.
                Assert.True(TestSupport.HasInk(Path.Combine(server.Folder, "0001_back.tif")));
                Assert.True(TestSupport.HasInk(Path.Combine(server.Folder, "0002_back.tif")));
                // No document file is left at the hopper's top level after the batch.
                Assert.Empty(Directory.GetFiles(TestSupport.Hopper, "*.txt"));
            }
        }

        [Fact]
        public void AutomaticModeSendsEachDocumentThatArrives()
        {
            using (Server server = new Server())
            {
                TestSupport.Setup("URL Data", server.Url, "LoginName", "tester", "Device", "Vision X=Panini",
                    "Enable Start Button", "NO");
                TestSupport.AddDocument("a", LineA);
                Scan scan = TestSupport.ShowScan();
                // There is no click: with the start button disabled, the feeder is polled and a's
                // check is sent on its own.
                TestSupport.Pump(() => server.Checks.Length == 1, 60);
                Assert.Equal("t021000021t123456789o1001", server.Checks[0][3]);

                // Clear Track starts a new feeder poll, and the old one stops.
                Timer poll = (Timer)TestSupport.Field(scan, "tmpaninifeed");
                TestSupport.Click(scan.Controls["pbcleartrack"]);
                // Checks the timer instance read before the click, not the field's current value.
                Assert.False(poll.Enabled);

                // The feeder is polled: a document put in later is scanned and sent on its own.
                TestSupport.AddDocument("b", LineB);
                TestSupport.Pump(() => server.Checks.Length == 2, 60);
                // Numbering goes on at 2 across the polls.
                Assert.Equal(new[] { "2", "tester", "P-42", "t021000021t987654321o1002", "Vision X=Panini", scan.lblsnno.Text },
                    server.Checks[1]);
                // In automatic mode the start button stays hidden.
                Assert.False(scan.btnstartscan.Visible);
            }
        }

        [Fact]
        public void JamStopsFeedingUntilTheTrackIsCleared()
        {
            using (Server server = new Server())
            {
                TestSupport.Setup("URL Data", server.Url, "LoginName", "tester", "Device", "Vision X=Panini",
                    "Enable Start Button", "NO");
                TestSupport.AddDocument("a", LineA);
                // b jams, so a is sent and then the track is blocked.
                TestSupport.AddDocument("b", ":021000021:555555555<1003", "JAM");
                TestSupport.AddDocument("c", LineB);
                Scan scan = TestSupport.ShowScan();
                TestSupport.Pump(() => Status(scan) == "Please Clear Track", 60);
                Assert.Single(server.Checks);

                // Nothing more is fed while the track is blocked, though the feeder holds c.
                TestSupport.PumpFor(3);
                Assert.True(File.Exists(Path.Combine(TestSupport.Hopper, "b.txt")));
                Assert.True(File.Exists(Path.Combine(TestSupport.Hopper, "c.txt")));
                Assert.Equal("Please Clear Track", Status(scan));

                TestSupport.Click(scan.Controls["pbcleartrack"]);
                // After clearing, c is fed and sent as the second check.
                TestSupport.Pump(() => server.Checks.Length == 2, 60);
                Assert.Equal("t021000021t987654321o1002", server.Checks[1][3]);
                // The jammed b is moved to hopper/done and is not sent.
                Assert.True(File.Exists(Path.Combine(TestSupport.Hopper, "done", "b.txt")));
            }
        }

        [Fact]
        public void ServerDownStopsTheFeedAndDropsTheQueue()
        {
            string url;
            // Starting and disposing a server gives a free port with nothing listening on it.
            using (Server server = new Server())
            {
                url = server.Url;
            }
            using (MessageBoxes boxes = new MessageBoxes())
            {
                TestSupport.Setup("URL Data", url, "LoginName", "tester", "Device", "Vision X=Panini",
                    "Enable Start Button", "YES");
                TestSupport.AddDocument("a", LineA);
                TestSupport.AddDocument("b", LineB);
                Scan scan = TestSupport.ShowScan();
                TestSupport.Pump(() => scan.btnstartscan.Visible && scan.btnstartscan.Enabled);

                scan.btnstartscan.PerformClick();
                // Waits for the failure box and for the start button to return.
                TestSupport.Pump(() => boxes.Any("Last check was not processed") && scan.btnstartscan.Visible, 60);
                // The first failure drops the queue: the second check is not tried.
                Assert.Single(boxes.Texts, t => t.Contains("Last check was not processed"));
                Assert.True(scan.btnstartscan.Enabled);
                // Both documents left the hopper, though only one send was tried.
                Assert.Empty(Directory.GetFiles(TestSupport.Hopper, "*.txt"));
            }
        }

        /// <summary>
        /// Text of the first status strip item, where the form shows its state.
        /// </summary>
        static string Status(Scan scan)
        {
            return scan.statusStrip1.Items[0].Text;
        }
    }
}
