/*
 * Covers how the program starts and moves between forms. The splash picks Setting or Login from
 * the login name, the scanner and the server's answer. Setting writes the ScannerDetail section
 * and starts the splash again, Login hands its three values to Scan, and Scan opens Setting and
 * About. A label on Setting records which route opened it, and that is how the tests tell the
 * routes apart.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Galvodor.AppCode;
using Xunit;

namespace ZenroZo.Tests
{
    /// <summary>The start, the Setting, Login and About forms.</summary>
    public class StartTests
    {
        [Fact]
        public void FirstStartWithEmptyLoginNameOpensSetting()
        {
            using (Server server = new Server())
            {
                // Only the URL is set, so LoginName keeps its shipped empty value.
                TestSupport.Setup("URL Data", server.Url);
                frmSplash splash = new frmSplash();
                splash.Show();
                TestSupport.Pump(() => TestSupport.Open<Setting>() != null);
                // frmsplash marks this route; a missing scanner gives fromsplash instead.
                Assert.Equal("frmsplash", TestSupport.Open<Setting>().lblfrmsplash.Text);
                Assert.Null(TestSupport.Open<Login>());
            }
        }

        [Fact]
        public void SaveWritesTheSettingsAndStartsAgain()
        {
            using (Server server = new Server())
            {
                TestSupport.Setup("URL Data", server.Url);
                Setting setting = new Setting();
                setting.Show();
                // These are the shipped defaults that Setting loads from Settings.INI.
                Assert.Equal("FOR DEPOSIT ONLY", setting.txtprintertext.Text);
                Assert.Equal("DCC TS-230=DCC", setting.cmbdevice.Text);
                setting.cmbdevice.SelectedItem = "Vision X=Panini";
                setting.cmbstartbutton.SelectedItem = "NO";
                setting.txtprintertext.Text = "PAY TO ZENROZO";
                setting.txtsessiontimeout.Text = "900000";
                // Save writes every field to ScannerDetail, including the URL it did not change.
                setting.btnsave.PerformClick();

                Assert.Equal("Vision X=Panini", INIFile.ReadValue("ScannerDetail", "Device", TestSupport.Ini));
                Assert.Equal("NO", INIFile.ReadValue("ScannerDetail", "Enable Start Button", TestSupport.Ini));
                Assert.Equal("PAY TO ZENROZO", INIFile.ReadValue("ScannerDetail", "PrinterText", TestSupport.Ini));
                Assert.Equal("900000", INIFile.ReadValue("ScannerDetail", "SessionTimeout", TestSupport.Ini));
                Assert.Equal(server.Url, INIFile.ReadValue("ScannerDetail", "URL Data", TestSupport.Ini));
                // Setting hides itself after saving.
                Assert.False(setting.Visible);
                // The new splash finds the login name still empty and opens the Setting form again.
                TestSupport.Pump(() => TestSupport.Open<Setting>() != null);
                // This is a new Setting instance, not the one saved from.
                Assert.NotSame(setting, TestSupport.Open<Setting>());
            }
        }

        [Fact]
        public void ServerThatDoesNotAnswerGivesItsMessageAndNoNextForm()
        {
            using (Server server = new Server())
            {
                // Disposing the server right away leaves its URL with nothing listening.
                TestSupport.Setup("URL Data", server.Url, "LoginName", "tester");
            }
            // The hopper is made so the scanner is found and only the server can fail.
            Directory.CreateDirectory(TestSupport.Hopper);
            using (MessageBoxes boxes = new MessageBoxes())
            {
                frmSplash splash = new frmSplash();
                splash.Show();
                // The splash disposes itself after its message.
                TestSupport.Pump(() => splash.IsDisposed);
                Assert.True(boxes.Any("Dorbetra connection could not be reached"));
                Assert.Null(TestSupport.Open<Setting>());
                Assert.Null(TestSupport.Open<Login>());
            }
        }

        [Fact]
        public void MissingScannerOpensSettingFromSplash()
        {
            using (Server server = new Server())
            using (MessageBoxes boxes = new MessageBoxes())
            {
                // No hopper folder is made here, so the scanner is missing.
                TestSupport.Setup("URL Data", server.Url, "LoginName", "tester");
                frmSplash splash = new frmSplash();
                splash.Show();
                TestSupport.Pump(() => TestSupport.Open<Setting>() != null);
                Assert.Equal("fromsplash", TestSupport.Open<Setting>().lblfrmsplash.Text);
                Assert.True(boxes.Any("Could not find scanner"));
                // errLoader read DCC.ini, and errHandler logged the scanner's code with its text.
                Assert.Contains("Scanner not found", File.ReadAllText(DCCAPI.mstrPath + "\\Errors.log"));
            }
        }

        [Fact]
        public void LoginOpensScanWithTheThreeValues()
        {
            TestSupport.Setup("LoginName", "tester");
            Login login = new Login();
            login.Show();
            // Login fills in the login name from Settings.INI.
            Assert.Equal("tester", login.txtloginname.Text);
            login.txtpropid.Text = "P-42";
            login.txtpassword.Text = "secret";
            // Each value goes to the Scan label of the same name, password included.
            login.btnlogin.PerformClick();

            Scan scan = TestSupport.Open<Scan>();
            Assert.False(login.Visible);
            Assert.Equal("P-42", scan.lblpropid.Text);
            Assert.Equal("tester", scan.lblloginname.Text);
            Assert.Equal("secret", scan.lblpassword.Text);
        }

        [Fact]
        public void SettingsLinkOpensSettingFromScan()
        {
            TestSupport.Setup();
            Scan scan = TestSupport.ShowScan();
            // Waits until the form has set its private Apiname field before opening Setting.
            TestSupport.Pump(() => TestSupport.Field(scan, "Apiname") != null);
            TestSupport.Click(scan.lblsettings);
            // formscan marks the route from Scan.
            Assert.Equal("formscan", TestSupport.Open<Setting>().lblfromscan.Text);
            Assert.False(scan.Visible);
        }

        [Fact]
        public void AboutOpensFromScan()
        {
            TestSupport.Setup();
            Scan scan = new Scan();
            scan.Show();
            About shown = null;
            Timer timer = new Timer { Interval = 100 };
            // Polls every 100 ms for a visible About form and keeps it in shown for the asserts
            // below. It then stops itself and closes the form, so the click on lblabout can finish
            // while About is open.
            timer.Tick += delegate
            {
                shown = Application.OpenForms.OfType<About>().FirstOrDefault(f => f.Visible);
                if (shown != null)
                {
                    timer.Stop();
                    shown.Close();
                }
            };
            timer.Start();
            TestSupport.Click(scan.lblabout);
            Assert.NotNull(shown);
            Assert.Equal("ZenroZo", shown.lblappname.Text);
            // Only the prefix is checked, since the version text follows it.
            Assert.StartsWith("Version: ", shown.lblversion.Text);
        }
    }
}
