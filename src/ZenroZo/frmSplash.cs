/*
 * Runs the program's startup once the splash form is shown: a one-shot 300 ms timer sets the
 * program directory, clears the images folder, sends a HEAD request to the configured URL and
 * reads Settings.INI to choose a scanner interface. The interface name from the settings picks one
 * of three paths: DCCAPI initialisation, API.StartUp with a serial-number poll, or Csd probing
 * through Probe and CheckStatus, which share the bProbed and canonstat state. On success the form
 * opens Login, or Scan when lblresetscanner reads "Reset", and hides itself. Most failures show a
 * message, append a coded line to Errors.log and open Setting with lblfrmsplash set to
 * "fromsplash".
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using ZenroZo;
using Galvodor.AppCode;
using Panini;
using System.Threading;
using System.Diagnostics;
using ScanCRNet;
using ScanCRNet.GUI;
using ScanCRNet.Base;
using ScanCRNet.Utility;


namespace ZenroZo
{
	public partial class frmSplash : Form
	{
		/// <summary>
		/// Name returned by appd.getapilist(); it is compared without regard to case against "DCC",
		/// "panini" and "Canon", and any other value leads to the Setting form.
		/// </summary>
		private string Apiname;
		System.Windows.Forms.Timer t;
		System.Windows.Forms.Timer chkpscan;
		private int countsno = 0;

		/// <summary>
		/// WM_APP (0x8000) plus 10, that is 0x800A; it is passed together with this form's window
		/// handle to API.StartUp.
		/// </summary>
		public const int WM_PANINI = (0x8000 + 10);
		/// <summary>
		/// Zero means no device; StartUp only works while this is below 1, and ShutDown only acts
		/// while it is above 0.
		/// </summary>
		uint deviceID = 0;
		private LogFont lf;

		public const uint VXEngine = 0;
		public const uint IDEngine = 2;
		uint currentEngine = VXEngine;

		private static LPFNSCANCALLBACK fnDecidePocket = null;

		private bool bScanning = false;
		private bool GoodScan = false;

		private string strconndb;
		private string canonstat;

		public frmSplash()
		{
			InitializeComponent();
            this.BackColor = Color.FromArgb(212, 222, 191);
			lblappname.Text = appd.getappname();
			version.Text = "Version: " + Application.ProductVersion;
		}

		AppDetails appd = new AppDetails();
		ScanPage sp = new ScanPage();
		/// <summary>
		/// Defers the startup work to a timer tick, so it runs on the UI thread about 300 ms after
		/// the form is first displayed.
		/// </summary>
		private void Splash_Shown(object sender, System.EventArgs e)
		{
			t = new System.Windows.Forms.Timer();
			t.Interval = 300;
			t.Start();
			t.Tick += new System.EventHandler(tmr_Tick);
		}

		string schkstarts = "";
		private void tmr_Tick(System.Object sender, System.EventArgs e)
		{
			// Stopping first makes the timer fire once; otherwise the tick would rerun every 300
			// ms, including while the message boxes below pump messages.
			t.Stop();
			// Every later path (Errors.log, DCC.ini, Settings.INI, TempDB.mdb) is built from this
			// value, so none of them is valid before this tick runs.
			DCCAPI.mstrPath = System.IO.Path.GetDirectoryName(Application.ExecutablePath);

			strconndb = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + DCCAPI.mstrPath + "\\TempDB.mdb";
			string url = INIFile.ReadValue("ScannerDetail", "URL Data", DCCAPI.mstrPath + "\\Settings.INI");
			// Kept in a field because Probe reads it later when setting up the Canon path.
			schkstarts = INIFile.ReadValue("ScannerDetail", "Enable Start Button", DCCAPI.mstrPath + "\\Settings.INI");
			string selectDevice;


			try//delete all the files in the images folder on every startup.
			{
				foreach (string file in Directory.GetFiles(DCCAPI.mstrPath + "\\images\\"))
				{
					File.Delete(file);
				}
			}
			catch { }

			try
			{
				// Forces TLS 1.2 for the check; HEAD fetches headers only, and an unreachable host
				// or an error status makes GetResponse throw, which ends startup in the catch.
				System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
				HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
				request.Method = "HEAD";
				using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
				{
				}
			}
			catch
			{
				MessageBox.Show("      Dorbetra connection could not be reached");
				// Nothing more runs on this tick: no scanner is started and no next form opens.
				this.Close();
				return;
			}
			selectDevice = INIFile.ReadValue("ScannerDetail", "Device", DCCAPI.mstrPath + "\\Settings.INI");
			//If Found File settingfile.ini
			if (System.IO.File.Exists(DCCAPI.mstrPath + "\\Settings.INI"))
			{
				//check wether a setting is done or not
				if (INIFile.ReadValue("ScannerDetail", "LoginName", DCCAPI.mstrPath + "\\Settings.INI") != "")
				{
					// extract the device from the settings
					appd.scandevice(selectDevice);
					//Check api is dcc or panini

					Apiname = appd.getapilist();
					// The first matching name wins; "DCC" is tested before "panini" and "Canon".
					if (Apiname.Equals("DCC", StringComparison.CurrentCultureIgnoreCase))
					{
						if (!Utility.DirExists(DCCAPI.mstrPath + "\\Images"))
						{
							Directory.CreateDirectory(DCCAPI.mstrPath + "\\Images");
						}
						Application.DoEvents();
						// Another process with the same name but a different start time means a
						// second copy is running, and Environment.Exit ends this one at once.
						Process[] thisProc = Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName);
						if (thisProc.Length > 1 && Array.Exists(thisProc, p => p.StartTime != Process.GetCurrentProcess().StartTime))
						{
							MessageBox.Show("Application already running", System.Windows.Forms.Application.ProductName);
							Environment.Exit(0);
						}

						try
						{
							File.Delete(DCCAPI.mstrPath + @"\errlog.txt");
						}
						catch
						{
						}

						try
						{
							// Fills DCCAPI.arrErrorList from DCC.ini before BUICInit, so
							// errHandler can map a failing status to text; errHandler negates the
							// code, so -5 reads entry 5.
							Utility.errLoader();
							//  set INI path
							int lRetStatus = DCCAPI.BUICSetParamString(135, DCCAPI.mstrPath + @"\BUICSCAN.INI");
							//  initialize scanner
							lRetStatus = DCCAPI.BUICInit();
							// Negative status means the scanner did not initialise.
							if (lRetStatus < 0)
							{
								MessageBox.Show("   Could not find scanner please check all connections.");
								Setting frmsetting = new Setting();
								frmsetting.lblfrmsplash.Text = "fromsplash";
								frmsetting.Show();
								this.Hide();

								// Called after Setting is shown; it negates lRetStatus through ref
								// and appends the matching message to Errors.log.
								Utility.errHandler(ref lRetStatus);
							}
							else
							{
								//Start form
								Application.DoEvents();
								// Shared DCCAPI values are set here, before the next form is
								// created.
								DCCAPI.sDispImgT = "FJ";
								DCCAPI.sDispImgB = "BT";
								DCCAPI.IncBMPEndorse = false;
								DCCAPI.bRestartBatch = false;
								DCCAPI.IncTmp = 0;

								// lblresetscanner is public and starts as "resetscanner"; only the
								// text "Reset" sends the login details in the hidden labels
								// straight to a new Scan form instead of Login.
								if (this.lblresetscanner.Text == "Reset")
								{
									Scan frmscan = new Scan();
									frmscan.lblpropid.Text = this.lblpropid.Text;
									frmscan.lblloginname.Text = this.lblloginname.Text;
									frmscan.lblpassword.Text = this.lblpassword.Text;
									frmscan.Show();
									this.Hide();
								}
								else
								{
									Login frmlogin = new Login();
									frmlogin.Show();
									this.Hide();
								}
							}
						}
						catch (Exception ex1)
						{
							MessageBox.Show("Scanner Initializing Problem");
							StreamWriter fileerr = new StreamWriter(DCCAPI.mstrPath + @"\" + "Errors.log", true);
							try
							{
								fileerr.WriteLine("( " + DateTime.Now + " ) Form-Splash -> Error Code:-S08 - " + ex1.Message.ToString());
								fileerr.WriteLine("-------------------------------------------------------------------------");
								fileerr.Close();
							}
							catch
							{
								fileerr.Close();
							}
						}
					}
					else if (Apiname.Equals("panini", StringComparison.CurrentCultureIgnoreCase))
					{
						StartUp();
					}
					else if (Apiname.Equals("Canon", StringComparison.CurrentCultureIgnoreCase))
					{
						Probe();
					}
					else
					{
						MessageBox.Show("   Could not find scanner please check all connections.");
						Setting frmsetting = new Setting();
						frmsetting.Show();
						this.Hide();
					}
				}
				else
				{
					Setting frmsetting = new Setting();
					frmsetting.Show();
					this.Hide();
				}
			}
			else
			//If File settingfile.ini is 'not' found
			{
				Setting frmsetting = new Setting();
				frmsetting.Show();
				this.Hide();
			}
		}

		/// <summary>
		/// Only runs while no device is registered; exceptions from API.StartUp are swallowed,
		/// which leaves deviceID at 0 and leads to the "no device" branch.
		/// </summary>
		public void StartUp()
		{
			bool bretvalue = false;
			if (deviceID < 1)
			{
				try
				{
					try
					{
						Thread.Sleep(200);
						deviceID = API.StartUp(this.Handle, WM_PANINI);
					}
					catch (System.IO.IOException ex)
					{
					}
					catch (System.Exception Ex)
					{
					}
					//if no device is found
					if (deviceID == 0)
					{
						MessageBox.Show("   Could not find scanner please check all connections.");
						Setting frmsetting = new Setting();
						frmsetting.lblfrmsplash.Text = "fromsplash";//use later to switch back from
						frmsetting.Show();
						this.Hide();
					}
					else
					{
						// Check connection to the device.
						Stopwatch stopwatch = new Stopwatch();
						stopwatch.Start();
						// Each pass asks for the serial number and then sleeps 2 s; the 25 s limit
						// ends the loop after about 13 passes, long before the 50000 count.
						for (int i = 1; i < 50000; i++)
						{
							StringBuilder serialNumber = new StringBuilder();
							int iRes = API.GetSerialNumber(deviceID, serialNumber, 15);
							Thread.Sleep(2000);
							if (stopwatch.Elapsed.TotalMilliseconds >= 25000)
							{
								bretvalue = false;
								stopwatch.Stop();
								break;
							}
							if (iRes == 1)
							{
								stopwatch.Stop();
								// On a reply of 1 the device is released again with ShutDown; this
								// form only confirms that the scanner answers before Login opens.
								ShutDown();
								bretvalue = true;
								break;
							}
						}
						if (bretvalue == true)
						{
							Login frmlogin = new Login();
							frmlogin.Show();
							this.Hide();
						}
						else if (bretvalue == false)
						{
							MessageBox.Show("   Could not find scanner please check all connections.");
							Setting frmsetting = new Setting();
							frmsetting.lblfrmsplash.Text = "fromsplash";//use later to switch back from
							frmsetting.Show();
							this.Hide();
						}
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show("Scanner Initializing Problem");
					StreamWriter fileerr = new StreamWriter(DCCAPI.mstrPath + @"\" + "Errors.log", true);
					fileerr.WriteLine("( " + DateTime.Now + " ) Form-Splash -> Error Code:-S02- " + ex.ToString());
					fileerr.WriteLine("-------------------------------------------------------------------------");
					fileerr.Close();

					Setting frmsetting = new Setting();
					frmsetting.lblfrmsplash.Text = "fromsplash";//use later to switch back from
					frmsetting.Show();
					this.Hide();
				}
			}
		} //StartUp

		/// <summary>
		/// Errors from API.ShutDown are logged with code S07 and not raised to the caller.
		/// </summary>
		public void ShutDown()
		{
			if (this.deviceID > 0)
			{
				try
				{
					API.ShutDown(this.deviceID);
				}
				catch (Exception ex)
				{
					StreamWriter fileerr = new StreamWriter(DCCAPI.mstrPath + @"\" + "Errors.log", true);
					try
					{
						fileerr.WriteLine("( " + DateTime.Now + " ) Form-Splash -> Error Code:-S07- device id= " + deviceID + "Error Message - " + ex.Message.ToString());
						fileerr.WriteLine("-------------------------------------------------------------------------");
						fileerr.Close();
					}
					catch
					{
						fileerr.Close();
					}
				}
			}
		} //ShutDown


		//Canon
		private class ProbeStatus
		{
			// Is the scanner probed and ready to use?
			private bool bProbed;

			/// <summary>
			/// SetProbed copies the new state to the Enabled property of each control in this list.
			/// </summary>
			List<Control> listRegistered = new List<Control>();

			/// <summary>
			/// Declaring true and false lets an instance be tested directly, as in if (bProbed); C#
			/// requires the two to be declared together, and ! gives the negation.
			/// </summary>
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

			public bool SetProbed(bool b)
			{
				this.bProbed = b;
				foreach (Control ctrl in listRegistered)
				{
					ctrl.Enabled = b;
				}
				return this.bProbed;
			}

			// Register the control that should be disabled 
			// until the scanner is probed.
			public void RegistControl(Control ctrl)
			{
				listRegistered.Add(ctrl);
			}
		}

		// We should set the status with this class
		private ProbeStatus bProbed = new ProbeStatus();

		/// <summary>
		/// Returns at once once probed. CheckStatus runs before SetProbed(true), so on a first
		/// probe it always takes its not-probed branch.
		/// </summary>
		private void Probe()
		{
			if (bProbed)
			{
				// Already done.
				return;
			}

			try
			{
				//	Probe scanner.
				CheckStatus(Csd.ProbeEx());

				// Set the current status to 'probed'.
				bProbed.SetProbed(true);



				// canonstat is only set to "NO" by CheckStatus, when ProbeEx returned a nonzero
				// status; in that case Setting opens even though the state was marked probed.
				if (canonstat == "NO")
				{
					Setting frmsetting = new Setting();
					frmsetting.lblfrmsplash.Text = "fromsplash";//use later to switch back from
					frmsetting.Show();
					this.Hide();
				}
				else
				{
					// This setting is only changed when "Enable Start Button" in Settings.INI is
					// exactly "NO", compared with case.
					if (schkstarts.Equals("NO"))
					{
						Csd.ParSet(282, true);
					}
					Csd.GetScannerInfo(new StringBuilder());


					Csd.ParSet(2, true);
					Csd.ParSet(3, 1);
					Csd.ParSet(131, true);

					Csd.ParSet(236, false);

					Csd.ParSet(12, true);//To turn interogation on and off
					Csd.ParSet(22, 16);//Set Buff size
					Csd.ParSet(270, 2);//Set Scan mode


					Csd.ParSet(269, fnDecidePocket);//Use when having more then 1 pocket to load

					// Same routing as the DCC path: "Reset" opens Scan with the hidden login
					// details, anything else opens Login.
					if (lblresetscanner.Text == "Reset")
					{
						Scan frmscan = new Scan();
						frmscan.lblpropid.Text = this.lblpropid.Text;
						frmscan.lblloginname.Text = this.lblloginname.Text;
						frmscan.lblpassword.Text = this.lblpassword.Text;
						frmscan.Show();
						this.Hide();
					}
					else
					{

						Login frmlogin = new Login();
						frmlogin.Show();
						this.Hide();
					}
				}

			}
			catch (Exception ex)
			{
				// Clearing the state lets a later call to Probe try again instead of returning
				// early.
				bProbed.SetProbed(false);
				StreamWriter fileerr = new StreamWriter(DCCAPI.mstrPath + @"\" + "Errors.log", true);
				try
				{
					fileerr.WriteLine("( " + DateTime.Now + " ) Form-Splash -> Error Code:-S06 - " + ex.Message.ToString());
					fileerr.WriteLine("-------------------------------------------------------------------------");
					fileerr.Close();
				}
				catch
				{
					fileerr.Close();
				}
				MessageBox.Show("   Could not find scanner please check all connections.");
				Setting frmsetting = new Setting();
				frmsetting.lblfrmsplash.Text = "fromsplash";//use later to switch back from
				frmsetting.Show();
				this.Hide();
				return;
			}

		}


		/// <summary>
		///return the status return.
		/// </summary>
		/// <param name="nStatus">return value of each function.</param>
		private void CheckStatus(int nStatus)
		{
			// Zero is success and needs no action.
			if (0 == nStatus) { return; }

			// Already probed: logs code S04 and shows the driver message. Not yet probed: logs
			// code S05 with the number, shows "No Scanner found" and sets canonstat so that Probe
			// routes to Setting.
			if (bProbed)
			{
				String	strMsg = ScanUtility.GetErrorMsg(nStatus);
				StreamWriter fileerr = new StreamWriter(DCCAPI.mstrPath + @"\" + "Errors.log", true);
				try
				{
					fileerr.WriteLine("( " + DateTime.Now + " ) Form-Splash -> Error Code:-S04- Cannot initialize driver." + ScanUtility.GetErrorMsg(nStatus));
					fileerr.WriteLine("-------------------------------------------------------------------------");
					fileerr.Close();
				}
				catch
				{
					fileerr.Close();
				}
				MessageBox.Show("Cannot initialize driver. " + ScanUtility.GetErrorMsg(nStatus));
			}
			else
			{
				StreamWriter fileerr = new StreamWriter(DCCAPI.mstrPath + @"\" + "Errors.log", true);
				try
				{
					fileerr.WriteLine("( " + DateTime.Now + " ) Form-Splash -> Error Code:-S05 -" + nStatus.ToString() + " msg=" + ScanUtility.GetErrorMsg(nStatus));
					fileerr.WriteLine("-------------------------------------------------------------------------");
					fileerr.Close();
				}
				catch
				{
					fileerr.Close();
				}
				String strMsg = "ErrorCode : " + nStatus.ToString() + " msg=" + ScanUtility.GetErrorMsg(nStatus);
				MessageBox.Show("No Scanner found");
				canonstat = "NO";

			}
		}
		private void Splash_Load(object sender, EventArgs e)
		{

		}
		/// <summary>
		/// Deletes every row of ScanChecks in TempDB.mdb. strconndb is only set in tmr_Tick, and
		/// any failure, including a call made before that tick, is silently ignored.
		/// </summary>
		public void EmptyDb()
		{
			try
			{
				using (System.Data.OleDb.OleDbConnection con = new OleDbConnection(strconndb))
				{
					con.Open();
					System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("delete from ScanChecks", con);
					cmd.ExecuteNonQuery();
					con.Close();
				}
			}
			catch
			{
			}
		}
	}
}
