/*
 * Runs a check-scanning form that drives one of three scanner back ends, picked by the Apiname
 * string from AppDetails ("DCC", "Panini" or "Canon"). For each check it sends the front and back
 * TIFF images, the cleaned MICR line and the login fields to a server as an XML POST. Start-up is
 * deferred: Scan_Load reads Settings.INI and starts a 500 ms one-shot timer that calls
 * scantimeload, which sets up the back end and then either waits for the start button (Enable
 * Start Button = YES) or begins automatic feeding (NO). In YES mode, scanned items are queued as
 * dtTemp rows by insertrecord, and fromdbtoserver later sends each row through sendDataToServer,
 * which marks it with updatedbrec; in NO mode the DCC and Panini paths send each item as soon as
 * it is scanned. DCC scanning runs in the dccts230 loop on the UI thread, Panini events arrive as
 * window messages in DefWndProc, and Canon events arrive as ScanPage callbacks, while an
 * idle-based session timer shuts the device down and exits the process.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Net;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Xml;
using System.Threading;
using ScanCRNet;
using ScanCRNet.Base;
using ScanCRNet.Utility;
using Galvodor.AppCode;


namespace ZenroZo
{
    public class Scan : Form
    {
        #region TimeOut
        /// <summary>
        /// When true, Scan_Load makes the diagnostic controls visible: the error box, the MICR
        /// list, the model and serial labels and the back image box.
        /// </summary>
        bool booltest;
        /// <summary>
        /// Back-end name from AppDetails.getapilist. Every dispatch compares it case-insensitively
        /// with "DCC", "Panini" or "Canon". It stays null until scantimeload has run, so any
        /// handler that calls Apiname.Equals needs scantimeload to have run first.
        /// </summary>
        private string Apiname;
        /// <summary>
        /// Running item count for this form. dccts230 builds file names from mlngItems + 1 before
        /// it increments, so the numbers in the F and B image names start at 1.
        /// </summary>
        private int mlngItems; //Checks scanned
        public string startbutton; // check for start button is pressed
        /// <summary>
        /// These delegates are kept in fields so that they stay referenced after dccts230 returns,
        /// because they are handed to DCCAPI.funcSetUpCallBack as callbacks.
        /// </summary>
        private DCCAPI.MICRCallBackDelegate micrcallback;
        private DCCAPI.UserStartCallBackDelegate userstartcallback;

        #endregion

        #region Panini Variable
        /// <summary>
        /// Source of the window title, the device selection (scandevice) and the back-end name
        /// (getapilist) that scantimeload reads.
        /// </summary>
        private AppDetails appd = new AppDetails();
        bool isInitializingComponent;
        /// <summary>
        /// 0x8000 is the Windows WM_APP base, so this is WM_APP + 10 (32778). StartUp passes it to
        /// Panini.API.StartUp along with the window handle, and DefWndProc treats messages with
        /// this number as device events whose WParam carries the event code.
        /// </summary>
        public const Int32 WM_PANINI = 0x8000 + 10;
        /// <summary>
        /// Zero until StartUp stores the value returned by Panini.API.StartUp. StartUp skips the
        /// call once it is nonzero, and ShutDown only acts while it is above zero.
        /// </summary>
        uint deviceID;
        /// <summary>
        /// Created in InitParameters and passed to every SendPrinterData call that prints the
        /// endorsement text.
        /// </summary>
        Panini.LogFont lf;     // Font printing on endorse check.
        public const uint VXEngine = 0;
        public const uint IDEngine = 2;             // Identification One

        // This is passed in SetDeviceParameters.
        uint currentEngine = VXEngine;
        /// <summary>
        /// Front and back contrast strings, read in InitParameters and converted in the connection
        /// case of DefWndProc; an empty string there means 0.
        /// </summary>
        string sfront, sback;
        #endregion

        #region Scan State
        /// <summary>
        /// Set true in dccts230 only when the MICR quality status is 6 or more. It is cleared as
        /// soon as that item is queued or sent, so an item read through the OCR fallback is never
        /// recorded.
        /// </summary>
        private bool GoodScan;
        /// <summary>
        /// Set true after a successful send in YES mode and false after a failed one;
        /// fromdbtoserver reads it when its send loop ends.
        /// </summary>
        private bool dcciscompleted;
        private Image imgfront;
        private Image imgback;
        private Image imgfrontpanini;
        private Image imgbackpanini;
        private Image imgdccfront;
        private Image imgdccback;
        /// <summary>
        /// MICR text of the current item. sendDataToServer cleans it with CleanMICRLine and writes
        /// the cleaned value back here before putting it in the XML.
        /// </summary>
        public string micrline;
        public string devicetype;
        public string ssn;
        public string imgfrmt;
        public string simagefrontname;
        public string simagebackname;
        public string scannerdevicename;
        /// <summary>
        /// Value of "Enable Start Button" from Settings.INI. "YES" means the user starts each batch
        /// and items are queued in dtTemp; "NO" means automatic feeding. Every comparison is exact
        /// and case-sensitive, so any other value matches neither branch.
        /// </summary>
        public string schkstart;
        public string contrastfront;
        public string contrastback;
        public string printertext;
        private System.Windows.Forms.Timer tm;
        private System.Windows.Forms.Timer tmformload;
        private System.Windows.Forms.Timer tmpaninifeed;
        private System.Windows.Forms.Timer tmcanonfeed;
        private System.Windows.Forms.Timer tminitscanner;
        private System.Windows.Forms.Timer tmfrontimagecheck;
        private System.Windows.Forms.Timer tdisplayimage;
        private System.Windows.Forms.Timer timeout;
        /// <summary>
        /// Session timeout in milliseconds, because it becomes the Interval of the timeout timer
        /// created in Application_Idle.
        /// </summary>
        private int inttimeout;
        private int stopdccerrorcode;
        /// <summary>
        /// ID of the dtTemp row that fromdbtoserver is sending at the moment; sendDataToServer
        /// passes it to updatedbrec after a successful Panini, Canon or DCC YES-mode send.
        /// </summary>
        private int dbrecid;
        private string strconndb;
        private string stopdccerrormsg;
        private string paninibadscan;
        /// <summary>
        /// Container for dtTemp. dttods attaches the table and fromdbtoserver detaches it again.
        /// Code reads dstempdata.Tables[0], so dtTemp must be attached before any send loop or row
        /// count check.
        /// </summary>
        private DataSet dstempdata;
        private DataSet dsTempDB;
        private DataTable dtTemp;
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.PictureBox pblogo;
        public System.Windows.Forms.PictureBox pbfront;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.RichTextBox rtxtstatus;
        public System.Windows.Forms.Button btnstartscan;
        public System.Windows.Forms.Button btneject;
        public System.Windows.Forms.RadioButton opBatchscan;
        public System.Windows.Forms.RadioButton opAutoScan;
        public System.Windows.Forms.ListBox lstMICR;
        public System.Windows.Forms.Label label7;
        public System.Windows.Forms.TextBox Text3;
        public System.Windows.Forms.TextBox Text2;
        public System.Windows.Forms.TextBox Text1;
        public System.Windows.Forms.Label Label6;
        public System.Windows.Forms.Label Label5;
        public System.Windows.Forms.Label lblpropid;
        public System.Windows.Forms.Label lblloginname;
        public System.Windows.Forms.Label lblsnno;
        public System.Windows.Forms.Label lblmodel;
        public System.Windows.Forms.ToolTip toolTip1;
        public System.Windows.Forms.RichTextBox lblErr;
        public System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.Label lblresetscreen;
        public System.Windows.Forms.Label lblsettings;
        public System.Windows.Forms.Label lblpassword;
        public System.Windows.Forms.Button btnexit;
        public System.Windows.Forms.Label lblabout;
        public System.Windows.Forms.StatusStrip statusStrip1;
        public System.Windows.Forms.Label lblscannermsg;
        public System.Windows.Forms.Button btnstoppanini;
        private System.Windows.Forms.PictureBox pbback;
        public System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatus;
        public System.Windows.Forms.Button btnsend;
        public System.Windows.Forms.Label lbllogname;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.PictureBox pbexit;
        private System.Windows.Forms.PictureBox pbcleartrack;
        #endregion

        #region Canon
        /// <summary>
        /// Canon page scanner. DoScanAsync starts a scan, and its OnPageComp, OnePageComp and
        /// ScanComp events are routed to OnPage, OnItem and OnScanDone by scantimeload.
        /// </summary>
        ScanCRNet.Utility.ScanPage sp = new ScanCRNet.Utility.ScanPage();
        /// <summary>
        /// Static, so the delegate stays referenced after Probe passes it to Csd.ParSet(269, ...)
        /// as the pocket callback.
        /// </summary>
        static ScanCRNet.Base.LPFNSCANCALLBACK fnDecidePocket;
        Cryptor cryptor = new Cryptor();
        /// <summary>
        /// Tracks whether the Canon scanner has been probed and copies that flag onto the Enabled
        /// property of every registered control. The true, false and ! operators let an instance be
        /// tested directly, as in if (bProbed) and if (!bProbed).
        /// </summary>
        private class ProbeStatus
        {
            bool bProbed;
            List<Control> listRegistered = new List<Control>();

            public static bool operator true(ProbeStatus sts)
            {
                return sts.bProbed;
            }

            public static bool operator false(ProbeStatus sts)
            {
                return !sts.bProbed;
            }

            public static bool operator !(ProbeStatus sts)
            {
                return !sts.bProbed;
            }

            /// <summary>
            /// Stores the flag, enables or disables each registered control to match it, and
            /// returns the new flag. A control registered twice just gets the same assignment
            /// twice.
            /// </summary>
            public bool SetProbed(bool b)
            {
                this.bProbed = b;
                foreach (Control ctrl in listRegistered)
                {
                    ctrl.Enabled = b;
                }

                return this.bProbed;
            }

            public void RegistControl(Control ctrl)
            {
                listRegistered.Add(ctrl);
            }
        }

        /// <summary>
        /// Probe sets this when Csd.ProbeEx succeeds, and Terminate clears it. Through
        /// RegistControl it also drives btnstartscan and btnexit.
        /// </summary>
        ProbeStatus bProbed = new ProbeStatus();

        /// <summary>
        /// True while a Canon async scan is running. tmcanonfeed_Tick and canonbatch return at once
        /// while it is set; OnScanDone, the Canon branch of sendDataToServer and a failed start
        /// clear it.
        /// </summary>
        bool bScanning;

        #endregion
        /// <summary>
        /// Hides the start button and the login labels until scantimeload runs. The button gets a
        /// flat style whose border, press and hover colors all equal the form color RGB(212, 222,
        /// 191), so no frame or highlight shows.
        /// </summary>
        public Scan()
        {
            InitializeComponent();
            this.MaximizeBox = false;
            this.BackColor = Color.FromArgb(212, 222, 191);
            btnstartscan.Visible = false;
            btnstartscan.BackColor = Color.FromArgb(212, 222, 191);
            btnstartscan.TabStop = false;
            btnstartscan.FlatStyle = FlatStyle.Flat;
            btnstartscan.FlatAppearance.BorderSize = 0;
            btnstartscan.FlatAppearance.BorderColor = Color.FromArgb(212, 222, 191);
            btnstartscan.FlatAppearance.MouseDownBackColor = Color.FromArgb(212, 222, 191);
            btnstartscan.FlatAppearance.MouseOverBackColor = Color.FromArgb(212, 222, 191);

            this.Text = this.appd.getappname();
            toolStripStatus.BackColor = Color.LightGray;
            statusStrip1.BackColor = Color.LightGray;
            this.lblpropid.Visible = false;
            this.label2.Visible = false;
            this.lbllogname.Visible = false;
            this.lblloginname.Visible = false;
            pbfront.Visible = false;
        }

        #region Form Load
        
        /// <summary>
        /// Reads the session timeout and the endorsement text, hooks the application idle event,
        /// and starts a 500 ms one-shot timer whose tick runs scantimeload. Because the timer ticks
        /// only through the message loop, device setup begins after the form has finished loading.
        /// </summary>
        private void Scan_Load(object sender, EventArgs e)
        {
            if (booltest == true)
            {
                lblErr.Visible = true;
                lstMICR.Visible = true;
                lblmodel.Visible = true;
                lblsnno.Visible = true;
                pbback.Visible = true;
            }

            // Convert.ToInt32 throws if SessionTimeout is not an integer, and the value must be
            // positive, because it becomes a Timer interval the first time Application_Idle runs.
            inttimeout = Convert.ToInt32(INIFile.ReadValue("ScannerDetail", "SessionTimeout", DCCAPI.mstrPath + "\\Settings.INI"));
            printertext = INIFile.ReadValue("ScannerDetail", "PrinterText", DCCAPI.mstrPath + "\\Settings.INI");
            // Each idle event restarts the session countdown in Application_Idle.
            Application.Idle += new EventHandler(Application_Idle);
            tmformload = new System.Windows.Forms.Timer();
            tmformload.Interval = 500;
            tmformload.Tick += new EventHandler(tmformload_Tick);
            tmformload.Start();
            btnstartscan.Enabled = false;
        }
        
        #endregion

        #region Assign the value at the time of Idle Event
        /// <summary>
        /// Event handler for the application level idle event.
        /// </summary> 
        private void Application_Idle(object sender, EventArgs e)
        {
            // Assign the value from the INI file before the Idle Event is generated
            // first time
            if (timeout == null)
            {
                timeout = new System.Windows.Forms.Timer();
                timeout.Interval = inttimeout;
                timeout.Enabled = true;
                timeout.Tick += new EventHandler(Timeout_Expired);
            }
            // now stop and restart timer
            timeout.Stop();
            // Every idle event, which follows each burst of handled messages such as user input,
            // restarts the countdown, so Timeout_Expired runs only after inttimeout ms pass with
            // no idle event. Example: SessionTimeout = 600000 exits after ten quiet minutes.
            timeout.Start();
        }

        #endregion

        #region Event for Timeout
        /// <summary>
        /// Event handler to handle the tasks when the timer elapses.
        /// In this case, the timer stops and form is about to shutdown.
        /// </summary>
        private void Timeout_Expired(object sender, EventArgs e)
        {
            // The empty catch lets shutdown go on when tm cannot be stopped, for example while it
            // is still null.
            try
            {
                tm.Stop();
            }
            catch 
            {
            }

            // Panini releases the device and Canon ends its session; DCC needs no call here.
            // Environment.Exit then ends the process without raising FormClosed.
            if (Apiname.Equals("Panini", StringComparison.CurrentCultureIgnoreCase) )
            {
                ShutDown();
            }
            else if (Apiname.Equals("Canon", StringComparison.CurrentCultureIgnoreCase))
            {
                Terminate();
            }
            Environment.Exit(0);
        }
        #endregion

        #region Scanner Detail
        /// <summary>
        /// Sets up the selected back end from Settings.INI. It also runs again to restart automatic
        /// Panini mode after the track is cleared or a document is ejected. createtable replaces
        /// dstempdata and dtTemp on every call, so any rows still queued are dropped when it runs
        /// again.
        /// </summary>
        public void scantimeload()
        {
            // Must come first, because every INI read below builds its path from DCCAPI.mstrPath.
            DCCAPI.mstrPath = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);

            schkstart = INIFile.ReadValue("ScannerDetail", "Enable Start Button",
            DCCAPI.mstrPath + "\\Settings.INI");
            string doublefeed = INIFile.ReadValue("ScannerDetail", "Double Feed On",
            DCCAPI.mstrPath + "\\Settings.INI");
            scannerdevicename = INIFile.ReadValue("ScannerDetail", "Device",
            DCCAPI.mstrPath + "\\Settings.INI");

            // scandevice must get the device name before getapilist is asked for the back-end
            // name.
            appd.scandevice(scannerdevicename);
            Apiname = appd.getapilist();
            // The compare is exact, so only the upper-case value "YES" minimizes the window.
            if (INIFile.ReadValue("ScannerDetail", "Run Program Minimized",
               DCCAPI.mstrPath + "\\Settings.INI").Equals("YES"))
            {
                WindowState = FormWindowState.Minimized;
            }

            if (schkstart.Equals("YES"))
            {
                btnstartscan.Visible = true;
            }
            else if (schkstart.Equals("NO"))
            {
                btnstartscan.Visible = false;
            }

            lblpropid.Visible = true;
            label2.Visible = true;
            lbllogname.Visible = true;
            lblloginname.Visible = true;
            pbfront.Visible = true;


            // Gives each run an empty queue table that is not yet attached to dstempdata; dttods
            // attaches it later.
            createtable();

            // DCC: stores the value of parameter 167 in lScannerType and shows the serial number
            // only when the serial call returns zero or more.
            if (Apiname.Equals("DCC", StringComparison.CurrentCultureIgnoreCase))
            {
                StringBuilder SerialNumber = new StringBuilder(255);
                int lVal1 = 0;
                int lVal2 = 0;
                try
                {
                    DCCAPI.lScannerType = DCCAPI.BUICGetParam(167);
                    if (DCCAPI.BUICGetScannerSerialNumber(SerialNumber, ref lVal1, ref lVal2) >= 0)
                    {
                        lblsnno.Text = SerialNumber.ToString();
                    }
                    //setting the serial no and model no in the scan.csproj
                    StringBuilder sb = new StringBuilder(4096);
                    // The diagnostic text comes back in a 4096-character buffer and is searched
                    // below for a line that starts with "Model:".
                    DCCAPI.DCCDiagnosticInfo(sb, 4096);
                    string diagnosticinfo = sb.ToString();

                    // The line is rebuilt one character at a time and reset at each newline. Once
                    // the text built so far equals "Model:", the rest of that line becomes the
                    // model name.
                    string line = null;
                    for (int i = 0; i < diagnosticinfo.Length; i++)
                    {
                        string modelno = null;
                        if (diagnosticinfo[i].ToString() != "\n")
                        {
                            // Each character is trimmed before it is appended, so spaces disappear
                            // and "Model :" also builds up to "Model:".
                            line += diagnosticinfo[i].ToString().Trim();
                            if (line.Equals("Model:"))
                            {
                                // This inner loop reads diagnosticinfo[i + 1] and has no length
                                // check. It relies on a newline following the model text.
                                while (diagnosticinfo[i].ToString() != "\n")
                                {
                                    // The loop starts on the colon and copies the characters after
                                    // it. For "Model: TS\n" it copies " TS\n", so modelno keeps
                                    // the leading space and the trailing newline.
                                    modelno += diagnosticinfo[i + 1].ToString();
                                    line += diagnosticinfo[i + 1].ToString().Trim();
                                    i++;
                                }

                                lblmodel.Text = modelno;
                                // Only the first Model line counts. In NO mode scanning starts at
                                // once, and dccts230 then runs inside this call.
                                if (schkstart.Equals("NO"))
                                {
                                    btnstartscan_Click(null, null);
                                }
                                else if (schkstart.Equals("YES"))
                                {
                                    UpdateStatusBarText("Click Start Button to start scanning... ");
                                }
                                return;
                            }
                        }
                        else if (diagnosticinfo[i].ToString() == "\n")
                        {
                            line = null;
                        }
                    }

                }
                catch
                {
                }
                return;
            }
            #region Panini
            else if (Apiname.Equals("Panini", StringComparison.CurrentCultureIgnoreCase))
            {
                // The clear-track picture stays hidden while the device connects; in YES mode it
                // comes back in the connection case of DefWndProc, and in NO mode right after
                // StartUp.
                pbcleartrack.Visible = false;
                if (schkstart.Equals("YES"))
                {
                    btnstartscan.Visible = false;
                    btnstartscan.Enabled = false;
                    UpdateStatusBarText("Please Wait, Scanner Initilizing....");
                    // StartUp returns before the device is connected. The rest of the setup runs
                    // when DefWndProc receives event 0.
                    StartUp();
                    return;
                }
                else if (schkstart.Equals("NO"))
                {
                    btnstartscan.Visible = false;
                    UpdateStatusBarText("Please Wait, Scanner Initilizing....");
                    StartUp();
                    pbcleartrack.Visible = true;
                    // In automatic Panini mode the feeder is polled every 2 s, and scanning starts
                    // whenever it holds a document. A poll left from an earlier run of this method
                    // stops first.
                    if (tmpaninifeed != null) tmpaninifeed.Stop();
                    tmpaninifeed = new System.Windows.Forms.Timer();
                    tmpaninifeed.Interval = 2000;
                    tmpaninifeed.Tick += new EventHandler(tmpaninifeed_Tick);
                    tmpaninifeed.Start();
                    return;
                }
            }
            #endregion

            #region CANON
            else if (Apiname.Equals("Canon", StringComparison.CurrentCultureIgnoreCase))
            {

                // Registering the controls makes a successful Probe enable them and a failed Probe
                // disable them.
                bProbed.RegistControl(btnstartscan);
                bProbed.RegistControl(btnexit);

                bScanning = false;

                // Must be assigned before Probe, because Probe passes fnDecidePocket to the
                // scanner as parameter 269.
                fnDecidePocket = DecidePocket;

                // The event handlers are attached before Probe so that a scan started right after
                // probing reports through OnItem and OnScanDone.
                sp.OnPageComp += new OnPageEventHandler(OnPage);
                sp.OnePageComp += new OnePageCompletedEventHandler(OnItem);
                sp.ScanComp += new ScanCompletedEventHandler(OnScanDone);
                Probe();
                if (schkstart.Equals("YES"))
                {
                    btnstartscan.Visible = true;
                    UpdateStatusBarText("Click Start Button to start scanning... ");
                }
                else if (schkstart.Equals("NO"))
                {
                    btnstartscan.Visible = false;
                    // Automatic Canon mode tries to start a scan every second; the bScanning guard
                    // in the tick keeps a second scan from starting while one is running.
                    tmcanonfeed = new System.Windows.Forms.Timer();
                    tmcanonfeed.Interval = 1000;
                    tmcanonfeed.Tick += new EventHandler(tmcanonfeed_Tick);
                    tmcanonfeed.Start();
                }
            }
            #endregion

        }
        #endregion
        #region Events
        #region Timer for Load

        /// <summary>
        /// One-shot: it reruns scantimeload only for these two exact Device strings from
        /// Settings.INI, and any other device name does nothing.
        /// </summary>
        private void tminitscanner_Tick(object sender, EventArgs e)
        {
            tminitscanner.Stop();
            if (scannerdevicename.Equals("DCC TS-230=DCC"))
            {
                scantimeload();
            }
            else if (scannerdevicename.Equals("Vision X=Panini"))
            {
                scantimeload();
            }

        }

        #region CANON
        /// <summary>
        /// Runs every second in automatic Canon mode. Each tick that finds no scan running writes 1
        /// to parameter 172 and starts a new async scan.
        /// </summary>
        private void tmcanonfeed_Tick(object sender, EventArgs e)
        {
            if (bScanning) return;

            toolStripStatus.Text = "Please Insert Check";

            try
            {
                // If ParSet or DoScanAsync throws, the catch resets bScanning, so the next tick
                // tries again.
                CheckStatus(Csd.ParSet(172, 1));
                bScanning = true;

                // Each scan gets a fresh Guid as its user token.
                Guid guid = Guid.NewGuid();
                sp.DoScanAsync(guid);
            }
            catch (Exception)
            {
                bScanning = false;
            }
        }

        #endregion
        #region PANINI
        /// <summary>
        /// Runs every 2 s in automatic Panini mode. When IsFeederEmpty writes 0 into Empty, the
        /// feeder is taken as loaded and the start-button path runs, which calls StartFeeding.
        /// StartFeeding checks the feeder again itself.
        /// </summary>
        private void tmpaninifeed_Tick(object sender, EventArgs e)
        {
            int Empty = 0;


            UpdateStatusBarText("Please Insert Check");

            Panini.API.IsFeederEmpty(deviceID, ref Empty);
            if (Empty == 0)
            {
                btnstartscan_Click(sender, e);
            }

        }


        #endregion

        /// <summary>
        /// Stops itself first so that scantimeload runs only once, on the first tick after the form
        /// loads.
        /// </summary>
        private void tmformload_Tick(object sender, EventArgs e)
        {
            tmformload.Stop();
            lblscannermsg.Text = "";
            btnstartscan.Enabled = true;
            scantimeload();

        }

        #endregion
        #region DCC Scanner Info
        /// <summary>
        /// Returns the status code from BUICGetScannerInfo and copies the local values out through
        /// the ref parameters.
        /// </summary>
        public int ScannerInfo(ref byte bytAdapter, ref byte bytTarget, ref string strVendor, ref string strProduct, ref string strRelease)
        {
            string strVendor2 = string.Empty;
            string strProduct2 = string.Empty;
            string strRelease2 = string.Empty;
            byte bytAdapter2 = 0;
            byte bytTarget2 = 0;
            int lngChkVal = DCCAPI.BUICGetScannerInfo(ref bytAdapter2, ref bytTarget2, strVendor2, strProduct2, strRelease2, 0);
            bytAdapter = bytAdapter2;
            bytTarget = bytTarget2;
            strVendor = strVendor2;
            strProduct = strProduct2;
            strRelease = strRelease2;
            return lngChkVal;

        }
        #endregion


        #region Button Events
        #region Btn Send Click 
        private void btnsend_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region Send Data To Server
        /// <summary>
        /// Sends the check whose image paths are in simagefrontname and simagebackname and whose
        /// MICR text is in micrline, then moves the back end on to its next step. Callers set those
        /// fields first: fromdbtoserver copies them from a dtTemp row, dccts230 sets them while
        /// scanning, and DefWndProc or OnItem set them for Panini and Canon. Failures are shown,
        /// logged to Errors.log, and handled per back end and mode.
        /// </summary>
        public void sendDataToServer()
        {
                Utility.log("Sending check " + this.simagefrontname);

                UpdateStatusBarText("Please Wait, Sending Data To DorbeTra");


                // The server URL comes from the "URL Data" key of Settings.INI.
                string url = INIFile.ReadValue("ScannerDetail", "URL Data", DCCAPI.mstrPath + "\\Settings.INI");
                //Encode File to Base64

                var fifrom = new MemoryStream();
                // Each image is loaded and saved into memory as TIFF. Disposing it right after
                // releases the lock that Image.FromFile keeps on the file.
                imgfront = Image.FromFile(this.simagefrontname);
                imgfront.Save(fifrom, System.Drawing.Imaging.ImageFormat.Tiff);
                var inArrayFrom = fifrom.ToArray();
                imgfront.Dispose();
                var fiback = new MemoryStream();
                imgback = Image.FromFile(this.simagebackname);
                imgback.Save(fiback, System.Drawing.Imaging.ImageFormat.Tiff);
                var inArrayback = fiback.ToArray();
                imgback.Dispose();

                // The XML has a ScannedData root whose children come in this order: userName,
                // password encrypted by Cryptor, PropId, FrontImage and BackImage as base64,
                // Micrline, DeviceType taken from the model label, and SSN taken from the serial
                // label.
                XmlDocument xDoc = new XmlDocument();

                //Create the root element
                XmlNode rootNode = xDoc.CreateElement("ScannedData");
                xDoc.AppendChild(rootNode);

                XmlNode xusername = xDoc.CreateNode(XmlNodeType.Element, "userName", null);
                xusername.InnerText = lblloginname.Text;
                xDoc.DocumentElement.AppendChild(xusername);

                XmlNode xpassword = xDoc.CreateNode(XmlNodeType.Element, "password", null);
                xpassword.InnerText = cryptor.Encrypt(lblpassword.Text);
                xDoc.DocumentElement.AppendChild(xpassword);

                XmlNode xpropid = xDoc.CreateNode(XmlNodeType.Element, "PropId", null);
                xpropid.InnerText = lblpropid.Text;
                xDoc.DocumentElement.AppendChild(xpropid);

                XmlNode xfrontimage = xDoc.CreateNode(XmlNodeType.Element, "FrontImage", null);
                xfrontimage.InnerText = System.Convert.ToBase64String(inArrayFrom);
                xDoc.DocumentElement.AppendChild(xfrontimage);

                XmlNode xbackimage = xDoc.CreateNode(XmlNodeType.Element, "BackImage", null);
                xbackimage.InnerText = System.Convert.ToBase64String(inArrayback);
                xDoc.DocumentElement.AppendChild(xbackimage);

                XmlNode xMicrline = xDoc.CreateNode(XmlNodeType.Element, "Micrline", null);
                // The cleaned value also replaces micrline itself, not only the XML text.
                micrline = CleanMICRLine(micrline);
                xMicrline.InnerText = micrline;
                xDoc.DocumentElement.AppendChild(xMicrline);
                XmlNode xDeviceType = xDoc.CreateNode(XmlNodeType.Element, "DeviceType", null);
                xDeviceType.InnerText = lblmodel.Text;
                xDoc.DocumentElement.AppendChild(xDeviceType);

                XmlNode xSSN = xDoc.CreateNode(XmlNodeType.Element, "SSN", null);
                xSSN.InnerText = lblsnno.Text;
                xDoc.DocumentElement.AppendChild(xSSN);

                HttpWebResponse response = null;


                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);
                XmlTextReader reader = null;
                try
                {

                    // Encoding.ASCII replaces any character above 127 with '?'. Base64 text is
                    // pure ASCII, so only label or MICR text could change.
                    byte[] send = System.Text.Encoding.ASCII.GetBytes(xDoc.InnerXml);

                    webRequest.Method = "POST";
                    webRequest.ContentLength = send.Length;
                    webRequest.ContentType = "text/xml; encoding='utf-8'";
                    // 20000 ms, so the request stream and the response each get up to 20 seconds.
                    webRequest.Timeout = 20000;
                    var dataStream = webRequest.GetRequestStream();
                    dataStream.Write(send, 0, send.Length);

                    dataStream.Close();

                    // GetResponse throws WebException for failed connections and for error status
                    // codes, and that lands in the first catch below.
                    response = (HttpWebResponse)webRequest.GetResponse();

                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        // With DTD processing ignored and no resolver on either the reader or the
                        // document, the reply is parsed without loading any external DTD or
                        // entity.
                        reader = new XmlTextReader(response.GetResponseStream());
                        reader.DtdProcessing = DtdProcessing.Ignore;
                        reader.XmlResolver = null;
                        var xmlDoc = new XmlDocument();
                        xmlDoc.XmlResolver = null;
                        xmlDoc.Load(reader);

                        // An SqlException/Error node anywhere in the reply means the server
                        // rejected the check. A message box appears and the method returns before
                        // updatedbrec, so the row keeps status "Scanned" and the mode-specific
                        // next step is skipped; the finally block still runs.
                        if (xmlDoc.SelectSingleNode("//SqlException/Error") != null)
                        {
                            string error = xmlDoc.DocumentElement.SelectSingleNode("Error").FirstChild.Value;
                            MessageBox.Show("Last check was not processed. " +
                               "(Error: Please Check The Connection to Server Database) "
                          , "WelbeLio Check Capture System");
                            reader.Close();
                            response.Close();
                            return;
                        }
                        reader.Close();
                        UpdateStatusBarText("Transmistion completed, Next check is being sent.");
                        // Blocks the UI thread for one second after the status text;
                        // UpdateStatusBarText has already repainted it.
                        Thread.Sleep(1000);

                        // DCC YES mode: marks the row that fromdbtoserver is sending and records a
                        // completed send.
                        if (Apiname.Equals("DCC", StringComparison.CurrentCultureIgnoreCase) & schkstart == "YES")
                        {

                            updatedbrec(this.dbrecid);
                            dcciscompleted = true;


                        }

                        else if (Apiname.Equals("Panini", StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (schkstart.Equals("YES"))
                            {
                                updatedbrec(dbrecid);
                                dcciscompleted = true;

                            }
                            else if (schkstart.Equals("NO"))
                            {
                                StartFeeding();
                               
                            }
                        }
                        else if (Apiname.Equals("Canon",StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (schkstart == "YES")
                            {
                                bScanning = false;
                                updatedbrec(dbrecid);
                                dcciscompleted = true;

                            }else
                            {
                                bScanning = false;
                                updatedbrec(dbrecid);
                                canonbatch();
                            }
                        }
                    }
                    else
                    {
                        // A non-OK status that GetResponse returns without throwing is only
                        // logged: the row stays unmarked and no next step runs.
                        Utility.log("Last check was not processed. " +
                             "(Response code from server: " + response.StatusCode + ")");

                    }

                    response.Close();
                }
                catch (WebException ex)
                {
                    // The WebException and general Exception handlers react the same way per back
                    // end and mode; they differ only in the code tag written to Errors.log, SYS02
                    // here and SYSY03 below.
                    Utility.log("Last check was not processed. (Error: "
                  + ex.Message + ")");

                    if (Apiname.Equals("DCC", StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (schkstart == "YES")
                        {
                            UpdateStatusBarText(ex.Message);
                            MessageBox.Show("Last check was not processed. (Error: "
                         + ex.Message + ")"
                         , "WelbeLio Check Capture System");

                            // Clearing both empties dtTemp. Because Rows.Count drops to 0, this
                            // also ends the row loop in fromdbtoserver, so the rest of the batch
                            // is not sent.
                            dstempdata.Clear();
                            dtTemp.Clear();
                            dcciscompleted = false;
                        }
                        else if (schkstart == "NO")
                        {
                            // DCC NO mode: stores error code 220 and raises bStopScan, then resets
                            // the button text so that btnstartscan_Click starts a fresh dccts230
                            // call nested inside the running one. That nested call sets bStopScan
                            // back to false at its start.
                            stopdccerrorcode = 220;
                            DCCAPI.bStopScan = true;
                            stopdccerrormsg = ex.Message;
                            MessageBox.Show("Last check was not processed. (Error: "
                              + ex.Message + ") "
                        , "WelbeLio Check Capture System");

                            UpdateStatusBarText("Please Insert Check");
                            btnstartscan.Text = "Start Scanning";
                            btnstartscan_Click(null, null);

                        }
                    }
                    else if (Apiname.Equals("Panini", StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (schkstart == "YES")
                        {
                            UpdateStatusBarText(ex.Message);
                            MessageBox.Show("Last check was not processed. (Error: "
                         + ex.Message + ")"
                         , "WelbeLio Check Capture System");

                            dstempdata.Clear();
                            dtTemp.Clear();
                            dcciscompleted = false;
                            // Panini YES mode also drops the queue. StopFeeding halts the feeder
                            // and in YES mode shows the start button again.
                            StopFeeding();
                            paninibadscan = "PaniniBadScan";
                          
                        }
                        else if (schkstart == "NO")
                        {
                            UpdateStatusBarText(ex.Message);
                            MessageBox.Show("Last check was not processed. (Error: "
                              + ex.Message + ")"
                        , "WelbeLio Check Capture System");
                            StopFeeding();
                            paninibadscan = "PaniniBadScan";
                        }
                    }
                        else if (Apiname.Equals("Canon",StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (schkstart == "YES")
                        {
                            UpdateStatusBarText(ex.Message);
                            MessageBox.Show("Last check was not processed. (Error: "
                         + ex.Message + ")"
                         , "WelbeLio Check Capture System");

                            dstempdata.Clear();
                            dtTemp.Clear();
                            dcciscompleted = false;
                            // Canon YES mode stops the current scan through Csd.StopScan after
                            // dropping the queue.
                            ScanCRNet.Csd.StopScan();
                        }
                        else if (schkstart == "NO")
                        {
                            UpdateStatusBarText(ex.Message);
                            MessageBox.Show("Last check was not processed. (Error: "
                              + ex.Message + ")"
                        , "WelbeLio Check Capture System");
                            // Canon NO mode tries to start the next batch; canonbatch returns at
                            // once while bScanning is still set.
                            canonbatch();
                           
                        }
                    }

                    // Appends to Errors.log in the executable folder. The append flag creates the
                    // file if it is missing.
                    StreamWriter wsr = new StreamWriter(DCCAPI.mstrPath + "\\Errors.log", true);
                    wsr.WriteLine("( " + DateTime.Now + " ) Form->Scan -> Error Code:-SYS02- " + ex.ToString());
                    wsr.WriteLine("-------------------------------------------------------------------------");

                    wsr.Close();



                }
                catch (Exception ex)
                {
                    Utility.log("Last check was not processed. (Error: "
                  + ex.Message + ")");

                    if (Apiname.Equals("DCC", StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (schkstart == "YES")
                        {
                            UpdateStatusBarText(ex.Message);
                            MessageBox.Show("Last check was not processed. (Error: "
                         + ex.Message + ")"
                         , "WelbeLio Check Capture System");

                            dstempdata.Clear();
                            dtTemp.Clear();
                            dcciscompleted = false;
                        }
                        else if (schkstart == "NO")
                        {
                            stopdccerrorcode = 220;
                            DCCAPI.bStopScan = true;
                            stopdccerrormsg = ex.Message;
                            MessageBox.Show("Last check was not processed. (Error: "
                              + ex.Message + ") "
                        , "WelbeLio Check Capture System");

                            UpdateStatusBarText("Please Insert Check");
                            btnstartscan.Text = "Start Scanning";
                            btnstartscan_Click(null, null);

                        }
                    }
                    else if (Apiname.Equals("Panini", StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (schkstart == "YES")
                        {
                            UpdateStatusBarText(ex.Message);
                            MessageBox.Show("Last check was not processed. (Error: "
                         + ex.Message + ")"
                         , "WelbeLio Check Capture System");

                            dstempdata.Clear();
                            dtTemp.Clear();
                            dcciscompleted = false;
                            StopFeeding();
                            paninibadscan = "PaniniBadScan";
                        }
                        else if (schkstart == "NO")
                        {
                            UpdateStatusBarText(ex.Message);
                            MessageBox.Show("Last check was not processed. (Error: "
                              + ex.Message + ")"
                        , "WelbeLio Check Capture System");
                            StopFeeding();
                            paninibadscan = "PaniniBadScan";
                        }
                    }
                    else if (Apiname.Equals("Canon", StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (schkstart == "YES")
                        {
                            UpdateStatusBarText(ex.Message);
                            MessageBox.Show("Last check was not processed. (Error: "
                         + ex.Message + ")"
                         , "WelbeLio Check Capture System");

                            dstempdata.Clear();
                            dtTemp.Clear();
                            dcciscompleted = false;
                            ScanCRNet.Csd.StopScan();
                        }
                        else if (schkstart == "NO")
                        {
                            UpdateStatusBarText(ex.Message);
                            MessageBox.Show("Last check was not processed. (Error: "
                              + ex.Message + ")"
                        , "WelbeLio Check Capture System");

                            canonbatch();
                        }
                    }
                    StreamWriter wsr = new StreamWriter(DCCAPI.mstrPath + "\\Errors.log", true);
                    wsr.WriteLine("( " + DateTime.Now + " ) Form->Scan -> Error Code:-SYSY03- " + ex.ToString());
                    wsr.WriteLine("-------------------------------------------------------------------------");

                    wsr.Close();


                }
                finally
                {
                    // Runs after every outcome, including the early return on a server
                    // SqlException. It closes any open response and sets the button state:
                    // disabled for DCC in YES mode, enabled for every other back end except
                    // Panini, which is left as it is.
                    reader = null;
                    if (response != null) response.Close();
                    response = null;
                    webRequest = null;

                    toolStripStatus.ForeColor = Color.Black;

                    if (Apiname.Equals("DCC", StringComparison.CurrentCultureIgnoreCase) & schkstart == "YES")
                    {
                        btnstartscan.Enabled = false;
                    }
                    else if (!Apiname.Equals("Panini", StringComparison.CurrentCultureIgnoreCase))
                    {
                        btnstartscan.Enabled = true;
                    }
                }
            
        }
        #endregion

        #region Start Scan Button

        /// <summary>
        /// Start entry point for every back end. It is also called directly with null arguments by
        /// code that restarts scanning. For DCC, checking a radio button fires its CheckedChanged
        /// handler when the state changes, and that handler copies both radio states into
        /// DCCAPI.BatchScanFlag and AutoScanFlag before dccts230 reads them.
        /// </summary>
        private void btnstartscan_Click(object sender, EventArgs e)
        {
            if (Apiname.Equals("DCC", StringComparison.CurrentCultureIgnoreCase))
            {
                btnstartscan.Enabled = false;
                if (schkstart.Equals("YES"))
                {
                    btnstartscan.Visible = false;
                    this.opBatchscan.Checked = true;
                }
                else if (schkstart.Equals("NO"))
                {
                    btnstartscan.Visible = false;
                    this.opAutoScan.Checked = true;
                }

                dccts230();
            }
            else if(Apiname.Equals("Panini", StringComparison.CurrentCultureIgnoreCase))
            {
                if (schkstart.Equals("YES"))
                {
                    btnstartscan.Visible = false;
                    StartFeeding();
                }
                else if (schkstart.Equals("NO"))
                {
                    StartFeeding();
                }
              
                // Blocks the UI thread for one second after feeding starts.
                Thread.Sleep(1000);
            }
            else if(Apiname.Equals("Canon",StringComparison.CurrentCultureIgnoreCase))
            {
                // The button is disabled before the Canon batch starts; OnScanDone enables it
                // again when the scan ends.
                btnstartscan.Enabled = false;
                canonbatch();
                
            }
        }
        #endregion

        #region Start Scan Button
        /// <summary>
        /// One-shot: stops tm and then runs the start-button path once.
        /// </summary>
        private void tm_Tick(object sender, EventArgs e)
        {

            tm.Stop();
            btnstartscan_Click(sender, e);
        }

        #endregion

        #endregion
        #endregion
        #region Click Settings
        /// <summary>
        /// Opens the settings form and hides this one. Because the form is hidden rather than
        /// closed, FormClosed with its shutdown and Environment.Exit does not run.
        /// </summary>
        private void lblsettings_Click(object senders, EventArgs e)
        {
            try
            {
                tm.Stop();
            }
            catch
            {

            }
            Setting s = new Setting();

            if (Apiname.Equals("Panini", StringComparison.CurrentCultureIgnoreCase))
            {
                Int32 is_cartridge_in = 0;
                UInt32 pagesleft = 0;
                // When the call reports no cartridge (is_cartridge_in == 0), the printer-text box
                // on the settings form is disabled.
                Panini.API.GetPrinterCartridgeInfo(deviceID, ref is_cartridge_in, ref pagesleft);
                if (is_cartridge_in == 0)
                {
                    s.txtprintertext.Enabled = false;
                }

            }
            else if (Apiname.Equals("Canon",StringComparison.CurrentCultureIgnoreCase))
            {
                // The Canon session is ended before the settings form is shown.
                Terminate();
            }
            // Tells the settings form that it was opened from this form.
            s.lblfromscan.Text = "formscan";
            s.Show();
            this.Hide();
        }

        #endregion

        #region Event Form Close 
        /// <summary>
        /// Releases the Panini device or ends the Canon session, then exits the whole process, even
        /// if other forms are open.
        /// </summary>
        private void Scan_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                tm.Stop();
            }
            catch
            {
            }
            if (Apiname.Equals("Panini", StringComparison.CurrentCultureIgnoreCase))
            {
                ShutDown();
            }
            else if (Apiname.Equals("Canon", StringComparison.CurrentCultureIgnoreCase))
            {
                Terminate();
            }
            Environment.Exit(0);
        }
        #endregion

        #region Click Exit
        /// <summary>
        /// Same shutdown sequence as FormClosed and pbexit_Click: stop tm, release the active
        /// device, exit the process.
        /// </summary>
        private void btnexit_Click(object sender, EventArgs e)
        {

            try
            {
                tm.Stop();
            }
            catch
            {
            }
            if (Apiname.Equals("Panini", StringComparison.CurrentCultureIgnoreCase))
            {
                ShutDown();
            }
            else if (Apiname.Equals("Canon",StringComparison.CurrentCultureIgnoreCase))
            {
                Terminate();
            }
            Environment.Exit(0);
        }

        #endregion

        #region DCC TS-230
        /// <summary>
        /// Runs DCC scanning on the UI thread and acts as a toggle on btnstartscan.Text. With
        /// "Start Scanning" it sets up callbacks, the sort table and endorsement printing, then
        /// loops scanning items until an error or a stop ends the batch; after that it waits for
        /// the next document in auto mode or returns. With "&amp;Stop Scan" it only requests a
        /// stop. DoEvents inside the waits lets other events, including nested calls into this
        /// method, run while it loops.
        /// </summary>
        public void dccts230()
        {


            StringBuilder MICRData = new StringBuilder(255);
            //Characters to hold the following barcode, OCR and Raw data.
            StringBuilder BarCodeData = new StringBuilder(256);
            StringBuilder OCRData = new StringBuilder(255);
            StringBuilder OCRDataB = new StringBuilder(255);
            StringBuilder OCRDataA = new StringBuilder(255);
            StringBuilder RawOCRData = new StringBuilder(256);
            StringBuilder StringOCRData = new StringBuilder(4096);
            StringBuilder IQAErrorMessage = new StringBuilder(256);
            string arrLength = string.Empty;

            // Stores the value of parameter 167 in lScannerType; it is compared below with 7200,
            // 440 and 30.
            DCCAPI.lScannerType = DCCAPI.BUICGetParam(167);
            int FrontHandle = 0;
            int RearHandle = 0;
            int UVHandle = 0;
            // The memory handles are used when Scan2MemYN or DspMemYN selects scanning into memory
            // or writing memory data back to files.
            DCCAPI.MemoryGet(ref DCCAPI.imgmemhwndFront, ref FrontHandle);
            DCCAPI.MemoryGet(ref DCCAPI.imgmemhwndBack, ref RearHandle);
            DCCAPI.MemoryGet(ref DCCAPI.imgmemhwndUV, ref UVHandle);

            int lFinalQA = 0;
            int lFinalContrast = 0;
            string sFrontJpg = string.Empty;
            string sRearJpg = string.Empty;
            string sFrontImageFile = string.Empty;
            string sRearImageFile = string.Empty;
            string sUVFile = string.Empty;
            int iCallBackRet = 0;
            int iMicr_Mismatch = 0;
            int iPocket = 0;
            int Start = 0; int Finish = 0;
            int lgScans = 0;
            int OCRTextFontLenA = 0;
            int usbArg1 = 0;
            int usbArg2 = 0;
            DCCAPI.IsDCCUSBScannerAvailable(usbArg1, usbArg2);
            DCCAPI.typDocStatus DocStatus = DCCAPI.typDocStatus.CreateInstance();
            string ocrmicr = string.Empty;
            // Setup the callback
            if (DCCAPI.MICRCallBackYN == true)
            {
                // With the MICR callback, the delegate is registered with mask 1048576u (0x100000)
                // and parameter 218 is set to 8. Without it, no delegate is registered and 218 is
                // set to 6.
                micrcallback = new DCCAPI.MICRCallBackDelegate(DCCAPI.MICRCallBack);
                iCallBackRet = DCCAPI.funcSetUpCallBack(1048576u, micrcallback);
                DCCAPI.ibatchitemsCB = 0;
                iCallBackRet = DCCAPI.BUICSetParam(218, 8);
            }
            else
            {
                iCallBackRet = DCCAPI.funcSetUpCallBack(1048576u, null);
                iCallBackRet = DCCAPI.BUICSetParam(218, 6);
            }

            // The sort table is loaded only when no MICR callback is used and bSortFlag is set;
            // its length is passed along with the string.
            if ((DCCAPI.MICRCallBackYN == false) && (DCCAPI.bSortFlag == true))
            {

                arrLength = Utility.SortTblLoader();
                OCRTextFontLenA = arrLength.Length;
                iCallBackRet = DCCAPI.DCCSetSortTable(1, 1, 0, 4, arrLength, OCRTextFontLenA);
            }
            //set printer text
            if (printertext != "")
            {
                try
                {
                    //Enable Printer
                    DCCAPI.BUICSetParam(DCCAPI.BPARAM_PRINTER, 1);
                    //change end text to change in settings form.
                    DCCAPI.sFont = "Verdana";
                    DCCAPI.sEndTxt = printertext;

                    // When parameter 215 reads 0, bitmap endorsement is used: '%' is removed from
                    // the text and bRestartBatch makes the first print send the bitmap. Otherwise
                    // each '|' becomes a line break, so "PAID|DEPOSIT" prints on two lines.
                    if (DCCAPI.BUICGetParam(215) == 0)
                    {
                        DCCAPI.lBMPTextHeight = 17;
                        DCCAPI.lVETOffset = 800;
                        DCCAPI.bPrintBMPFlag = true;
                        DCCAPI.BMP_END_Offset = 300; DCCAPI.IncBMPEndorse = false;
                        DCCAPI.sEndTxt = DCCAPI.sEndTxt.Replace("%", "");
                        DCCAPI.bRestartBatch = true;
                    }
                    else
                    {
                        DCCAPI.sEndTxt = DCCAPI.sEndTxt.Replace("|", Environment.NewLine);
                        DCCAPI.lBMPTextHeight = 40; DCCAPI.lVETOffset = 800;
                    }
                }
                catch
                {
                }
            }
            // Each call first clears any stop request left from an earlier run.
            DCCAPI.bStopScan = false;

            // A halt by the user, shown in lblErr, is resumed by setting bStartScan.
            if (lblErr.Text == "Error Scanner Halted by User")
                DCCAPI.bStartScan = true;


            // For a scanner type of 7200 a user-start callback is registered with mask 536870912u
            // (0x20000000).
            if (DCCAPI.BUICGetParam(167) == 7200)
            {
                userstartcallback = new DCCAPI.UserStartCallBackDelegate(DCCAPI.UserStart_Callback);
                DCCAPI.funcSetUpCallBack(536870912u, userstartcallback);
            }



            if (btnstartscan.Text == "Start Scanning")
            {
                // Parameter 160 is switched on when it reads 0; the stop handling below switches
                // it off again.
                iCallBackRet = DCCAPI.BUICGetParam(160);
                if (iCallBackRet == 0)
                {
                    iCallBackRet = DCCAPI.BUICSetParam(160, 1);
                }

                //main loop
                while (true)
                {
                    if (schkstart == "YES")
                    {
                        UpdateStatusBarText("Scanning...");
                    }
                    // Changing the text means that any nested call made while this loop runs
                    // reaches the stop branch at the end of this method.
                    btnstartscan.Text = "&Stop Scan";

                    btneject.Enabled = true;
                    DCCAPI.ScanLastItemFlag = 0;
                    // Start of the timing window for the items-per-minute figure shown in Text1.
                    Start = Environment.TickCount;
                    lblErr.Text = "";

                    //Counter / Endorse / Print
                    if (DCCAPI.bPrintBMPFlag == true)
                    {
                        // IncTmp > 0 means an item has already been scanned, so Text3 holds the
                        // batch counter written below. Example: lVEIncAmt 1 and Text3 "25" give a
                        // counter start of 26.
                        if (DCCAPI.IncTmp > 0)
                            DCCAPI.lVEStrtCtr = DCCAPI.lVEIncAmt + (System.Int32.Parse(Text3.Text));

                        iCallBackRet = DCCAPI.DCCBatchPrintBMP(DCCAPI.sEndTxt, DCCAPI.BMP_END_Offset, 0, DCCAPI.lVEStrtCtr, DCCAPI.lVEIncAmt,
                            DCCAPI.lBMPTextHeight, 0, 1, 1, 0, "Arial");
                        DCCAPI.bRestartBatch = false;
                    }
                    // A print setup that returns -553 or -619 turns the printer off for the rest
                    // of the run.
                    if ((iCallBackRet == -553) || (iCallBackRet == -619))
                    {
                        DCCAPI.bPrintBMPFlag = false;
                        iCallBackRet = DCCAPI.BUICSetParam(DCCAPI.BPARAM_PRINTER, 0);
                    }

                    //scan the items in the hopper until an error or a stop request ends the batch
                    while (iCallBackRet >= 0)
                    {
                        // While a stop is pending, the loop ends once parameter 160 reads 0 and
                        // ScanLastItemFlag is 0 or less. Otherwise it writes 0 to 160, counts
                        // ScanLastItemFlag down and scans one more item, so a flag of 2 allows two
                        // more passes.
                        if (DCCAPI.bStopScan == true)
                        {
                            iCallBackRet = DCCAPI.BUICGetParam(160);
                            if (iCallBackRet < 0) Utility.errHandler(ref iCallBackRet);

                            if ((iCallBackRet == 0) && (DCCAPI.ScanLastItemFlag <= 0)) break;

                            iCallBackRet = DCCAPI.BUICSetParam(160, 0);
                            DCCAPI.ScanLastItemFlag = DCCAPI.ScanLastItemFlag - 1;
                        }
                        // Per-item endorsement runs only outside batch mode and only with
                        // IncBMPEndorse set; PrintFixedwCounter prints only when bRestartBatch is
                        // set.
                        if ((DCCAPI.bPrintBMPFlag == true) && (DCCAPI.IncBMPEndorse == true) && (DCCAPI.BatchScanFlag == false))
                        {
                            iCallBackRet = PrintFixedwCounter(); // "Standard Endorsement Text"
                        }
                        if ((iCallBackRet == -553) || (iCallBackRet == -619))
                        {
                            DCCAPI.bPrintBMPFlag = false;
                            iCallBackRet = DCCAPI.BUICSetParam(DCCAPI.BPARAM_PRINTER, 0);
                        }

                        //Scan
                        sFrontImageFile = DCCAPI.mstrPath + "\\Images\\F" + (mlngItems + 1).ToString("0000000") + ".tif";
                        sRearImageFile = DCCAPI.mstrPath + "\\Images\\B" + (mlngItems + 1).ToString("0000000") + ".tif";

                        // Three scan modes: into the memory handles, long paper (front only, into
                        // FrontHandle), or straight to the TIFF files named above.
                        if (DCCAPI.Scan2MemYN == true)
                            iCallBackRet = DCCAPI.DCCScan("MD:" + FrontHandle.ToString(), "MD:" + RearHandle.ToString(), null, null, MICRData,
                                ref lFinalQA, ref lFinalContrast, ref DocStatus);

                        else if (DCCAPI.ScanLongPaper == true)
                        {
                            iCallBackRet = DCCAPI.DCCScanLong(sFrontJpg, null, ref FrontHandle, 4);
                        }
                        else
                            iCallBackRet = DCCAPI.DCCScan(sFrontImageFile, sRearImageFile, sFrontJpg, sRearJpg, MICRData,
                                ref lFinalQA, ref lFinalContrast, ref DocStatus);

                        // On success the front image is shown. The previous PictureBox image is
                        // disposed first, which releases its file lock.
                        if (iCallBackRet >= 0)
                        {
                            if (DCCAPI.bCreateAdditionalUVImage == true)
                                DCCAPI.DCCScanUV(sUVFile, null, ref UVHandle, 4);
                            iMicr_Mismatch = DCCAPI.BUICGetParam(228);
                            iPocket = DCCAPI.BUICGetParam(229);
                            simagefrontname = DCCAPI.mstrPath + "\\Images\\F" + (mlngItems + 1).ToString("0000000") + ".tif";
                            if (pbfront.Image != null) pbfront.Image.Dispose();
                            pbfront.Image = Image.FromFile(simagefrontname);

                            this.pbfront.Invalidate();
                            pbfront.Refresh();
                            imgfrmt = Path.GetExtension(DCCAPI.mstrPath + "\\Images\\F" + (mlngItems + 1).ToString("0000000") + ".tif");
                            simagebackname = DCCAPI.mstrPath + "\\Images\\B" + (mlngItems + 1).ToString("0000000") + ".tif";
                            Globals.gstrFrontImageName = simagefrontname;
                            Globals.gstrBackImageName = simagebackname;
                        }
                        // On failure errHandler turns the code into Utility.slblerror, which is
                        // shown, and the item loop ends; if the status reads "Please Clear Track",
                        // the start button is also disabled.
                        if (iCallBackRet < 0)
                        {
                            Utility.errHandler(ref iCallBackRet);
                            lblErr.Text = Utility.slblerror;
                            UpdateStatusBarText(Utility.slblerror);
                            if (toolStripStatus.Text.Equals("Please Clear Track"))
                            {
                                btnstartscan.Enabled = false;
                                break;
                            }
                            break;
                        }
                        //Displays image from memory
                        if (DCCAPI.DspMemYN == true)
                        {
                            iCallBackRet = DCCAPI.DCCWriteMemoryData(FrontHandle, DCCAPI.DCCGetSinglePageSize(FrontHandle), sFrontImageFile);
                            iCallBackRet = DCCAPI.DCCWriteMemoryData(RearHandle, DCCAPI.DCCGetSinglePageSize(RearHandle), sRearImageFile);
                            iCallBackRet = DCCAPI.DCCWriteMemoryData(UVHandle, DCCAPI.DCCGetSinglePageSize(UVHandle), sUVFile);
                            Application.DoEvents();
                        }

                        // Do MICR Quality and OCR Micr checks.  
                        //if the read is determined to be invalid - scan using the OCR so that the front image can be viewed
                        if (DocStatus.MICRQualityStatus < 6)
                        {
                            iCallBackRet = DCCAPI.DCCScanGetOCRMicr(MICRData, OCRData);
                            ocrmicr = "OCR";
                            lstMICR.BackColor = System.Drawing.Color.Yellow;
                            MessageBox.Show("Please Place Document Proper");
                        }
                        else
                        {
                            ocrmicr = "MICR";
                            lstMICR.BackColor = System.Drawing.SystemColors.Window;
                            GoodScan = true;
                        }

                        // ibatchitems is shown in Text3 and mlngItems in Text2; lgScans counts
                        // items for the rate below.
                        DCCAPI.ibatchitems++;
                        DCCAPI.IncTmp++;
                        mlngItems++; //Every document added to mlngItems.
                        lgScans++;
                        Text2.Text = (mlngItems).ToString(); //Document no
                        Text3.Text = (DCCAPI.ibatchitems).ToString(); //Counter

                        //Custom Frank Logic
                        iCallBackRet = DCCAPI.BUICGetParam(DCCAPI.CFG_FRANK_MODE);
                        if (iCallBackRet == 3)
                            CustomFrankLogic(DocStatus.MICRQualityStatus);

                        //loads the image 
                        if (DCCAPI.sDispImgT == "FT")
                        { iCallBackRet = DCCAPI.BUICSetImageMultPage(sFrontImageFile, 1, 1); }
                        else if (DCCAPI.sDispImgT == "BT")
                        { iCallBackRet = DCCAPI.BUICSetImageMultPage(sRearImageFile, 1, 1); }
                        else if (DCCAPI.sDispImgT == "FJ")
                        { iCallBackRet = DCCAPI.BUICSetImageMultPage(sFrontJpg, 1, 1); }
                        else if (DCCAPI.sDispImgT == "BJ")
                        { iCallBackRet = DCCAPI.BUICSetImageMultPage(sRearJpg, 1, 1); }
                        else if (DCCAPI.sDispImgT == "UV")
                        { iCallBackRet = DCCAPI.BUICSetImageMultPage(sUVFile, 1, 1); }
                        if (DCCAPI.sDispImgB == "FT")
                        { iCallBackRet = DCCAPI.BUICSetImageMultPage(sFrontImageFile, 1, 2); }
                        else if (DCCAPI.sDispImgB == "BT")
                        { iCallBackRet = DCCAPI.BUICSetImageMultPage(sRearImageFile, 1, 2); }
                        else if (DCCAPI.sDispImgB == "FJ")
                        { iCallBackRet = DCCAPI.BUICSetImageMultPage(sFrontJpg, 1, 2); }
                        else if (DCCAPI.sDispImgB == "BJ")
                        { iCallBackRet = DCCAPI.BUICSetImageMultPage(sRearJpg, 1, 2); }
                        else if (DCCAPI.sDispImgB == "UV")
                        { iCallBackRet = DCCAPI.BUICSetImageMultPage(sUVFile, 1, 2); }

                        if (iCallBackRet < 0)
                        {
                            Utility.errHandler(ref iCallBackRet);
                        }
                        //Front Image barcode
                        if ((DCCAPI.lScannerType != 7200) && (DCCAPI.lScannerType != 440))
                        {
                            iCallBackRet = DCCAPI.DCCSeekBarCode(sFrontImageFile, 1, 0, 0, 1600, 600, 0, 1071, 0,
                               0, 12, 8, 4, BarCodeData, 256);

                            iCallBackRet = DCCAPI.FindOCR_TypeB(sFrontJpg, 1, IQAErrorMessage, OCRDataA, 0, 0, 0, 0, 50,
                                2, 1);

                            iCallBackRet = DCCAPI.FindOCR_TypeAEx(sFrontImageFile, 1, 0, RawOCRData, OCRDataB, 375, 75, 775, 275, 23, StringOCRData,
                               3, 10, 3);
                        }
                        //Add the data to the screen
                        lstMICR.Items.Clear();

                        lstMICR.Items.Add((ocrmicr) + " Data " + (MICRData));
                        lstMICR.Items.Add("MICR Quality Status: " + (DocStatus.MICRQualityStatus).ToString());
                        // *** MICR DATA
                        lstMICR.Items.Add("Endorse String: " + (DCCAPI.sEndTxt));
                        lstMICR.Items.Add("Print Flag: " + (DCCAPI.bPrintBMPFlag).ToString());
                        lstMICR.Items.Add("Document Skew: " + (DocStatus.Skew).ToString());
                        lstMICR.Items.Add("Document Size: " + CkszN10ths(DocStatus.DocSizeInTenths));
                        lstMICR.Items.Add("Image File Size: " + (DocStatus.CompressedImgSize).ToString());
                        lstMICR.Items.Add("Barcode Data: " + (BarCodeData));
                        lstMICR.Items.Add("OCR A Data: " + (RawOCRData));
                        lstMICR.Items.Add("OCR B Data: " + (IQAErrorMessage));
                        lstMICR.Items.Add("MICR Mismatch: " + (iMicr_Mismatch));
                        lstMICR.Items.Add("SortPocket: " + (iPocket));
                        // micrline and Globals.gstrMICR are set here. insertrecord reads gstrMICR
                        // along with the image-name globals set when the scan succeeded.
                        micrline = MICRData.ToString();
                        Globals.gstrMICR = micrline;
                        // A second pass runs when iSPR is 1 and the scanner type is 30. RtnScan
                        // always returns 0, so iCallBackRet is 0 after it.
                        if (DCCAPI.iSPR == 1 && DCCAPI.lScannerType == 30)
                        {
                            bool bRPrintBMPFlag = true;
                            iCallBackRet = RtnScan(DCCAPI.mstrPath, mlngItems, ref bRPrintBMPFlag,
                                MICRData.ToString());
                        }
                        if (GoodScan)
                        {
                            GoodScan = false;
                            if (schkstart == "YES")
                            {

                                // A negative code here comes from the display or OCR calls above.
                                // On "Please Clear Track" the item is not queued and the loop
                                // ends.
                                if (iCallBackRet < 0)
                                {
                                    Utility.errHandler(ref iCallBackRet);
                                    lblErr.Text = Utility.slblerror;
                                    UpdateStatusBarText(Utility.slblerror);
                                    if (toolStripStatus.Text.Equals("Please Clear Track"))
                                    {
                                        btnstartscan.Enabled = false;
                                        break;
                                    }

                                }
                                // YES mode queues the item for the send that follows the batch; NO
                                // mode sends it at once from inside this loop.
                                insertrecord();
                            }
                            else if (schkstart == "NO")
                            {
                                sendDataToServer();

                            }
                        }

                        // Every fifth item updates the rate: 5 items in 10,000 ms give 5 × 60 /
                        // 10.0 = 30.00 per minute. Start is reset on each outer pass, while
                        // lgScans counts the whole call.
                        if (lgScans % 5 == 0)
                        {
                            Finish = Environment.TickCount;
                            Text1.Text = ((lgScans * 60) / ((Finish - Start) / 1000.0)).ToString("F");
                        }
                    }

                    if (iCallBackRet < 0) Utility.errHandler(ref iCallBackRet);

                    // Polling interval in milliseconds, used for the auto-scan wait below.
                    int polltime = Convert.ToInt32(INIFile.ReadValue("ScannerDetail", "PollingInterval",
                    DCCAPI.mstrPath + "\\Settings.INI"));

                    // After a user halt the loop pumps messages in 1 s steps until bStartScan is
                    // set, writes 0 to parameter 222, clears bStartScan and starts a new batch.
                    if (lblErr.Text == "Error Scanner Halted by User")
                    {
                        btnstartscan.Text = "Start Scanning";
                        while (DCCAPI.bStartScan == false)
                        {
                            DCCAPI.Sleep(500);
                            Application.DoEvents();
                            DCCAPI.Sleep(500);
                        }

                        DCCAPI.BUICSetParam(222, 0);
                        DCCAPI.bStartScan = false;
                        continue;

                    }
                    else
                    {
                        btnstartscan.Text = "Start Scanning";
                        // In YES mode, unless the track needs clearing, the queued table is
                        // attached and sent once the batch ends.
                        if (schkstart == "YES"&!toolStripStatus.Text.Equals("Please Clear Track"))
                        {
                            dttods();
                            fromdbtoserver();
                        }

                        // Auto scan waits until BUICStatus returns 1, sleeping twice the polling
                        // interval per round while pumping messages. The outer loop then continues
                        // only when the last code is 212, and breaks otherwise. Batch mode returns
                        // straight away.
                        if ((DCCAPI.AutoScanFlag == true) && (btnstartscan.Text == "Start Scanning"))
                        {
                                while (DCCAPI.BUICStatus() != 1)
                                {
                                    DCCAPI.Sleep(polltime);
                                    Application.DoEvents();
                                    DCCAPI.Sleep(polltime);
                                }
                                if (iCallBackRet != 212)
                                {
                                    break;
                                }
                        }
                        else
                        {
                            return;
                        }
                    }

                }
                btnstartscan.Text = "Start Scanning";
                return;
            }
            // Stop branch: raises bStopScan for the running loop, writes 1 to parameter 178 on
            // type 7200, resets IncTmp and loads ScanLastItemFlag from parameter 211. It then
            // switches off auto mode, and checking the batch radio updates the mode flags.
            if (btnstartscan.Text == "&Stop Scan")
            {
                DCCAPI.bStopScan = true;
                //reset the button and stop the scanner

                if (DCCAPI.BUICGetParam(167) == 7200)
                {
                    DCCAPI.BUICSetParam(178, 1);
                }
                DCCAPI.IncTmp = 0;

                DCCAPI.ScanLastItemFlag = DCCAPI.BUICGetParam(211);
                DCCAPI.AutoScanFlag = false;
                opBatchscan.Checked = true;
            }

        }
        #endregion


        #region DCC TS-230 virtend
        /// <summary>
        /// Sends printertext as a virtual endorsement using the counter start, increment, rotation
        /// and font held in DCCAPI; a negative return only beeps.
        /// </summary>
        public void virtend()
        {
            DCCAPI.sVEStringText = printertext;

            if (DCCAPI.DCCScanVirtualEndorsement(DCCAPI.sVEStringText, 1, 2, DCCAPI.lVEStrtCtr, DCCAPI.lVEIncAmt,
                32, 1, 1, 1, 0, DCCAPI.lVERotate, 0, 0, 0, 0, DCCAPI.sVEFont) < 0)
            {
                System.Console.Beep();
            }
        }

        #endregion

        #region PrintFixedwCounter
        /// <summary>
        /// Switches the printer on and, only on the first call after bRestartBatch is set, sends
        /// the batch bitmap endorsement and clears the flag. It returns the status of the last
        /// call, which dccts230 checks for -553 and -619.
        /// </summary>
        public int PrintFixedwCounter()
        {
            int iret;
            //Turn on the printer					
            iret = DCCAPI.BUICSetParam(DCCAPI.BPARAM_PRINTER, 1);
            if (DCCAPI.bRestartBatch == true)
            {
                iret = DCCAPI.DCCBatchPrintBMP(DCCAPI.sEndTxt, DCCAPI.BMP_END_Offset, 0,
                    DCCAPI.lVEStrtCtr, DCCAPI.lVEIncAmt, DCCAPI.lBMPTextHeight, 0, 1, 1, 0, "Arial");
                DCCAPI.bRestartBatch = false;
                return iret;
            }
            return iret;

        }

        #endregion

        #region CustomFrankLogic()
        /// <summary>
        /// A MICR quality status above 8 sets the frank with DCCSetFrank(1, 0, 0), and any other
        /// status with DCCSetFrank(0, 0, 0). So status 9 takes the first call and status 8 the
        /// second.
        /// </summary>
        private int CustomFrankLogic(int MICR)
        {
            int iRet;
            //Custom Frank
            if (MICR > 8)
            {
                iRet = DCCAPI.DCCSetFrank(1, 0, 0);
            }
            else
            {
                iRet = DCCAPI.DCCSetFrank(0, 0, 0);
            }
            return iRet;
        }
        #endregion

        #region CkszN10ths(int SzN10ths)
        /************************************************************
*		CkszN10ths(int 0) 0 Overview                                              
* @note: The following function takes in the value in tenth of inches
*		and converts the value to inches and displays the value in 
*		inches by inches
 */
        public string CkszN10ths(int SzN10ths)
        {
            float fIn;
            float fRem;
            // The value is split into a high part (divided by 256, not floored) and a low part
            // (remainder of 256); each gets +0.5 and is divided by 10. Example: 15000 gives (58.59
            // + 0.5) / 10 = 5.91 and (152 + 0.5) / 10 = 15.25, so the result is "5.91x15.25".
            fIn = SzN10ths / 256f;
            fRem = SzN10ths % 256;
            fRem = (float)((fRem + .5) / 10.0);
            fIn = (float)((fIn + .5) / 10.0);
            return fIn.ToString("F") + "x" + fRem.ToString("F");
        }
        #endregion

        #region RtnScan(string mstrPath, int mlngItems, ref bool bRPrintBMPFlag, string sMICRData)
        /************************************************************
*		RtnScan(string mstrPath, int mlngItems, ref bool bRPrintBMPFlag, string sMICRData)                                              
* @note: The following function scans the front and the rear image of the document
	* with the on-board printer enabled and shows the resolved MICR data.
	* @param: mstrPath - Location where the images of the checks are scanned and stored.
			mlngItems - No. of checks scanned a number represented in the File name
			bRPrintBMPFlag - this boolean is a toggle to print the Text.
 */


        private int RtnScan(string mstrPath, int mlngItems, ref bool bRPrintBMPFlag, string sMICRData)
        {
            StringBuilder MICRData = new StringBuilder(255);
            StringBuilder MICRData2 = new StringBuilder(255);
            StringBuilder OCRData = new StringBuilder(255);

            // Stores the final quality of the Document
            int lFinalQA = 0;

            // Stores the final contrast of the Document
            int lFinalContrast = 0;

            // Contains details of the Number of checks, skew, etc
            DCCAPI.typDocStatus DocStatus = DCCAPI.typDocStatus.CreateInstance();
            string ocrmicr = string.Empty;
            int OCRTextFontLen = 400;

            // Parameters 119, 126, 191 and 193 are changed for this pass and set back at the end:
            // 193 to 100, 191 to 2, and 119 and 126 to 0.
            int iret = DCCAPI.BUICSetParam(119, 1);
            if (iret < 0)
                Utility.errHandler(ref iret);
            iret = DCCAPI.BUICSetParam(126, 1);
            if (iret < 0)
                Utility.errHandler(ref iret);

            iret = DCCAPI.BUICSetParam(191, 1);
            iret = DCCAPI.BUICSetParam(193, 200);

            if (bRPrintBMPFlag == true)
            {
                // The print file is set only when printing is requested; a -553 from it turns
                // printing and the printer off.
                iret = DCCAPI.funcTS400SetPrint(DCCAPI.TBPARAM_PRINT_FILENAME, OCRTextFontLen, "ScanCX30.BMP");
            }
            if (iret == -553)
            {
                bRPrintBMPFlag = false;
                iret = DCCAPI.BUICSetParam(DCCAPI.BPARAM_PRINTER, 0);
            }

            // mlngItems was already incremented by dccts230, so the item saved as F0000042.tif
            // gets Y0000042 and Z0000042 names for both the TIFF and the JPEG files.
            string sFrontImageFile = mstrPath + "\\Images\\Y" + mlngItems.ToString("0000000") + ".tif";
            string sRearImageFile = mstrPath + "\\Images\\Z" + mlngItems.ToString("0000000") + ".tif";
            string sFrontJpg = mstrPath + "\\Images\\Y" + mlngItems.ToString("0000000") + ".jpg";
            string sRearJpg = mstrPath + "\\Images\\Z" + mlngItems.ToString("0000000") + ".jpg";

            iret = DCCAPI.DCCScan(sFrontImageFile, sRearImageFile, sFrontJpg, sRearJpg, MICRData,
                ref lFinalQA, ref lFinalContrast, ref DocStatus);
            if (iret < 0)
                Utility.errHandler(ref iret);

            //Do MICR Quality and OCR Micr checks.

            if (DocStatus.MICRQualityStatus < 5)
            {
                iret = DCCAPI.DCCScanGetOCRMicr(MICRData, OCRData);
                ocrmicr = "OCR";
                lstMICR.BackColor = System.Drawing.Color.Yellow;
            }
            else
            {
                ocrmicr = "MICR";
                lstMICR.BackColor = System.Drawing.SystemColors.Window;
            }

            if (DCCAPI.sDispImgT == "FT")
            { iret = DCCAPI.BUICSetImageMultPage(sFrontImageFile, 1, 1); }
            else if (DCCAPI.sDispImgT == "BT")
            { iret = DCCAPI.BUICSetImageMultPage(sRearImageFile, 1, 1); }
            else if (DCCAPI.sDispImgT == "FJ")
            { iret = DCCAPI.BUICSetImageMultPage(sFrontJpg, 1, 1); }
            else if (DCCAPI.sDispImgT == "BJ")
            { iret = DCCAPI.BUICSetImageMultPage(sRearJpg, 1, 1); }

            if (DCCAPI.sDispImgB == "FT")
            { iret = DCCAPI.BUICSetImageMultPage(sFrontImageFile, 1, 2); }
            else if (DCCAPI.sDispImgB == "BT")
            { iret = DCCAPI.BUICSetImageMultPage(sRearImageFile, 1, 2); }
            else if (DCCAPI.sDispImgB == "FJ")
            { iret = DCCAPI.BUICSetImageMultPage(sFrontJpg, 1, 2); }
            else if (DCCAPI.sDispImgB == "BJ")
            { iret = DCCAPI.BUICSetImageMultPage(sRearJpg, 1, 2); }

            if (iret < 0)
                Utility.errHandler(ref iret);

            // Combines the first-pass MICR passed in with this pass into MICRData2, which is what
            // gets listed.
            iret = DCCAPI.DCCResolveTwoPassMICR(sMICRData, MICRData.ToString(), MICRData2);


            lstMICR.Items.Clear();
            lstMICR.Items.Add(ocrmicr + " Data " + MICRData2);
            lstMICR.Items.Add("Final Image Quality: " + lFinalQA.ToString() + ", Contrast Used: " + lFinalContrast.ToString());
            lstMICR.Items.Add("MICR Quality Status: " + DocStatus.MICRQualityStatus.ToString());
            lstMICR.Items.Add("Speckle Count: " + DocStatus.SpecklesRemoved.ToString());
            lstMICR.Items.Add("Document Skew: " + DocStatus.Skew.ToString());
            lstMICR.Items.Add("Document Size: " + CkszN10ths(DocStatus.DocSizeInTenths));
            lstMICR.Items.Add("Image File Size: " + DocStatus.CompressedImgSize.ToString());
            lstMICR.Refresh();
            iret = DCCAPI.BUICSetParam(193, 100);

            iret = DCCAPI.BUICSetParam(191, 2);

            iret = DCCAPI.BUICSetParam(119, 0);
            if (iret < 0)
                Utility.errHandler(ref iret);
            iret = DCCAPI.BUICSetParam(126, 0);
            if (iret < 0)
                Utility.errHandler(ref iret);

            // Always returns 0; errors along the way go only to errHandler.
            return 0;
        }
        #endregion

        #region OptionButtons
        /// <summary>
        /// Only the newly checked button acts, and it copies both radio states, so the two DCC
        /// flags always mirror the pair.
        /// </summary>
        private void opAutoScan_CheckedChanged(Object eventSender, EventArgs e)
        {
            if (isInitializingComponent) return;
            if (((RadioButton)eventSender).Checked)
            {
                DCCAPI.BatchScanFlag = opBatchscan.Checked;
                DCCAPI.AutoScanFlag = opAutoScan.Checked;
            }
        }
        private void opBatchscan_CheckedChanged(Object eventSender, EventArgs e)
        {
            if (isInitializingComponent) return;
            if (((RadioButton)eventSender).Checked)
            {
                DCCAPI.BatchScanFlag = opBatchscan.Checked;
                DCCAPI.AutoScanFlag = opAutoScan.Checked;
            }
        }
        #endregion
        #region Eject Button
        /// <summary>
        /// It Used to Stop the Feeding 
        /// Status will be display in the lblerr
        /// </summary>        
        private void btneject_Click(object sender, EventArgs e)
        {
            btneject.Enabled = false;
            btnstartscan.Enabled = false;
            if (Apiname.Equals("DCC", StringComparison.CurrentCultureIgnoreCase))
            {
                // DCC: ejects, blocks the UI for 2.5 s, then enables the buttons again. In NO mode
                // it stores code 1007 and restarts scanning through btnstartscan_Click.
                DCCAPI.BUICEjectDocument();
                Thread.Sleep(2500);
                UpdateStatusBarText("Click Start Button to start scanning... ");
                btneject.Enabled = true;
                btnstartscan.Enabled = true;
                if (schkstart=="NO")
                {
                    stopdccerrorcode = 1007;
                    btnstartscan_Click(sender, e);
                }
            }

            else if (Apiname.Equals("Panini", StringComparison.CurrentCultureIgnoreCase))
            {
                // Panini: frees the track. In NO mode scantimeload then rebuilds everything,
                // including a new empty dtTemp and a new feed-polling timer.
                Panini.API.FreeTrack(deviceID, 1);
                btneject.Enabled = true;
                if (schkstart=="NO")
                {
                    scantimeload();
                }
                else
                {
                    UpdateStatusBarText("Click Start Button to start scanning... ");
                    btnstartscan.Visible = true;
                    btnstartscan.Refresh();

                }
                
            }

        }
        #endregion

        #region panini API
        /// <summary>
        /// Connects only when no device is held yet. The model label shows the configured device
        /// name, not one reported by the scanner.
        /// </summary>
        public void StartUp()
        {
            if (deviceID < 1)
            {
                // This start up call is asynchronous, so don't
                // assume that the device is started when this call returns.
                deviceID = Panini.API.StartUp(Handle, WM_PANINI);
                // Blocks the UI thread for 500 ms after the asynchronous start request.
                Thread.Sleep(500);

                lblmodel.Text = scannerdevicename;
            }
        }

        /// <summary>
        /// Releases the device when one was obtained; deviceID keeps its value afterwards.
        /// </summary>
        public void ShutDown()
        {
            if (deviceID > 0)
            {
                Panini.API.ShutDown(deviceID);
            }
        }

        /// <summary>
        /// Runs on the connection event. It loads the contrast strings, applies one set of image
        /// properties to all four image slots, and creates the LogFont used for endorsement
        /// printing.
        /// </summary>
        public void InitParameters()
        {
            sfront = INIFile.ReadValue("ScannerDetail", "frontContrast",
               DCCAPI.mstrPath + "\\Settings.INI");
            sback = INIFile.ReadValue("ScannerDetail", "BackContrast",
               DCCAPI.mstrPath + "\\Settings.INI");


            Panini.DeviceParameters Params;

            Params = new Panini.DeviceParameters();

            // MUST be zero to leave never leave pockets.
            Params.nFeedingMode = 0;

            // Use the MICR Reader
            Params.bMICREnable = 1;

            // Use the E13B
            Params.nMICRFont = 2;

            // Only one doc at a time.
            Params.bOneDoc = 1;

            // Enable printing
            Params.bPrintEnable = 1;

            // An ImageProperties struct
            Panini.ImageProperties ip;

            ip = new Panini.ImageProperties();
            ip.ColorDepth = 256;
            ip.Format = 1;
            ip.Paging = 0; //<-- a zero here means a 2-sided document, not 2 pages.
            ip.Resolution = 200;
            ip.Threshold = 7;

            Params.Front1 = ip;
            Params.Front2 = ip;
            Params.Rear1 = ip;
            Params.Rear2 = ip;


            // We don't want to use the snippets, so set their respective
            // enable flags to false.
            Params.Snippets = new Panini.SnippetProperties[10];
            for (int i = 0; i < 10; i++)
            {
                Params.Snippets[i].Enable = 0;
            }

            // '?' marks MICR characters that could not be read.
            Params.nRejectSymbol = '?';

            Panini.API.SetDeviceParameters(deviceID, Params);

            lstMICR.Items.Add("Device Parameters initialized!");

            lf = new Panini.LogFont();

        }
        /// <summary>
        /// Starts feeding when the feeder holds a document, sending the endorsement text first.
        /// With an empty feeder in YES mode it sends the queued rows and shows the start button; in
        /// NO mode it only prompts for a check.
        /// </summary>
        public void StartFeeding()
        {
            int Empty = 0;
            StringBuilder preendorsecheck = new StringBuilder();
            Panini.API.IsFeederEmpty(deviceID, ref Empty);
            if (Empty == 0)
            {
                preendorsecheck.Append(printertext);
                Panini.API.SendPrinterData(deviceID, 0, lf, preendorsecheck, 5, IntPtr.Zero, 0, 0);

                Panini.API.StartFeeding(deviceID);

                StringBuilder err = new StringBuilder();
                Panini.API.GetApiErrorString(err, 200);
                uint dev = 0;
                Panini.API.GetDeviceError(deviceID, ref dev);
            }
            else
            {
                if (schkstart == "YES")
                {

                    // DataTableCollection.Add throws ArgumentException when dtTemp is already in
                    // dstempdata; the empty catch lets the send go ahead in that case.
                    try
                    {
                        dttods();
                    }
                    catch
                    {
                    }
                    if (dstempdata.Tables[0].Rows.Count > 0)

                    {

                        fromdbtoserver();


                    }
                     btnstartscan.Visible = true;
                        btnstartscan.Update();
                        UpdateStatusBarText("Click Start Button to start scanning... ");

                }
                else
                {
                  UpdateStatusBarText("Please Insert Check");                  
                }
            }
        }

        /// <summary>
        /// In YES mode the start button is shown and enabled again before the feeder stops.
        /// </summary>
        public void StopFeeding()
        {
            if (schkstart=="YES")
            {
                btnstartscan.Visible = true;
                btnstartscan.Enabled = true;
            }
           
            Panini.API.StopFeeding(deviceID);

        }

        /// <summary>
        /// Messages that the form does not handle itself arrive here. Device events come as
        /// WM_PANINI with the event code in WParam and an argument in LParam; all other messages go
        /// to the base class.
        /// </summary>
        protected override void DefWndProc(ref System.Windows.Forms.Message m)
        {
            UInt32 pocket = 0;

            switch (m.Msg)
            {
                case WM_PANINI:
                    Int32 msg = m.WParam.ToInt32();
                    switch (msg)
                    {


                        // Connected: parameters are applied and the device is put online. The rest
                        // of the case sets contrast, serial number and button state.
                        case 0:
                            lstMICR.Items.Add("Sorter CONNECTED");
                            InitParameters();
                            
                            Panini.API.OnLine(deviceID);
                            // A deviceID of zero here means StartUp never got a device; the user
                            // is told and the case ends.
                            if (deviceID == 0)
                            {
                                UpdateStatusBarText("Scaner Not initialized, Please Check The Cable.");
                                MessageBox.Show("Scaner Not initialized, Please Check The Cable.");
                                break;
                            }
                            UpdateStatusBarText("Scanner Initialized...");

                            lstMICR.Items.Add("Device State: ONLINE");

                            // An empty contrast setting becomes 0; a non-numeric one makes
                            // Convert.ToInt32 throw FormatException.
                            int nscanvarFront;
                            int nscanvarBack;
                            if (sfront != "")
                            {
                                nscanvarFront = System.Convert.ToInt32(sfront);
                            }
                            else
                            {
                                nscanvarFront = 0;
                            }
                            if (sback != "")
                            {
                                nscanvarBack = System.Convert.ToInt32(sback);
                            }
                            else
                            {
                                nscanvarBack = 0;
                            }


            // The last argument is 0 for the front image and 1 for the back.
            Panini.API.SetImageAdjustment(this.deviceID, nscanvarFront, 0, 0);
            Panini.API.SetImageAdjustment(this.deviceID, nscanvarBack, 0, 1);

            StringBuilder SN = new StringBuilder();
            // The serial number fits a 15-character buffer and is shown only when GetSerialNumber
            // returns 1.
            if (Panini.API.GetSerialNumber(deviceID, SN, 15) == 1)
                {
                   lblsnno.Text =  SN.ToString();
                }

                // YES mode shows the start button and the clear-track picture; in NO mode the
                // feed-polling timer is already running.
                if (schkstart.Equals("YES"))
                {
                    UpdateStatusBarText("Click Start Button to start scanning... ");
                    btnstartscan.Enabled = true;
                    btnstartscan.Visible = true;
                    pbcleartrack.Visible = true; 
                }

                
                break;

                        case 1:
                           lstMICR.Items.Add("Sorter DISCONNECTED");
                            break;


                        // New document: the endorsement text is sent for it, and the pocket number
                        // in LParam is listed.
                        case 2:                            
                            pocket = (UInt32)m.LParam.ToInt32();

                            StringBuilder Text = new StringBuilder(printertext);

                            Panini.API.SendPrinterData(deviceID, 0, lf, Text, 5, IntPtr.Zero, 0, 0);

                            
                            lstMICR.Items.Add("New Document: "+ pocket.ToString());

                            break;

                        // MICR read: up to 65 characters go into micrline and Globals.gstrMICR.
                        // This event must come before event 7, because event 7 records gstrMICR
                        // and then clears it.
                        case 3:
                            const uint CODELINELENGTH = 65;

                            StringBuilder Codeline = new StringBuilder((int)CODELINELENGTH);
                            Panini.API.GetMICRCodeline(deviceID, Codeline, CODELINELENGTH);
                            Globals.gstrMICR = Codeline.ToString();
                            lstMICR.Items.Add("MICR: " + Codeline.ToString());
                            micrline = Codeline.ToString();
                            break;

                        // Sets the pocket number given in LParam for the document, with 1 as the
                        // third argument.
                        case 4:
                            pocket = (UInt32)m.LParam.ToInt32();

                            Panini.API.SetPocket(deviceID, pocket, 1);

                            break;

                        // Track problem: NO mode stops the feed-polling timer, which scantimeload
                        // restarts after eject or clear track; YES mode stops feeding.
                        case 6:
                            if (schkstart=="NO")
                            {
                                tmpaninifeed.Stop();
                            }
                            else
                            {
                                StopFeeding();
                            }
                           
                           UpdateStatusBarText("Please Clear Track");
                            break;

                        // Images ready: the image structure is read from LParam, saved and queued,
                        // then freed.
                        case 7:                            
                            lstMICR.Items.Add("Images Ready message received.  Marshalling native data to useable format goes here");

                            Panini.ImagesStruct images = (Panini.ImagesStruct)Marshal.PtrToStructure(m.LParam, typeof(Panini.ImagesStruct));

                            UpdateStatusBarText("Scanning...");

                            // Names use a timestamp with one-second resolution.
                            DateTime currTime = DateTime.Now;
                            String dateString = currTime.ToString("yyyyMMdd-HHmmss");
                            simagefrontname = DCCAPI.mstrPath + "\\Images\\F_" + dateString + ".tif";
                            simagebackname = DCCAPI.mstrPath + "\\Images\\B_" + dateString + ".tif";

                           

                            // Index 0 is used as the front image and index 2 as the back.
                            pbfront.Image = images.GetImage(0);
                            pbfront.Image.Save(simagefrontname);                             
                            pbback.Image = images.GetImage(2);                          
                            pbfront.Update();
                            pbback.Image.Save(simagebackname);

                            imgfrontpanini = images.GetImage(0);
                             imgbackpanini = images.GetImage(2);

                            Globals.gstrFrontImageName = simagefrontname;
                            Globals.gstrBackImageName = simagebackname;
                            // The item is counted and queued before the image buffer is freed; the
                            // globals are then cleared, so the next document starts blank.
                            mlngItems++;
                            insertrecord();
                            Panini.API.FreeImagesBuffer(ref images);
                            Globals.gstrMICR = "";
                            Globals.gstrFrontImageName = "";
                            Globals.gstrBackImageName = "";

                            break;

                        // Document completed: YES mode waits one second and feeds the next one,
                        // while NO mode sends this item now.
                        case 9:
                            pocket = (UInt32)m.LParam.ToInt32();

                           lstMICR.Items.Add("Document: " + pocket + " completed.");
                            if (schkstart.Equals("YES"))
                            {
                                Thread.Sleep(1000);
                                StartFeeding();
                               lstMICR.Items.Add("process = " + pocket);
                            }
                            else
                            {
                                sendDataToServer();

                            }
                           

                            break;
                        case 10:
                            MessageBox.Show("case 10");
                            break;

                    }
                    break;

                default:
                    base.DefWndProc(ref m);
                    break;
            }
        }
        #endregion
        /// <summary>
        /// One-shot: stops itself and sends the current item once.
        /// </summary>
        private void tdisplayimage_Tick(object sender, EventArgs e)
        {
            tdisplayimage.Stop();
            sendDataToServer();
        }

        private void btnstoppanini_Click(object sender, EventArgs e)
        {
           StopFeeding();
        }


        #region CANON Scanner API

        /// <summary>
        /// Probes the Canon scanner once; later calls return while it counts as probed. On success
        /// it enables the registered controls and writes the scan parameters, including the pocket
        /// callback. On any exception it reports a cable problem and disables those controls.
        /// </summary>
        private void Probe()
        {

            if (bProbed)
            {
                return;
            }

            try
            {
                CheckStatus(Csd.ProbeEx());

                bProbed.SetProbed(true);

                if (schkstart.Equals("NO"))
                {
                    // Automatic mode also writes true to parameter 282.
                    Csd.ParSet(282, true);
                }


                StringBuilder strScannerinfo = new StringBuilder();
               
               

                Csd.GetScannerInfo(strScannerinfo);
                lblmodel.Text = strScannerinfo.ToString();

                // The serial label gets the fixed text "290", not a value read from the scanner.
                lblsnno.Text = "290";

                Csd.ParSet(2, true);
                Csd.ParSet(3, 1);
                Csd.ParSet(131, true);
                Csd.ParSet(236, false);
                Csd.ParSet(12, true);
                Csd.ParSet(22, 16);
                Csd.ParSet(270, 2);
                Csd.ParSet(269, fnDecidePocket);

                UpdateStatusBarText("Scanner Initialized");

            }
            catch (Exception)
            {
                toolStripStatus.Text = "Scanner Not initialized,Please Check The Cable";
                bProbed.SetProbed(false);
            }
        }

        /// <summary>
        /// Because SetProbed(true) runs first, Csd.Terminate is always attempted and its errors are
        /// ignored. The final SetProbed(false) disables every registered control.
        /// </summary>
        private void Terminate()
        {
            bProbed.SetProbed(true);


            if (!bProbed)
            {
                return;
            }

            try
            {
                Csd.Terminate();
            }
            catch
            {
                //ignore;
            }
            bProbed.SetProbed(false);
        }

        /// <summary>
        /// Zero means success and returns at once. For any other status, parameter 179 is read,
        /// which replaces nStatus with that call's return value; a value of 7 shows "jam", and when
        /// probed that return value is passed to GetErrorMsg.
        /// </summary>
        private void CheckStatus(int nStatus)
        {
            int nValue = 0;

            if (nStatus == 0)
            {
                return;
            }

            nStatus = Csd.ParGet(179, ref nValue);
            if (nValue == 7)
            {
                MessageBox.Show("jam");
            }




            if (bProbed)
            {
                ScanCRNet.Utility.ScanUtility.GetErrorMsg(nStatus);
            }
            else
            {
            }
        }

        /// <summary>
        /// True only when parameter 3 reads back as 1.
        /// </summary>
        private bool IsDuplex()
        {
            int Value = 0;
            CheckStatus(Csd.ParGet(3, ref Value));
            if (Value == 1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Pocket callback: only reason 4 with status 0 acts. It reads up to 70 characters of text
        /// from parameter 133 and picks the value for parameter 268: 3 if the text contains '@', 2
        /// if it is empty, 1 otherwise. So "12@34" gives 3.
        /// </summary>
        public void DecidePocket(int dwReason, int lParam, int nStatus)
        {
            if (dwReason == 4)
            {
                StringBuilder sbText = new StringBuilder(70);

                Csd.ParGet(133, sbText);

                if (nStatus == 0)
                {
                    
                    string szText = sbText.ToString();

                    if (szText.Contains("@"))
                    {
                        Csd.ParSet(268, 3);
                    }
                    else if (szText.Length == 0)
                    {
                        Csd.ParSet(268, 2);
                    }
                    else
                    {
                        Csd.ParSet(268, 1);
                    }

                    

                }
            }
        }

        #region Events
        private void OnPage(object sender, OnPageEventArgs e)
        {
            if (e != null)
            {
                ScannedItemPair itmPair = e.Pair;
            }
        }

        /// <summary>
        /// Coordinates beyond the bitmap read as white, which lets Mix walk the larger of two
        /// images.
        /// </summary>
        private static Color GetAt(Bitmap bmp, int x, int y)
        {
            if (bmp.Width <= x)
            {
                return Color.White;
            }

            if (bmp.Height <= y)
            {
                return Color.White;
            }

            return bmp.GetPixel(x, y);
        }

        private static Color MakeMixColor(Color c1, Color c2)
        {
            // Each channel is the sum of the integer halves, so 255 and 100 give 127 + 50 = 177,
            // and 255 and 255 give 254.
            return Color.FromArgb(c1.R / 2 + c2.R / 2, c1.G / 2 + c2.G / 2, c1.B / 2 + c2.B / 2);
        }

        /// <summary>
        /// The output takes the larger width and the larger height. Example: 100×50 and 80×60 give
        /// 100×60, and pixel (90, 10) mixes the first image with white. Every pixel goes through
        /// GetPixel and SetPixel.
        /// </summary>
        private static Image Mix(Image i1, Image i2)
        {
            Bitmap bmp1 = new Bitmap(i1);
            Bitmap bmp2 = new Bitmap(i2);

            Bitmap bmp3 = new Bitmap(Math.Max(bmp1.Width, bmp2.Width), Math.Max(bmp1.Height, bmp2.Height), System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            for (int Y = 0; Y < bmp3.Height; Y++)
            {
                for (int X = 0; X < bmp3.Width; X++)
                {
                    Color c1 = GetAt(bmp1, X, Y);
                    Color c2 = GetAt(bmp2, X, Y);

                    bmp3.SetPixel(X, Y, MakeMixColor(c1, c2));

                }
            }

            return bmp3;
        }

        /// <summary>
        /// Per-item Canon callback: shows and saves both sides, copies the MICR string and file
        /// names into the globals, then counts and queues the item. The queue is sent in
        /// OnScanDone.
        /// </summary>
        private void OnItem(object sender, OnePageCompletedEventArgs e)

        {

            if (e != null)
            {
                UpdateStatusBarText("Scanning...");

                simagefrontname = DCCAPI.mstrPath + "\\Images\\F" + (mlngItems + 1).ToString("C0000000") + ".tif";

                simagebackname = DCCAPI.mstrPath + "\\Images\\B" + (mlngItems + 1).ToString("C0000000") + ".tif";

                ScannedItemPair itmPair = e.Pair;
                pbfront.Image = itmPair.ItemFront.ImgResult;


                if (itmPair.ItemBack != null)
                {
                    pbback.Image = itmPair.ItemBack.ImgResult;
                    pbback.Image.Save(simagebackname);
                    imgbackpanini = itmPair.ItemBack.ImgResult;
                }

                if (itmPair.ItemFront != null)
                {

                    pbfront.Image = itmPair.ItemFront.ImgResult;
                    pbfront.Image.Save(simagefrontname);
                    imgfrontpanini = itmPair.ItemFront.ImgResult;
                    pbfront.Update();

                }
                micrline = itmPair.MicrString;

                Globals.gstrMICR = micrline;
                Globals.gstrFrontImageName = simagefrontname;
                Globals.gstrBackImageName = simagebackname;

                mlngItems++;
                insertrecord();
            }
        }

        /// <summary>
        /// On error the message is only kept in strErr. Otherwise the queued table is attached and
        /// sent, and the start button comes back. Either way bScanning is cleared, so the next scan
        /// can start.
        /// </summary>
        private void OnScanDone(object sender, ScanCompletedEventArgs e)
        {
            string strErr = string.Empty;

            if (e.Error != null)
            {
                strErr = e.Error.Message;
            }
            else
            {
                try
                {
                    dttods();
                }
                catch
                { 
                }
                if (dstempdata.Tables[0].Rows.Count > 0)
                    
                {
                
                    fromdbtoserver();
                }

                UpdateStatusBarText("Click Start Button to start scanning... ");

                btnstartscan.Enabled = true;

            }
            bScanning = false;

            

        }
        #endregion

        #region batch
        /// <summary>
        /// A new async scan starts only when no scan is running and parameter 198 reads back with
        /// status 0. Any exception is swallowed, and a failed start leaves bScanning false.
        /// </summary>
        public void canonbatch()
        {
            if (bScanning) return;
            try
            {
                bool probe = true;
                Csd.ParSet(198, probe);
                if (Csd.ParGet(198, ref probe) == 0)
                {
                    // Writes 0 to parameter 172, while the automatic feed tick writes 1.
                    CheckStatus(Csd.ParSet(172, 0));
                    bScanning = true;

                    Guid guid = Guid.NewGuid();
                    sp.DoScanAsync(guid);
                }
            }
            catch (Exception)
            {
                bScanning = false;
            }
        }
        #endregion
        
        #endregion

        private void Scan_Resize(object sender, EventArgs e)
        {
        }

        private void notifyIconCheckScanning_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }

        #region Click Label About 
        private void lblabout_Click(object sender, EventArgs e)
        {
            About about = new About();
            // Shown as a modal dialog, so scanning events wait until it closes.
            about.ShowDialog();
        }
        #endregion 

        #region Reset Screen
        /// <summary>
        /// Releases the active scanner and hands the property ID, login name and password to a new
        /// splash form marked "Reset", then hides this form.
        /// </summary>
        private void lblresetscreen_Click(object sender, EventArgs e)
        {
            frmSplash frmsplash = new frmSplash();
            try
            {
                tm.Stop();
            }
            catch
            {
            }
            if (Apiname.Equals("Panini", StringComparison.CurrentCultureIgnoreCase))
            {
                ShutDown();
            }
            else if (Apiname.Equals("Canon", StringComparison.CurrentCultureIgnoreCase))
            {
                Terminate();
            }

            frmsplash.lblresetscanner.Text = "Reset";
            frmsplash.lblpropid.Text = lblpropid.Text;
            frmsplash.lblloginname.Text = lblloginname.Text;
            frmsplash.lblpassword.Text = lblpassword.Text;
            frmsplash.Show();
            this.Hide();
        }

        /// <summary>
        /// Invalidate followed by Update repaints at once, which matters because many callers then
        /// block the UI thread with Sleep or long loops.
        /// </summary>
        private void UpdateStatusBarText(string text)
        {
            toolStripStatus.Text = text;
            statusStrip1.Invalidate();
            statusStrip1.Update();

        }
        private void btneject_EnabledChanged(object sender, EventArgs e)
        {
            if (btneject.Enabled == false)
            {
                btneject.Image = global::ZenroZo.Properties.Resources.ct_grey;
            }
            else
            {
                btneject.Image = global::ZenroZo.Properties.Resources.ct_yellow;
            }

        }

        private void btnexit_EnabledChanged(object sender, EventArgs e)
        {
            if (btnexit.Enabled == false)
            {
                btnexit.Image = global::ZenroZo.Properties.Resources.exit_grey;
            }
            else
            {
                btnexit.Image = global::ZenroZo.Properties.Resources.exit_red;
            }
        }

        /// <summary>
        /// Keeps the start button's visibility tied to its Enabled state when this handler is
        /// attached.
        /// </summary>
        private void btnstartscan_EnabledChanged(object sender, EventArgs e)
        {
            if (btnstartscan.Enabled == false)
            {
                btnstartscan.Visible = false;
                btnstartscan.Update();
            }
            else
            {
                btnstartscan.Visible = true;
            }
        }
        #endregion

        #region Save Data To Database
        /// <summary>
        /// Adds one row with status "Scanned" to the ScanChecks table through OLE DB, using the
        /// MICR and image names from Globals; any error is shown in a message box.
        /// </summary>
        public void SaveDataToDB()
        {
            

            DataSet ds = new DataSet();
            try
            {

                using (OleDbConnection Conn = new OleDbConnection(strconndb))
                {
                    Conn.Open();
                    // The whole table is loaded to get its schema. AddWithKey brings in key
                    // information, and the command builder then generates the INSERT that Update
                    // runs for the new row.
                    OleDbDataAdapter da = new OleDbDataAdapter("SELECT * FROM ScanChecks", Conn);
                    OleDbCommandBuilder cb = new OleDbCommandBuilder(da);
                    da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                    da.Fill(ds, "ScanChecks");
                    DataRow dr = ds.Tables["ScanChecks"].NewRow();

                    dr["Status"] = "Scanned";
                    dr["RAW_MICR"] = Globals.gstrMICR;
                    dr["FrontImageName"] = Globals.gstrFrontImageName;
                    dr["BackImageName"] = Globals.gstrBackImageName;


                    ds.Tables["ScanChecks"].Rows.Add(dr);
                    da.Update(ds, "ScanChecks");
                    Conn.Close();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
        #endregion

        #region from db to server
        /// <summary>
        /// Sends every queued dtTemp row in order, showing each front image and setting dbrecid,
        /// the file names and micrline before calling sendDataToServer. Rows.Count is read on every
        /// pass, so when updatedbrec or a DCC, Panini or Canon YES-mode failure clears the table,
        /// the loop ends early.
        /// </summary>
        public void fromdbtoserver()
        {

            for (int i = 0; i < dstempdata.Tables[0].Rows.Count; i++)
            {
                
                dbrecid = Convert.ToInt32(dstempdata.Tables[0].Rows[i]["ID"].ToString());

                simagefrontname = dstempdata.Tables[0].Rows[i]["FrontImageName"].ToString();
                // The previous image is disposed first, which releases its file lock.
                if (pbfront.Image != null) pbfront.Image.Dispose();
                pbfront.Image = Image.FromFile(simagefrontname);
                this.pbfront.Invalidate();
                pbfront.Update();
                pbfront.Refresh();
                    
                simagebackname = dstempdata.Tables[0].Rows[i]["BackImageName"].ToString();
                micrline = dstempdata.Tables[0].Rows[i]["RAW_MICR"].ToString();

                btnstartscan.Text = "&Stop Scan";
                sendDataToServer();
            }
            // Both outcomes reset the button and detach dtTemp from dstempdata, so the next dttods
            // call can add it back.
            if (dcciscompleted)
            {
                UpdateStatusBarText("Click Start Button to start scanning... ");
                btnstartscan.Text = "Start Scanning";
                btnstartscan.Enabled = true;
                btnstartscan.Visible = true;
                dstempdata.Tables.Remove(dtTemp);
                dstempdata.AcceptChanges();
            }
            else
            {
                UpdateStatusBarText("Click Start Button to start scanning... ");
                btnstartscan.Text = "Start Scanning";
                btnstartscan.Enabled = true;
                btnstartscan.Visible = true;
                dstempdata.Tables.Remove(dtTemp);
                dstempdata.AcceptChanges();
            }

        }
        #endregion

        #region updatedbrec(int id)
        /// <summary>
        /// Marks the row with the matching ID as "Send". When that row is the last one, both the
        /// DataSet and dtTemp are cleared. Example: with IDs 0, 1 and 2, sending ID 2 empties the
        /// table.
        /// </summary>
        public void updatedbrec(int id)
        {
            for (int i = 0; i < dstempdata.Tables[0].Rows.Count; i++)
            {
                
                if (id == Convert.ToInt32(dstempdata.Tables[0].Rows[i]["ID"].ToString()))
                {
                    dstempdata.Tables[0].Rows[i]["Status"] = "Send";
                    if (i==dstempdata.Tables[0].Rows.Count-1)
                    {
                        dstempdata.Clear();
                        dtTemp.Clear();
                    }
                }
            }
            dstempdata.AcceptChanges();

        }
        #endregion
        #region createtable
        /// <summary>
        /// The ID column auto-increments from the DataColumn default seed of 0 in steps of 1. The
        /// new table is not attached to dstempdata here.
        /// </summary>
        public void createtable()
        {
            dstempdata = new DataSet();
            dtTemp = new DataTable("TempDB");
            DataColumn cid = new DataColumn("ID");
            cid.DataType = System.Type.GetType("System.Int32");
            cid.AutoIncrement = true;
            dtTemp.Columns.Add(cid);

            dtTemp.Columns.Add(new DataColumn("RAW_MICR", typeof(string)));

            dtTemp.Columns.Add(new DataColumn("FrontImageName", typeof(string)));

            dtTemp.Columns.Add(new DataColumn("BackImageName", typeof(string)));

            dtTemp.Columns.Add(new DataColumn("Status", typeof(string)));
        }
        #endregion

        #region insertrecord
        /// <summary>
        /// Reads the current item from Globals, so callers set gstrMICR and both image names before
        /// calling; ID is filled in automatically.
        /// </summary>
        public void insertrecord()
        {         
            DataRow dr = dtTemp.NewRow();
            dr["RAW_MICR"] = Globals.gstrMICR;
            dr["FrontImageName"] = Globals.gstrFrontImageName;
            dr["BackImageName"] = Globals.gstrBackImageName;
            dr["Status"] = "Scanned";
            dtTemp.Rows.Add(dr);
        }
        #endregion

        #region dttods
        /// <summary>
        /// Throws ArgumentException if dtTemp is already in dstempdata; the callers wrap it in
        /// try/catch.
        /// </summary>
        public void dttods()
        {
            dstempdata.Tables.Add(dtTemp);
        }
        #endregion

        #region panini clear track btn in form
        /// <summary>
        /// Clears the track for each back end. It disables the picture and the start button first
        /// and enables them again after the device call, which for DCC includes a 2.5 s blocking
        /// wait.
        /// </summary>
        private void pbcleartrack_Click(object sender, EventArgs e)
        {
            pbcleartrack.Enabled = false;
            btnstartscan.Enabled = false;
            if (Apiname.Equals("DCC", StringComparison.CurrentCultureIgnoreCase))
            {


                DCCAPI.BUICEjectDocument();
                Thread.Sleep(2500);
                UpdateStatusBarText("Click Start Button to start scanning... ");
                pbcleartrack.Enabled = true;
                btnstartscan.Enabled = true;
                btnstartscan.Visible = true;
                if (schkstart == "NO")
                {
                    stopdccerrorcode = 1007;
                    btnstartscan_Click(sender, e);

                }
            }

            else if (Apiname.Equals("Panini", StringComparison.CurrentCultureIgnoreCase))
            {
                Panini.API.FreeTrack(deviceID, 1);
                pbcleartrack.Enabled = true;
                if (schkstart == "NO")
                {
                    scantimeload();
                }
                else
                {
                    UpdateStatusBarText("Click Start Button to start scanning... ");
                    btnstartscan.Enabled = true;
                    btnstartscan.Visible = true;

                }

            }
            else if (Apiname.Equals("Canon",StringComparison.CurrentCultureIgnoreCase))
            {
                // For Canon, clearing the track is only a write of 1 to parameter 176. The buttons
                // disabled above are enabled again after it.
                ScanCRNet.Csd.ParSet (176, 1);
                pbcleartrack.Enabled = true;
                btnstartscan.Enabled = true;
            }

        }


        #endregion

        #region enable and disable picture boxes
        /// <summary>
        /// Swaps in the pressed-look image while the picture is disabled, and the normal image when
        /// it is enabled again.
        /// </summary>
        private void pbcleartrack_EnabledChanged(object sender, EventArgs e)
        {
            if (pbcleartrack.Enabled==false)
            {
                this.pbcleartrack.Image = global::ZenroZo.Properties.Resources.ClearTrack_down;
                this.pbcleartrack.Update();
            }
            else
            {
                this.pbcleartrack.Image = global::ZenroZo.Properties.Resources.ClearTrack;
                this.pbcleartrack.Update();
            }
            
        }

        #endregion

        #region click picture box Exit
        /// <summary>
        /// Same shutdown sequence as btnexit_Click and FormClosed.
        /// </summary>
        private void pbexit_Click(object sender, EventArgs e)
        {
            {

                try
                {
                    tm.Stop();
                }
                catch
                {
                }
                if (Apiname.Equals("Panini", StringComparison.CurrentCultureIgnoreCase))
                {
                    ShutDown();
                }
                else if (Apiname.Equals("Canon", StringComparison.CurrentCultureIgnoreCase))
                {
                    Terminate();
                }
                Environment.Exit(0);
            }

        }
        #endregion

        #region enable and disable picture box exit
        private void pbexit_EnabledChanged(object sender, EventArgs e)
        {
            if (pbexit.Enabled == false)
            {
                this.pbexit.Image = global::ZenroZo.Properties.Resources.Exit_down;
                this.pbexit.Update();
            }
            else
            {
                this.pbexit.Image = global::ZenroZo.Properties.Resources.Exit;
                this.pbexit.Update();
            }

        }
        #endregion

        #region Clean MICR LINE 
        /// <summary>
        /// Trims and lower-cases the line, then maps ':' to 't', '&lt;' and 'u' to 'o', ';' and '$'
        /// to 'a', and '=' and '-' to 'd'. Each swap is one character for one, so the loop index
        /// stays valid. Example: " 12:34&lt;5; " becomes "12t34o5a".
        /// </summary>
        public string CleanMICRLine(string strmicrline)
        {
            strmicrline = strmicrline.Trim();
            strmicrline = strmicrline.ToLower();
            for (int i = 0; i < strmicrline.Length; i++)
            {
                if (strmicrline[i].ToString() == ":")
                {
                    strmicrline = strmicrline.Replace(":", "t");
                }
                else if (strmicrline[i].ToString() == "<" || strmicrline[i].ToString() == "u")
                {
                    strmicrline = strmicrline.Replace("<", "o");
                    strmicrline = strmicrline.Replace("u", "o");
                }
                else if (strmicrline[i].ToString() == ";" || strmicrline[i].ToString() == "$")
                {
                    strmicrline = strmicrline.Replace(";", "a");
                    strmicrline = strmicrline.Replace("$", "a");
                }
                else if (strmicrline[i].ToString() == "=" || strmicrline[i].ToString() == "-")
                {
                    strmicrline = strmicrline.Replace("=", "d");
                    strmicrline = strmicrline.Replace("-", "d");
                }
                else if (strmicrline[i].ToString() == ":")
                {
                    strmicrline = strmicrline.Replace(":", "t");
                }
            }
            return strmicrline;
        }
        #endregion

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 640×516 client area with most diagnostic controls hidden and opBatchscan
        /// checked. Only Click handlers and the EnabledChanged handlers of pbcleartrack and pbexit
        /// are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Scan));
            this.label1 = new System.Windows.Forms.Label();
            this.rtxtstatus = new System.Windows.Forms.RichTextBox();
            this.opBatchscan = new System.Windows.Forms.RadioButton();
            this.opAutoScan = new System.Windows.Forms.RadioButton();
            this.lstMICR = new System.Windows.Forms.ListBox();
            this.label7 = new System.Windows.Forms.Label();
            this.Text3 = new System.Windows.Forms.TextBox();
            this.Text2 = new System.Windows.Forms.TextBox();
            this.Text1 = new System.Windows.Forms.TextBox();
            this.Label6 = new System.Windows.Forms.Label();
            this.Label5 = new System.Windows.Forms.Label();
            this.lblpropid = new System.Windows.Forms.Label();
            this.lblloginname = new System.Windows.Forms.Label();
            this.lblsnno = new System.Windows.Forms.Label();
            this.lblmodel = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btneject = new System.Windows.Forms.Button();
            this.lblErr = new System.Windows.Forms.RichTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblabout = new System.Windows.Forms.Label();
            this.lblsettings = new System.Windows.Forms.Label();
            this.lblresetscreen = new System.Windows.Forms.Label();
            this.lblpassword = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblscannermsg = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnsend = new System.Windows.Forms.Button();
            this.lbllogname = new System.Windows.Forms.Label();
            this.pbcleartrack = new System.Windows.Forms.PictureBox();
            this.pbexit = new System.Windows.Forms.PictureBox();
            this.button1 = new System.Windows.Forms.Button();
            this.pbback = new System.Windows.Forms.PictureBox();
            this.btnstoppanini = new System.Windows.Forms.Button();
            this.btnexit = new System.Windows.Forms.Button();
            this.btnstartscan = new System.Windows.Forms.Button();
            this.pbfront = new System.Windows.Forms.PictureBox();
            this.pblogo = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbcleartrack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbexit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbback)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbfront)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pblogo)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(493, 141);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 15);
            this.label1.TabIndex = 3;
            this.label1.Text = "label1";
            this.label1.Visible = false;
            // 
            // rtxtstatus
            // 
            this.rtxtstatus.Location = new System.Drawing.Point(10, 328);
            this.rtxtstatus.Name = "rtxtstatus";
            this.rtxtstatus.ReadOnly = true;
            this.rtxtstatus.Size = new System.Drawing.Size(61, 31);
            this.rtxtstatus.TabIndex = 168;
            this.rtxtstatus.Text = "";
            this.rtxtstatus.Visible = false;
            // 
            // opBatchscan
            // 
            this.opBatchscan.BackColor = System.Drawing.Color.LightGray;
            this.opBatchscan.Checked = true;
            this.opBatchscan.Cursor = System.Windows.Forms.Cursors.Default;
            this.opBatchscan.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.opBatchscan.ForeColor = System.Drawing.SystemColors.ControlText;
            this.opBatchscan.Location = new System.Drawing.Point(20, 69);
            this.opBatchscan.Name = "opBatchscan";
            this.opBatchscan.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.opBatchscan.Size = new System.Drawing.Size(61, 39);
            this.opBatchscan.TabIndex = 172;
            this.opBatchscan.TabStop = true;
            this.opBatchscan.Text = "Batch Scan";
            this.opBatchscan.UseVisualStyleBackColor = false;
            this.opBatchscan.Visible = false;
            this.opBatchscan.CheckedChanged += new System.EventHandler(this.opBatchscan_CheckedChanged);
            // 
            // opAutoScan
            // 
            this.opAutoScan.BackColor = System.Drawing.Color.LightGray;
            this.opAutoScan.Cursor = System.Windows.Forms.Cursors.Default;
            this.opAutoScan.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.opAutoScan.ForeColor = System.Drawing.SystemColors.ControlText;
            this.opAutoScan.Location = new System.Drawing.Point(20, 114);
            this.opAutoScan.Name = "opAutoScan";
            this.opAutoScan.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.opAutoScan.Size = new System.Drawing.Size(61, 35);
            this.opAutoScan.TabIndex = 173;
            this.opAutoScan.TabStop = true;
            this.opAutoScan.Text = "Drop Feed";
            this.opAutoScan.UseVisualStyleBackColor = false;
            this.opAutoScan.Visible = false;
            this.opAutoScan.CheckedChanged += new System.EventHandler(this.opAutoScan_CheckedChanged);
            // 
            // lstMICR
            // 
            this.lstMICR.BackColor = System.Drawing.SystemColors.Window;
            this.lstMICR.Cursor = System.Windows.Forms.Cursors.Default;
            this.lstMICR.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstMICR.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lstMICR.IntegralHeight = false;
            this.lstMICR.ItemHeight = 14;
            this.lstMICR.Location = new System.Drawing.Point(481, 109);
            this.lstMICR.Name = "lstMICR";
            this.lstMICR.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lstMICR.Size = new System.Drawing.Size(147, 36);
            this.lstMICR.TabIndex = 174;
            this.lstMICR.Visible = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.SystemColors.Control;
            this.label7.Cursor = System.Windows.Forms.Cursors.Default;
            this.label7.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label7.Location = new System.Drawing.Point(543, 45);
            this.label7.Name = "label7";
            this.label7.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label7.Size = new System.Drawing.Size(39, 14);
            this.label7.TabIndex = 180;
            this.label7.Text = "label7";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.label7.Visible = false;
            // 
            // Text3
            // 
            this.Text3.AcceptsReturn = true;
            this.Text3.BackColor = System.Drawing.SystemColors.Window;
            this.Text3.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.Text3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Text3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.Text3.Location = new System.Drawing.Point(545, 73);
            this.Text3.MaxLength = 6;
            this.Text3.Name = "Text3";
            this.Text3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Text3.Size = new System.Drawing.Size(48, 22);
            this.Text3.TabIndex = 179;
            this.Text3.Text = "Text3";
            this.Text3.Visible = false;
            // 
            // Text2
            // 
            this.Text2.AcceptsReturn = true;
            this.Text2.BackColor = System.Drawing.SystemColors.Window;
            this.Text2.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.Text2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Text2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.Text2.Location = new System.Drawing.Point(1062, 117);
            this.Text2.MaxLength = 0;
            this.Text2.Name = "Text2";
            this.Text2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Text2.Size = new System.Drawing.Size(49, 22);
            this.Text2.TabIndex = 176;
            this.Text2.Visible = false;
            // 
            // Text1
            // 
            this.Text1.AcceptsReturn = true;
            this.Text1.BackColor = System.Drawing.SystemColors.Window;
            this.Text1.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.Text1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Text1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.Text1.Location = new System.Drawing.Point(480, 73);
            this.Text1.MaxLength = 6;
            this.Text1.Name = "Text1";
            this.Text1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Text1.Size = new System.Drawing.Size(48, 22);
            this.Text1.TabIndex = 175;
            this.Text1.Text = "Text1";
            this.Text1.Visible = false;
            // 
            // Label6
            // 
            this.Label6.AutoSize = true;
            this.Label6.BackColor = System.Drawing.SystemColors.Control;
            this.Label6.Cursor = System.Windows.Forms.Cursors.Default;
            this.Label6.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Label6.Location = new System.Drawing.Point(1059, 90);
            this.Label6.Name = "Label6";
            this.Label6.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Label6.Size = new System.Drawing.Size(40, 14);
            this.Label6.TabIndex = 178;
            this.Label6.Text = "Count";
            this.Label6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Label6.Visible = false;
            // 
            // Label5
            // 
            this.Label5.AutoSize = true;
            this.Label5.BackColor = System.Drawing.SystemColors.Control;
            this.Label5.Cursor = System.Windows.Forms.Cursors.Default;
            this.Label5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Label5.Location = new System.Drawing.Point(478, 45);
            this.Label5.Name = "Label5";
            this.Label5.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Label5.Size = new System.Drawing.Size(43, 14);
            this.Label5.TabIndex = 177;
            this.Label5.Text = "Label5";
            this.Label5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Label5.Visible = false;
            // 
            // lblpropid
            // 
            this.lblpropid.AutoSize = true;
            this.lblpropid.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblpropid.Location = new System.Drawing.Point(295, 109);
            this.lblpropid.Name = "lblpropid";
            this.lblpropid.Size = new System.Drawing.Size(61, 16);
            this.lblpropid.TabIndex = 181;
            this.lblpropid.Text = "lblpropid";
            // 
            // lblloginname
            // 
            this.lblloginname.AutoSize = true;
            this.lblloginname.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblloginname.Location = new System.Drawing.Point(295, 140);
            this.lblloginname.Name = "lblloginname";
            this.lblloginname.Size = new System.Drawing.Size(84, 16);
            this.lblloginname.TabIndex = 182;
            this.lblloginname.Text = "Login Name:";
            // 
            // lblsnno
            // 
            this.lblsnno.AutoSize = true;
            this.lblsnno.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblsnno.Location = new System.Drawing.Point(17, 43);
            this.lblsnno.Name = "lblsnno";
            this.lblsnno.Size = new System.Drawing.Size(45, 16);
            this.lblsnno.TabIndex = 184;
            this.lblsnno.Text = "label3";
            this.lblsnno.Visible = false;
            // 
            // lblmodel
            // 
            this.lblmodel.AutoSize = true;
            this.lblmodel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblmodel.Location = new System.Drawing.Point(414, 141);
            this.lblmodel.Name = "lblmodel";
            this.lblmodel.Size = new System.Drawing.Size(60, 16);
            this.lblmodel.TabIndex = 183;
            this.lblmodel.Text = "lblmodel";
            this.lblmodel.Visible = false;
            // 
            // btneject
            // 
            this.btneject.BackColor = System.Drawing.Color.SlateGray;
            this.btneject.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btneject.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btneject.ForeColor = System.Drawing.Color.White;
            this.btneject.Image = global::ZenroZo.Properties.Resources.ct_yellow;
            this.btneject.Location = new System.Drawing.Point(110, 393);
            this.btneject.Name = "btneject";
            this.btneject.Size = new System.Drawing.Size(22, 33);
            this.btneject.TabIndex = 171;
            this.toolTip1.SetToolTip(this.btneject, "\"Click To Eject Any Document Currently In Scaneer Track");
            this.btneject.UseVisualStyleBackColor = false;
            this.btneject.Visible = false;
            this.btneject.Click += new System.EventHandler(this.btneject_Click);
            // 
            // lblErr
            // 
            this.lblErr.BackColor = System.Drawing.Color.LightGray;
            this.lblErr.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblErr.ForeColor = System.Drawing.Color.Red;
            this.lblErr.Location = new System.Drawing.Point(95, 111);
            this.lblErr.Name = "lblErr";
            this.lblErr.Size = new System.Drawing.Size(55, 34);
            this.lblErr.TabIndex = 185;
            this.lblErr.Text = "lblerr";
            this.lblErr.Visible = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel1.Controls.Add(this.lblabout);
            this.panel1.Controls.Add(this.lblsettings);
            this.panel1.Location = new System.Drawing.Point(1, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1057, 26);
            this.panel1.TabIndex = 186;
            // 
            // lblabout
            // 
            this.lblabout.AutoSize = true;
            this.lblabout.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblabout.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblabout.Location = new System.Drawing.Point(77, 6);
            this.lblabout.Name = "lblabout";
            this.lblabout.Size = new System.Drawing.Size(43, 16);
            this.lblabout.TabIndex = 189;
            this.lblabout.Text = "About";
            this.lblabout.Click += new System.EventHandler(this.lblabout_Click);
            // 
            // lblsettings
            // 
            this.lblsettings.AutoSize = true;
            this.lblsettings.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblsettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblsettings.Location = new System.Drawing.Point(6, 6);
            this.lblsettings.Name = "lblsettings";
            this.lblsettings.Size = new System.Drawing.Size(56, 16);
            this.lblsettings.TabIndex = 188;
            this.lblsettings.Text = "Settings";
            this.lblsettings.Click += new System.EventHandler(this.lblsettings_Click);
            // 
            // lblresetscreen
            // 
            this.lblresetscreen.AutoSize = true;
            this.lblresetscreen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblresetscreen.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblresetscreen.Location = new System.Drawing.Point(7, 393);
            this.lblresetscreen.Name = "lblresetscreen";
            this.lblresetscreen.Size = new System.Drawing.Size(97, 16);
            this.lblresetscreen.TabIndex = 187;
            this.lblresetscreen.Text = "Reset Scanner";
            this.lblresetscreen.Visible = false;
            this.lblresetscreen.Click += new System.EventHandler(this.lblresetscreen_Click);
            // 
            // lblpassword
            // 
            this.lblpassword.AutoSize = true;
            this.lblpassword.Location = new System.Drawing.Point(414, 109);
            this.lblpassword.Name = "lblpassword";
            this.lblpassword.Size = new System.Drawing.Size(62, 13);
            this.lblpassword.TabIndex = 187;
            this.lblpassword.Text = "lblpassword";
            this.lblpassword.Visible = false;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 494);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(640, 22);
            this.statusStrip1.TabIndex = 189;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatus
            // 
            this.toolStripStatus.Name = "toolStripStatus";
            this.toolStripStatus.Size = new System.Drawing.Size(13, 17);
            this.toolStripStatus.Text = "  ";
            // 
            // lblscannermsg
            // 
            this.lblscannermsg.AutoSize = true;
            this.lblscannermsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblscannermsg.Location = new System.Drawing.Point(74, 112);
            this.lblscannermsg.Name = "lblscannermsg";
            this.lblscannermsg.Size = new System.Drawing.Size(0, 16);
            this.lblscannermsg.TabIndex = 190;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(205, 109);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 16);
            this.label2.TabIndex = 193;
            this.label2.Text = "Property ID: ";
            // 
            // btnsend
            // 
            this.btnsend.BackColor = System.Drawing.Color.SlateGray;
            this.btnsend.ForeColor = System.Drawing.Color.White;
            this.btnsend.Location = new System.Drawing.Point(95, 141);
            this.btnsend.Name = "btnsend";
            this.btnsend.Size = new System.Drawing.Size(75, 23);
            this.btnsend.TabIndex = 167;
            this.btnsend.Text = "SEND";
            this.btnsend.UseVisualStyleBackColor = false;
            this.btnsend.Visible = false;
            this.btnsend.Click += new System.EventHandler(this.btnsend_Click);
            // 
            // lbllogname
            // 
            this.lbllogname.AutoSize = true;
            this.lbllogname.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbllogname.Location = new System.Drawing.Point(205, 140);
            this.lbllogname.Name = "lbllogname";
            this.lbllogname.Size = new System.Drawing.Size(84, 16);
            this.lbllogname.TabIndex = 194;
            this.lbllogname.Text = "Login Name:";
            // 
            // pbcleartrack
            // 
            this.pbcleartrack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbcleartrack.Image = global::ZenroZo.Properties.Resources.ClearTrack;
            this.pbcleartrack.Location = new System.Drawing.Point(12, 432);
            this.pbcleartrack.Name = "pbcleartrack";
            this.pbcleartrack.Size = new System.Drawing.Size(131, 50);
            this.pbcleartrack.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbcleartrack.TabIndex = 197;
            this.pbcleartrack.TabStop = false;
            this.pbcleartrack.EnabledChanged += new System.EventHandler(this.pbcleartrack_EnabledChanged);
            this.pbcleartrack.Click += new System.EventHandler(this.pbcleartrack_Click);
            // 
            // pbexit
            // 
            this.pbexit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbexit.Image = global::ZenroZo.Properties.Resources.Exit;
            this.pbexit.Location = new System.Drawing.Point(506, 432);
            this.pbexit.Name = "pbexit";
            this.pbexit.Size = new System.Drawing.Size(122, 50);
            this.pbexit.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbexit.TabIndex = 196;
            this.pbexit.TabStop = false;
            this.pbexit.EnabledChanged += new System.EventHandler(this.pbexit_EnabledChanged);
            this.pbexit.Click += new System.EventHandler(this.pbexit_Click);
            // 
            // button1
            // 
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(168, 402);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(118, 26);
            this.button1.TabIndex = 195;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            // 
            // pbback
            // 
            this.pbback.Location = new System.Drawing.Point(568, 155);
            this.pbback.Name = "pbback";
            this.pbback.Size = new System.Drawing.Size(60, 24);
            this.pbback.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbback.TabIndex = 192;
            this.pbback.TabStop = false;
            this.pbback.Visible = false;
            // 
            // btnstoppanini
            // 
            this.btnstoppanini.BackColor = System.Drawing.Color.SlateGray;
            this.btnstoppanini.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnstoppanini.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnstoppanini.ForeColor = System.Drawing.Color.White;
            this.btnstoppanini.Image = global::ZenroZo.Properties.Resources.mak_btn_gry;
            this.btnstoppanini.Location = new System.Drawing.Point(593, 289);
            this.btnstoppanini.Name = "btnstoppanini";
            this.btnstoppanini.Size = new System.Drawing.Size(35, 20);
            this.btnstoppanini.TabIndex = 191;
            this.btnstoppanini.Text = "Stop Scanning";
            this.btnstoppanini.UseVisualStyleBackColor = false;
            this.btnstoppanini.Visible = false;
            this.btnstoppanini.Click += new System.EventHandler(this.btnstoppanini_Click);
            // 
            // btnexit
            // 
            this.btnexit.BackColor = System.Drawing.Color.SlateGray;
            this.btnexit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnexit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnexit.ForeColor = System.Drawing.Color.White;
            this.btnexit.Image = global::ZenroZo.Properties.Resources.exit_red;
            this.btnexit.Location = new System.Drawing.Point(354, 393);
            this.btnexit.Name = "btnexit";
            this.btnexit.Size = new System.Drawing.Size(54, 16);
            this.btnexit.TabIndex = 188;
            this.btnexit.UseVisualStyleBackColor = false;
            this.btnexit.Visible = false;
            this.btnexit.Click += new System.EventHandler(this.btnexit_Click);
            // 
            // btnstartscan
            // 
            this.btnstartscan.BackColor = System.Drawing.Color.SlateGray;
            this.btnstartscan.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnstartscan.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnstartscan.ForeColor = System.Drawing.Color.White;
            this.btnstartscan.Image = global::ZenroZo.Properties.Resources.Scan_Green_Blank;
            this.btnstartscan.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnstartscan.Location = new System.Drawing.Point(248, 432);
            this.btnstartscan.Name = "btnstartscan";
            this.btnstartscan.Size = new System.Drawing.Size(157, 48);
            this.btnstartscan.TabIndex = 169;
            this.btnstartscan.Text = "Start Scanning";
            this.btnstartscan.UseVisualStyleBackColor = false;
            this.btnstartscan.Click += new System.EventHandler(this.btnstartscan_Click);
            // 
            // pbfront
            // 
            this.pbfront.BackColor = System.Drawing.Color.White;
            this.pbfront.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbfront.Location = new System.Drawing.Point(87, 178);
            this.pbfront.Name = "pbfront";
            this.pbfront.Size = new System.Drawing.Size(475, 209);
            this.pbfront.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbfront.TabIndex = 1;
            this.pbfront.TabStop = false;
            // 
            // pblogo
            // 
            this.pblogo.Image = global::ZenroZo.Properties.Resources.ZenroZoning_Logo;
            this.pblogo.Location = new System.Drawing.Point(143, 34);
            this.pblogo.Name = "pblogo";
            this.pblogo.Size = new System.Drawing.Size(342, 53);
            this.pblogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pblogo.TabIndex = 0;
            this.pblogo.TabStop = false;
            // 
            // Scan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(640, 516);
            this.Controls.Add(this.pbcleartrack);
            this.Controls.Add(this.pbexit);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.lbllogname);
            this.Controls.Add(this.lblresetscreen);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.pbback);
            this.Controls.Add(this.btnstoppanini);
            this.Controls.Add(this.lblscannermsg);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnexit);
            this.Controls.Add(this.lblpassword);
            this.Controls.Add(this.btneject);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblErr);
            this.Controls.Add(this.lblsnno);
            this.Controls.Add(this.lblmodel);
            this.Controls.Add(this.lblloginname);
            this.Controls.Add(this.lblpropid);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.Text3);
            this.Controls.Add(this.Text2);
            this.Controls.Add(this.Text1);
            this.Controls.Add(this.Label6);
            this.Controls.Add(this.Label5);
            this.Controls.Add(this.lstMICR);
            this.Controls.Add(this.opAutoScan);
            this.Controls.Add(this.opBatchscan);
            this.Controls.Add(this.btnstartscan);
            this.Controls.Add(this.rtxtstatus);
            this.Controls.Add(this.btnsend);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pbfront);
            this.Controls.Add(this.pblogo);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Scan";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " ";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Scan_FormClosed);
            this.Load += new System.EventHandler(this.Scan_Load);
            this.Resize += new System.EventHandler(this.Scan_Resize);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbcleartrack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbexit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbback)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbfront)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pblogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Values for the current item, shared across the class: the scan paths write them, and
        /// insertrecord and SaveDataToDB read them; the Panini image event clears them after
        /// queueing.
        /// </summary>
        public static class Globals
        {
            public static string gstrMICR;
            public static string gstrFrontImageName;
            public static string gstrBackImageName;
            public static string gstrStatus;
        }
    }
}
