/*
 * Drives the Scan form on the DCC device from end to end. Each test writes Settings.INI values and
 * hopper documents through TestSupport, logs in or opens the form, starts a batch, then checks
 * what the test server stored along with the form's labels, message boxes and Errors.log. A
 * document is a text file in the hopper folder whose first line is its MICR line, and the scanner
 * is found only when that folder exists. On this device a click on the start button scans and
 * sends the whole batch before PerformClick returns, so most asserts follow the click without
 * pumping.
 */
using System.Data;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ZenroZo.Tests
{
    /// <summary>Scanning and sending on the DCC scanner stand-in.</summary>
    public class DccTests
    {
        /// <summary>
        /// MICR lines in the scanner's symbol form. CleanMICRLine turns ':' into 't' and '&lt;'
        /// into 'o', so MICR_A reaches the server as t021000021t123456789o1001.
        /// </summary>
        const string MICR_A = ":021000021:123456789<1001";
        const string MICR_B = ":026009593:987654321<1002";

        /// <summary>
        /// Brings up a logged-in Scan form with its scanner ready. A null loginName keeps the name
        /// that the Login form read from Settings.INI.
        /// </summary>
        static Scan ReadyScan(string loginName = null)
        {
            // Without the hopper folder the scanner is not found, and the splash opens Setting
            // instead of Login.
            Directory.CreateDirectory(TestSupport.Hopper);
            Scan scan = TestSupport.LoginToScan(loginName);
            // Waits until the start button shows and lblmodel holds the model, so scanning starts
            // only after the device has answered.
            TestSupport.Pump(() => scan.btnstartscan.Visible && scan.lblmodel.Text.Contains("TS-230"));
            return scan;
        }

        [Fact]
        public void SplashOpensLoginWhenTheScannerAnswers()
        {
            using (Server server = new Server())
            {
                // A non-empty LoginName together with the hopper folder lets the splash go on to
                // Login.
                TestSupport.Setup("URL Data", server.Url, "LoginName", "tester");
                Directory.CreateDirectory(TestSupport.Hopper);
                new frmSplash().Show();
                TestSupport.Pump(() => TestSupport.Open<Login>() != null);
                Assert.Null(TestSupport.Open<Setting>());
            }
        }

        [Fact]
        public void QueuedBatchReachesTheServerEndorsed()
        {
            using (Server server = new Server())
            {
                TestSupport.Setup("URL Data", server.Url, "LoginName", "tester");
                TestSupport.AddDocument("a", MICR_A);
                TestSupport.AddDocument("b", MICR_B);
                Scan scan = ReadyScan();
                // lblsnno holds the serial number the device reports, the same value that is sent
                // as the sixth field.
                Assert.Equal("TS230-004417", scan.lblsnno.Text);
                scan.btnstartscan.PerformClick();

                // Each stored check is a tab-split line: number, user name, PropId, cleaned MICR
                // line, device type and serial number. P-42 is the PropId that LoginToScan types
                // in.
                Assert.Equal(2, server.Checks.Length);
                Assert.Equal(new[] { "1", "tester", "P-42", "t021000021t123456789o1001" }, server.Checks[0].Take(4));
                Assert.Equal("t026009593t987654321o1002", server.Checks[1][3]);
                Assert.Contains("TS-230", server.Checks[0][4]);
                Assert.Equal("TS230-004417", server.Checks[0][5]);
                // The back image carries the endorsement, so it must have dark pixels.
                Assert.True(TestSupport.HasInk(Path.Combine(server.Folder, "0001_back.tif")));
                // After the batch the button is usable again for the next one.
                Assert.True(scan.btnstartscan.Visible && scan.btnstartscan.Enabled);
            }
        }

        [Fact]
        public void AutomaticModeSendsEachCheckAndWaitsForMore()
        {
            using (Server server = new Server())
            {
                // With the start button disabled in Settings.INI, the program scans by itself in a
                // loop after login, so the test makes no click.
                TestSupport.Setup("URL Data", server.Url, "LoginName", "tester", "Enable Start Button", "NO");
                TestSupport.AddDocument("a", MICR_A);
                TestSupport.AddDocument("b", MICR_B);
                // Runs inside the program's polling loop: a document put in later is scanned, then a
                // jam ends the loop (also when the wait runs out).
                System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
                // step goes from 0 to 1 when c is fed and from 1 to 2 when the jam document z is
                // fed; the test waits for 2.
                int step = 0;
                Timer feeder = new Timer { Interval = 200 };
                feeder.Tick += delegate
                {
                    if (step == 0 && server.Checks.Length == 2)
                    {
                        step = 1;
                        TestSupport.AddDocument("c", ":011000015:555<1003");
                    }
                    else if ((step == 1 && server.Checks.Length == 3) || (step < 2 && watch.Elapsed.TotalSeconds > 60))
                    {
                        // The 60 s limit feeds the jam even if c is never sent, so the loop still
                        // ends and the asserts below report the failure instead of the wait
                        // hanging.
                        step = 2;
                        TestSupport.AddDocument("z", MICR_A, "JAM");
                    }
                };
                // Started before LoginToScan, since the automatic loop begins with the login and
                // the timer must already be ticking to feed it.
                feeder.Start();
                Scan scan = TestSupport.LoginToScan();
                // Waits up to 90 s, longer than the 60 s fallback, so the jam always has time to
                // be seen.
                TestSupport.Pump(() => step == 2 && scan.lblErr.Text == "Please Clear Track", 90);
                feeder.Stop();
                Assert.Equal(3, server.Checks.Length);
                Assert.Equal("t011000015t555o1003", server.Checks[2][3]);
            }
        }

        [Fact]
        public void UnreadableMicrTakesTheOcrPath()
        {
            using (Server server = new Server())
            using (MessageBoxes boxes = new MessageBoxes())
            {
                TestSupport.Setup("URL Data", server.Url, "LoginName", "tester");
                // An empty first line gives the document no MICR line.
                TestSupport.AddDocument("a", "", "no codeline");
                Scan scan = ReadyScan();
                scan.btnstartscan.PerformClick();
                Assert.True(boxes.Any("Please Place Document Proper"));
                // The first list entry shows that the OCR path was taken.
                Assert.StartsWith("OCR Data", (string)scan.lstMICR.Items[0]);
                Assert.Empty(server.Checks);
            }
        }

        [Fact]
        public void EmptyHopperGivesItsDccIniMessage()
        {
            using (Server server = new Server())
            {
                TestSupport.Setup("URL Data", server.Url, "LoginName", "tester");
                // Each DCC.ini line is message text, a comma and its number. errLoader files the
                // text under that number, and the form shows the text for the code it gets.
                File.WriteAllText(DCCAPI.mstrPath + "\\DCC.ini", "Scanner not found,1\r\nNo checks in the hopper,212\r\nPlease Clear Track,214");
                Directory.CreateDirectory(TestSupport.Hopper);
                Scan scan = ReadyScan();
                scan.btnstartscan.PerformClick();
                Assert.Equal("No checks in the hopper", scan.lblErr.Text);
                // Setup deleted Errors.log, so this entry comes from this run.
                Assert.Contains("No checks in the hopper", File.ReadAllText(DCCAPI.mstrPath + "\\Errors.log"));
            }
        }

        [Fact]
        public void JamAsksToClearTheTrackAndClearTrackEjects()
        {
            using (Server server = new Server())
            {
                TestSupport.Setup("URL Data", server.Url, "LoginName", "tester");
                TestSupport.AddDocument("a", MICR_A);
                TestSupport.AddDocument("b", MICR_B, "JAM");
                TestSupport.AddDocument("c", ":011000015:555<1003");
                Scan scan = ReadyScan();
                scan.btnstartscan.PerformClick();
                // A jam on b sends nothing from the batch, not even a, which was read before it,
                // and it disables the start button.
                Assert.Equal("Please Clear Track", scan.lblErr.Text);
                Assert.False(scan.btnstartscan.Enabled);
                Assert.Empty(server.Checks);

                // pbcleartrack has no public field, so it is looked up by control name and clicked
                // through OnClick. Clearing moves the jammed b into hopper/done.
                TestSupport.Click(scan.Controls["pbcleartrack"]);
                Assert.True(File.Exists(Path.Combine(TestSupport.Hopper, "done", "b.txt")));
                Assert.True(scan.btnstartscan.Enabled);
                // The next batch sends a and c in hopper order, and b is no longer there.
                scan.btnstartscan.PerformClick();
                Assert.Equal(new[] { "t021000021t123456789o1001", "t011000015t555o1003" }, server.Checks.Select(c => c[3]));
            }
        }

        [Fact]
        public void SqlExceptionAnswerLeavesTheRowUnsent()
        {
            using (Server server = new Server())
            using (MessageBoxes boxes = new MessageBoxes())
            {
                TestSupport.Setup("URL Data", server.Url, "LoginName", "tester");
                TestSupport.AddDocument("a", MICR_A);
                // An empty login name is passed for this send; the server's SQL exception answer
                // to it is the path under test.
                Scan scan = ReadyScan("");
                scan.btnstartscan.PerformClick();
                Assert.True(boxes.Any("Last check was not processed"));
                Assert.Empty(server.Checks);
                // dtTemp is the form's private queue table. Its row keeps the status Scanned
                // because the send failed, so the check stays unsent.
                DataTable queue = (DataTable)TestSupport.Field(scan, "dtTemp");
                Assert.Equal("Scanned", queue.Rows[0]["Status"]);
            }
        }

        [Fact]
        public void ServerDownTakesTheWebExceptionPath()
        {
            using (MessageBoxes boxes = new MessageBoxes())
            {
                Scan scan;
                // The server is disposed once the form is ready, so the send finds nothing
                // listening at the URL.
                using (Server server = new Server())
                {
                    TestSupport.Setup("URL Data", server.Url, "LoginName", "tester");
                    TestSupport.AddDocument("a", MICR_A);
                    scan = ReadyScan();
                }
                scan.btnstartscan.PerformClick();
                Assert.True(boxes.Any("Last check was not processed. (Error: "));
                // The log carries the error code of the web exception path.
                Assert.Contains("Error Code:-SYS02-", File.ReadAllText(DCCAPI.mstrPath + "\\Errors.log"));
            }
        }
    }
}
