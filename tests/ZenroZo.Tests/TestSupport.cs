using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Galvodor.AppCode;
using Xunit;

namespace ZenroZo.Tests
{
    /// <summary>
    /// The program's files as the program finds them (beside the running executable), the
    /// stand-in hopper, the server stand-in, and a message pump for driving the forms.
    /// </summary>
    static class TestSupport
    {
        public static string Repo
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!Directory.Exists(Path.Combine(dir, "stubs")))
                {
                    dir = Path.GetDirectoryName(dir);
                }
                return dir;
            }
        }

        public static string Ini
        {
            get { return DCCAPI.mstrPath + "\\Settings.INI"; }
        }

        /// <summary>
        /// Starts from the shipped Settings.INI and DCC.ini, with the given values, no hopper and
        /// no open forms left from another test.
        /// </summary>
        public static void Setup(params string[] keyValues)
        {
            HideForms();
            DCCAPI.mstrPath = Path.GetDirectoryName(Application.ExecutablePath);
            File.Copy(Path.Combine(Repo, "src/ZenroZo/Settings.INI"), Ini, true);
            File.Copy(Path.Combine(Repo, "src/ZenroZo/DCC.ini"), DCCAPI.mstrPath + "\\DCC.ini", true);
            File.Delete(DCCAPI.mstrPath + "\\Errors.log");
            for (int i = 0; i < keyValues.Length; i += 2)
            {
                INIFile.WriteValue("ScannerDetail", keyValues[i], keyValues[i + 1], Ini);
            }
            if (Directory.Exists(Hopper))
            {
                Directory.Delete(Hopper, true);
            }
            global::Hopper.Track = null;
            // As at a fresh start of the program.
            DCCAPI.AutoScanFlag = false;
        }

        public static string Hopper
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "hopper"); }
        }

        /// <summary>Puts a document in the hopper: its MICR line, then "JAM" or other text.</summary>
        public static void AddDocument(string name, params string[] lines)
        {
            Directory.CreateDirectory(Hopper);
            File.WriteAllLines(Path.Combine(Hopper, name + ".txt"), lines);
        }

        /// <summary>Pumps the message loop until the condition holds, failing after the wait.</summary>
        public static void Pump(Func<bool> condition, int seconds = 30)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed.TotalSeconds < seconds, "timed out waiting");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>Pumps the message loop for the given number of seconds.</summary>
        public static void PumpFor(double seconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            Pump(() => watch.Elapsed.TotalSeconds > seconds);
        }

        public static T Open<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible);
        }

        /// <summary>
        /// Starts the program from the splash and logs in, as a user does; the login name is the
        /// one the Login form shows unless another is given.
        /// </summary>
        public static Scan LoginToScan(string loginName = null)
        {
            new frmSplash().Show();
            Pump(() => Open<Login>() != null);
            Login login = Open<Login>();
            login.txtpropid.Text = "P-42";
            login.txtloginname.Text = loginName ?? login.txtloginname.Text;
            login.txtpassword.Text = "secret";
            login.btnlogin.PerformClick();
            return Open<Scan>();
        }

        /// <summary>A Scan form logged in as Login opens it.</summary>
        public static Scan ShowScan(string loginName = "tester")
        {
            Scan scan = new Scan();
            scan.lblpropid.Text = "P-42";
            scan.lblloginname.Text = loginName;
            scan.lblpassword.Text = "secret";
            scan.Show();
            return scan;
        }

        /// <summary>Whether an image file has anything drawn on its white.</summary>
        public static bool HasInk(string file)
        {
            using (Bitmap bmp = new Bitmap(file))
            {
                for (int y = 0; y < bmp.Height; y += 2)
                {
                    for (int x = 0; x < bmp.Width; x += 2)
                    {
                        if (bmp.GetPixel(x, y).GetBrightness() < 0.5)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public static object Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        /// <summary>Raises a control's Click as a user's click does.</summary>
        public static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Stops every timer of the open forms and hides them, so that a form of an earlier test
        /// does nothing more.
        /// </summary>
        public static void HideForms()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                foreach (FieldInfo field in form.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
                {
                    System.Windows.Forms.Timer timer = field.GetValue(form) as System.Windows.Forms.Timer;
                    if (timer != null)
                    {
                        timer.Stop();
                    }
                }
                form.Hide();
            }
        }
    }

    /// <summary>Answers every message box the program shows, keeping its text.</summary>
    class MessageBoxes : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        public MessageBoxes()
        {
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form.GetType().FullName.Contains("MessageBox") && form.Visible)
                    {
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        Texts.Add(text != null ? (string)text.GetValue(form) : form.Text);
                        form.Close();
                    }
                }
            };
            timer.Start();
        }

        public bool Any(string part)
        {
            return Texts.Any(t => t.Contains(part));
        }

        public void Dispose()
        {
            timer.Stop();
        }
    }

    /// <summary>The server stand-in on a free port, storing into a new folder.</summary>
    class Server : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "dorbetra-" + Guid.NewGuid().ToString("N"));
        public readonly string Url;
        readonly Process process;

        public Server()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Url = "http://127.0.0.1:" + port + "/ScannedData";
            process = Process.Start(new ProcessStartInfo("python3",
                "\"" + Path.Combine(TestSupport.Repo, "stubs/dorbetra_server.py") + "\" " + port + " \"" + Folder + "\"")
            { UseShellExecute = false });
            TestSupport.Pump(() =>
            {
                try
                {
                    using (TcpClient client = new TcpClient("127.0.0.1", port)) { return true; }
                }
                catch (SocketException)
                {
                    return false;
                }
            }, 10);
        }

        /// <summary>The stored checks, a line each: number, userName, PropId, Micrline, DeviceType, SSN.</summary>
        public string[][] Checks
        {
            get
            {
                string file = Path.Combine(Folder, "checks.txt");
                return File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t')).ToArray() : new string[0][];
            }
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
        }
    }
}
