using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ZenroZo.Tests
{
    /// <summary>Scanning and sending checks on the Canon scanner stand-in.</summary>
    public class CanonTests
    {
        /// <summary>
        /// Passed as the "Device" setting; "CR-120" is what the tests expect in lblmodel and in
        /// every stored check.
        /// </summary>
        const string Device = "Canon CR-120=Canon";

        /// <summary>Opens Scan as Login does, and waits until it has probed the scanner.</summary>
        static Scan OpenScan()
        {
            Scan scan = TestSupport.ShowScan();
            // lblsnno showing "290" marks the probe as done, and "290" is also the last field
            // AssertStored expects.
            TestSupport.Pump(() => scan.lblsnno.Text == "290");
            return scan;
        }

        static Control ClearTrack(Scan scan)
        {
            // Find searches nested controls too; Single fails the test if there is not exactly one
            // control named "pbcleartrack".
            return scan.Controls.Find("pbcleartrack", true).Single();
        }

        /// <summary>
        /// Stops the forms' timers, then lets a scan that is still under way end, so that the next
        /// test finds the scanner idle.
        /// </summary>
        static void Settle()
        {
            TestSupport.HideForms();
            TestSupport.PumpFor(1.5);
        }

        static void AssertStored(Server server, int number, string micrline)
        {
            // Numbers are 1-based, so check 1 is server.Checks[0] and its images are
            // "0001_front.tif" and "0001_back.tif".
            string[] check = server.Checks[number - 1];
            // As the pairs in the tests show, ':' in the hopper's MICR line is stored as 't' and
            // '<' as 'o', so ":021000021:123456789<1001" becomes "t021000021t123456789o1001".
            Assert.Equal(new[] { number.ToString(), "tester", "P-42", micrline, "CR-120", "290" }, check);
            foreach (string side in new[] { "front", "back" })
            {
                using (Image image = Image.FromFile(Path.Combine(server.Folder, number.ToString("0000") + "_" + side + ".tif")))
                {
                    // 1200x550 is the size Hopper.Blank renders, so each stored side keeps the
                    // rendered size.
                    Assert.Equal(new Size(1200, 550), image.Size);
                }
            }
        }

        [Fact]
        public void SplashProbesTheScannerAndOpensLoginOrWithoutItSetting()
        {
            using (Server server = new Server())
            using (MessageBoxes boxes = new MessageBoxes())
            {
                TestSupport.Setup("URL Data", server.Url, "LoginName", "tester", "Device", Device);
                // The hopper folder existing is what makes Hopper.Connected true; the second pass
                // creates none and expects the no-scanner path.
                Directory.CreateDirectory(TestSupport.Hopper);
                new frmSplash().Show();
                TestSupport.Pump(() => TestSupport.Open<Login>() != null, 60);
                Assert.Empty(boxes.Texts);
                Assert.Null(TestSupport.Open<Setting>());

                TestSupport.Setup("URL Data", server.Url, "LoginName", "tester", "Device", Device);
                new frmSplash().Show();
                TestSupport.Pump(() => TestSupport.Open<Setting>() != null, 60);
                // Without a scanner, Splash opens Setting instead of Login, marked "fromsplash",
                // shows a box and logs the error.
                Assert.Equal("fromsplash", TestSupport.Open<Setting>().lblfrmsplash.Text);
                Assert.True(boxes.Any("No Scanner found"));
                Assert.Contains("msg=No scanner was found.", File.ReadAllText(DCCAPI.mstrPath + "\\Errors.log"));
            }
        }

        [Fact]
        public void QueuedBatchReachesTheServerWithModelAndSerial()
        {
            using (Server server = new Server())
            using (MessageBoxes boxes = new MessageBoxes())
            {
                // "YES" shows the start button; the automatic-mode test sets "NO" and asserts it
                // stays hidden.
                TestSupport.Setup("URL Data", server.Url, "LoginName", "tester", "Device", Device, "Enable Start Button", "YES");
                TestSupport.AddDocument("a", ":021000021:123456789<1001", "PAY TO THE ORDER OF ZENROZO");
                TestSupport.AddDocument("b", ":011000015:987654321<1002");
                Scan scan = OpenScan();
                Assert.Equal("CR-120", scan.lblmodel.Text);
                TestSupport.Pump(() => scan.btnstartscan.Visible && scan.btnstartscan.Enabled);

                scan.btnstartscan.PerformClick();
                TestSupport.Pump(() => server.Checks.Length == 2 && scan.btnstartscan.Visible, 60);
                AssertStored(server, 1, "t021000021t123456789o1001");
                AssertStored(server, 2, "t011000015t987654321o1002");
                // Each fed document is moved to hopper/done/, so no *.txt left means both were
                // fed.
                Assert.Empty(Directory.GetFiles(TestSupport.Hopper, "*.txt"));
                Assert.Empty(boxes.Texts);
                Settle();
            }
        }

        [Fact]
        public void AutomaticModeScansWheneverDocumentsWaitAndSendsEachCheck()
        {
            using (Server server = new Server())
            using (MessageBoxes boxes = new MessageBoxes())
            {
                TestSupport.Setup("URL Data", server.Url, "LoginName", "tester", "Device", Device, "Enable Start Button", "NO");
                Directory.CreateDirectory(TestSupport.Hopper);
                Scan scan = OpenScan();
                Assert.False(scan.btnstartscan.Visible);
                // The timer's scans end with the empty hopper's error until documents arrive.
                TestSupport.PumpFor(2.5);
                Assert.Empty(server.Checks);

                TestSupport.AddDocument("a", ":021000021:123456789<1001");
                TestSupport.AddDocument("b", ":011000015:987654321<1002");
                TestSupport.Pump(() => server.Checks.Length == 2, 60);
                TestSupport.AddDocument("c", ":021000021:555555555<1003");
                // Waiting for at least three and then pumping 3 more seconds before asserting
                // exactly three catches a check sent twice.
                TestSupport.Pump(() => server.Checks.Length >= 3, 60);
                TestSupport.PumpFor(3);

                Assert.Equal(3, server.Checks.Length);
                AssertStored(server, 1, "t021000021t123456789o1001");
                AssertStored(server, 2, "t011000015t987654321o1002");
                AssertStored(server, 3, "t021000021t555555555o1003");
                Assert.Empty(boxes.Texts);
                Settle();
            }
        }

        [Fact]
        public void JamStopsTheScanAndClearTrackLetsTheNextScanGoOn()
        {
            using (Server server = new Server())
            using (MessageBoxes boxes = new MessageBoxes())
            {
                TestSupport.Setup("URL Data", server.Url, "LoginName", "tester", "Device", Device, "Enable Start Button", "YES");
                TestSupport.AddDocument("a", ":021000021:123456789<1001");
                // The second line "JAM" makes Hopper.Feed keep b in the track; ordinal name order
                // feeds a first, and c is never reached.
                TestSupport.AddDocument("b", ":011000015:987654321<1002", "JAM");
                TestSupport.AddDocument("c", ":021000021:555555555<1003");
                Scan scan = OpenScan();
                TestSupport.Pump(() => scan.btnstartscan.Visible && scan.btnstartscan.Enabled);

                scan.btnstartscan.PerformClick();
                // The jam stops the scan: b stays in the track, c in the hopper, nothing is sent.
                TestSupport.Pump(() => global::Hopper.Track != null);
                // The extra pumping lets the stopped scan finish, so the empty server and disabled
                // start button are its end state.
                TestSupport.PumpFor(1.5);
                Assert.Equal("b.txt", Path.GetFileName(global::Hopper.Track.File));
                Assert.True(File.Exists(Path.Combine(TestSupport.Hopper, "c.txt")));
                Assert.Empty(server.Checks);
                Assert.False(scan.btnstartscan.Enabled);

                Control clearTrack = ClearTrack(scan);
                TestSupport.Click(clearTrack);
                // Asserted right after the click, with no pumping in between.
                Assert.Null(global::Hopper.Track);
                Assert.True(clearTrack.Enabled);
                Assert.True(scan.btnstartscan.Enabled);

                scan.btnstartscan.PerformClick();
                TestSupport.Pump(() => server.Checks.Length == 2 && scan.btnstartscan.Visible, 60);
                // a's check is sent only after the second scan, numbered 1, with c as 2; b was
                // ejected to done/ without being sent.
                AssertStored(server, 1, "t021000021t123456789o1001");
                AssertStored(server, 2, "t021000021t555555555o1003");
                Assert.Empty(Directory.GetFiles(TestSupport.Hopper, "*.txt"));
                Assert.Empty(boxes.Texts);
                Settle();
            }
        }

        [Fact]
        public void SqlExceptionAnswerAndServerDownEachGiveLastCheckNotProcessed()
        {
            using (MessageBoxes boxes = new MessageBoxes())
            {
                Scan scan;
                using (Server server = new Server())
                {
                    TestSupport.Setup("URL Data", server.Url, "LoginName", "tester", "Device", Device, "Enable Start Button", "YES");
                    // An empty MICR line: the server answers with an SqlException and stores nothing.
                    TestSupport.AddDocument("a", "", "PAY TO THE ORDER OF ZENROZO");
                    scan = OpenScan();
                    TestSupport.Pump(() => scan.btnstartscan.Visible && scan.btnstartscan.Enabled);
                    scan.btnstartscan.PerformClick();
                    TestSupport.Pump(() => boxes.Any("Last check was not processed"), 60);
                    // Single also proves that only one box appeared for the failed check.
                    Assert.Contains("Please Check The Connection to Server Database", boxes.Texts.Single());
                    Assert.Empty(server.Checks);
                    // Waiting for the start button again before the server is disposed makes the
                    // second scan start from idle.
                    TestSupport.Pump(() => scan.btnstartscan.Visible && scan.btnstartscan.Enabled, 60);
                }

                // The server is down now.
                boxes.Texts.Clear();
                TestSupport.AddDocument("b", ":021000021:123456789<1001");
                scan.btnstartscan.PerformClick();
                TestSupport.Pump(() => boxes.Any("Last check was not processed"), 60);
                Assert.DoesNotContain(boxes.Texts, t => t.Contains("Server Database"));
                // A down server is told apart from an SqlException answer by the missing "Server
                // Database" text and the SYS02 code in Errors.log.
                Assert.Contains("Error Code:-SYS02-", File.ReadAllText(DCCAPI.mstrPath + "\\Errors.log"));
                Settle();
            }
        }
    }
}
