// Stand-in for Canon's ScanCRNet library: the members the program calls, answering for the shared
// hopper (stubs/Hopper.cs) instead of a scanner on USB.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Threading;

namespace ScanCRNet.GUI { }

namespace ScanCRNet.Base
{
    public delegate void LPFNSCANCALLBACK(int dwReason, int lParam, int nStatus);
}

namespace ScanCRNet
{
    using ScanCRNet.Base;

    /// <summary>
    /// The scanner session and its parameters. ProbeEx opens the session and Terminate ends it.
    /// Each call returns 0 while the session is open. Parameter 179 reads ERR_JAM while a jammed
    /// document is held in the track, until ParSet(176, 1) clears it; a scan then stops at once.
    /// </summary>
    public static class Csd
    {
        internal const int ERR_NOT_OPEN = 2;
        internal const int ERR_HOPPER_EMPTY = 5;
        internal const int ERR_JAM = 7;
        internal const int ERR_NO_SCANNER = 9;

        internal const int PAR_DUPLEX = 3;
        internal const int PAR_MICR_TEXT = 133;
        internal const int PAR_CLEAR_TRACK = 176;
        internal const int PAR_STATUS = 179;
        internal const int PAR_POCKET_CALLBACK = 269;

        internal const string Model = "CR-120";

        /// <summary>Guards the session, the parameters and the hopper between the caller and a scan.</summary>
        internal static readonly object Sync = new object();

        static readonly Dictionary<int, object> parameters = new Dictionary<int, object>();
        static bool open;
        static bool scanning;
        static bool stopRequested;

        public static int ProbeEx()
        {
            lock (Sync)
            {
                open = Hopper.Connected;
                return open ? 0 : ERR_NO_SCANNER;
            }
        }

        public static int GetScannerInfo(StringBuilder info)
        {
            lock (Sync)
            {
                if (open)
                {
                    info.Length = 0;
                    info.Append(Model);
                }
                return Status();
            }
        }

        public static int ParSet(int id, bool value)
        {
            return Set(id, value);
        }

        /// <summary>Writing 1 to parameter 176 ejects the jammed document from the track.</summary>
        public static int ParSet(int id, int value)
        {
            if (id == PAR_CLEAR_TRACK && value == 1)
            {
                lock (Sync)
                {
                    if (!open)
                    {
                        return ERR_NOT_OPEN;
                    }
                    Hopper.ClearTrack();
                    return 0;
                }
            }
            return Set(id, value);
        }

        public static int ParSet(int id, LPFNSCANCALLBACK callback)
        {
            return Set(id, callback);
        }

        public static int ParGet(int id, ref int value)
        {
            lock (Sync)
            {
                if (id == PAR_STATUS)
                {
                    value = Hopper.Track != null ? ERR_JAM : 0;
                }
                else if (open)
                {
                    object stored = Get(id);
                    value = stored is int ? (int)stored : 0;
                }
                return Status();
            }
        }

        public static int ParGet(int id, ref bool value)
        {
            lock (Sync)
            {
                if (open)
                {
                    object stored = Get(id);
                    value = stored is bool ? (bool)stored : false;
                }
                return Status();
            }
        }

        public static int ParGet(int id, StringBuilder value)
        {
            lock (Sync)
            {
                if (open)
                {
                    value.Length = 0;
                    value.Append(Get(id) as string);
                }
                return Status();
            }
        }

        /// <summary>A running scan stops after the document in hand.</summary>
        public static int StopScan()
        {
            lock (Sync)
            {
                stopRequested = scanning;
                return Status();
            }
        }

        /// <summary>Ends the session; a running scan stops. A later ProbeEx opens it again.</summary>
        public static int Terminate()
        {
            lock (Sync)
            {
                stopRequested = scanning;
                open = false;
                return 0;
            }
        }

        static int Set(int id, object value)
        {
            lock (Sync)
            {
                if (open)
                {
                    parameters[id] = value;
                }
                return Status();
            }
        }

        static object Get(int id)
        {
            object value;
            return parameters.TryGetValue(id, out value) ? value : null;
        }

        /// <summary>The device status; call under Sync.</summary>
        internal static int Status()
        {
            return open ? 0 : ERR_NOT_OPEN;
        }

        /// <summary>One device runs one scan at a time.</summary>
        internal static void BeginScan()
        {
            lock (Sync)
            {
                if (scanning)
                {
                    throw new InvalidOperationException("A scan is already running.");
                }
                scanning = true;
                stopRequested = false;
            }
        }

        internal static void EndScan()
        {
            lock (Sync)
            {
                scanning = false;
                stopRequested = false;
            }
        }

        /// <summary>
        /// Feeds the next document for a scan, or gives the status that ends the scan: a stop, no
        /// session, a jam, or an empty hopper. The document's MICR text goes into parameter 133.
        /// </summary>
        internal static Hopper.Document FeedNext(ref int status)
        {
            lock (Sync)
            {
                status = Hopper.Track != null ? ERR_JAM : Status();
                if (status != 0 || stopRequested)
                {
                    return null;
                }
                Hopper.Document doc = Hopper.Feed();
                if (doc == null)
                {
                    status = ERR_HOPPER_EMPTY;
                }
                else if (doc.Jam)
                {
                    status = ERR_JAM;
                    doc = null;
                }
                else
                {
                    parameters[PAR_MICR_TEXT] = doc.Micr;
                }
                return doc;
            }
        }

        internal static bool Duplex
        {
            get
            {
                lock (Sync)
                {
                    object value = Get(PAR_DUPLEX);
                    return value is int && (int)value == 1;
                }
            }
        }

        internal static LPFNSCANCALLBACK PocketCallback
        {
            get
            {
                lock (Sync)
                {
                    return Get(PAR_POCKET_CALLBACK) as LPFNSCANCALLBACK;
                }
            }
        }
    }
}

namespace ScanCRNet.Utility
{
    using ScanCRNet.Base;

    public static class ScanUtility
    {
        public static string GetErrorMsg(int status)
        {
            switch (status)
            {
                case Csd.ERR_NO_SCANNER:
                    return "No scanner was found.";
                case Csd.ERR_NOT_OPEN:
                    return "The scanner is not open.";
                case Csd.ERR_HOPPER_EMPTY:
                    return "The hopper is empty.";
                case Csd.ERR_JAM:
                    return "A document is jammed in the track.";
                default:
                    return "Scanner error " + status + ".";
            }
        }
    }

    public class ScannedItem
    {
        public Image ImgResult;
    }

    public class ScannedItemPair
    {
        public ScannedItem ItemFront;
        public ScannedItem ItemBack;
        public string MicrString;
    }

    public class OnPageEventArgs : EventArgs
    {
        public ScannedItemPair Pair;
    }

    public class OnePageCompletedEventArgs : EventArgs
    {
        public ScannedItemPair Pair;
    }

    public class ScanCompletedEventArgs : AsyncCompletedEventArgs
    {
        public ScanCompletedEventArgs(Exception error, object userState) : base(error, false, userState) { }
    }

    public delegate void OnPageEventHandler(object sender, OnPageEventArgs e);
    public delegate void OnePageCompletedEventHandler(object sender, OnePageCompletedEventArgs e);
    public delegate void ScanCompletedEventHandler(object sender, ScanCompletedEventArgs e);

    public class ScanPage
    {
        const int REASON_POCKET = 4;

        public event OnPageEventHandler OnPageComp;
        public event OnePageCompletedEventHandler OnePageComp;
        public event ScanCompletedEventHandler ScanComp;

        /// <summary>
        /// Scans until the hopper is empty, on a thread of its own. The events are raised in order
        /// on the caller's thread: OnPageComp and OnePageComp for each document, then ScanComp,
        /// with an Error when the hopper was empty at the start or a jam stopped the scan. Throws
        /// InvalidOperationException while a scan is running.
        /// </summary>
        public void DoScanAsync(Guid taskId)
        {
            Csd.BeginScan();
            AsyncOperation operation = AsyncOperationManager.CreateOperation(taskId);
            Thread feeder = new Thread(delegate () { Feed(operation); });
            feeder.IsBackground = true;
            feeder.Start();
        }

        void Feed(AsyncOperation operation)
        {
            Exception error = null;
            try
            {
                int status = 0;
                int scanned = 0;
                Hopper.Document doc;
                while ((doc = Csd.FeedNext(ref status)) != null)
                {
                    LPFNSCANCALLBACK pocket = Csd.PocketCallback;
                    if (pocket != null)
                    {
                        pocket(REASON_POCKET, 0, 0);
                    }

                    ScannedItemPair pair = new ScannedItemPair();
                    pair.ItemFront = new ScannedItem { ImgResult = Hopper.RenderFront(doc) };
                    if (Csd.Duplex)
                    {
                        // In this stub the back is always a blank white image, because no
                        // endorsement text is passed. A real duplex scan returns the image of the
                        // document's actual back.
                        pair.ItemBack = new ScannedItem { ImgResult = Hopper.RenderBack(null) };
                    }
                    pair.MicrString = doc.Micr;
                    scanned++;

                    operation.Post(delegate (object state)
                    {
                        OnPageEventHandler handler = OnPageComp;
                        if (handler != null)
                        {
                            handler(this, new OnPageEventArgs { Pair = (ScannedItemPair)state });
                        }
                    }, pair);
                    operation.Post(delegate (object state)
                    {
                        OnePageCompletedEventHandler handler = OnePageComp;
                        if (handler != null)
                        {
                            handler(this, new OnePageCompletedEventArgs { Pair = (ScannedItemPair)state });
                        }
                    }, pair);
                }
                if (status != 0 && !(status == Csd.ERR_HOPPER_EMPTY && scanned > 0))
                {
                    error = new Exception(ScanUtility.GetErrorMsg(status));
                }
            }
            catch (Exception ex)
            {
                error = ex;
            }

            operation.PostOperationCompleted(delegate (object state)
            {
                Csd.EndScan();
                ScanCompletedEventHandler handler = ScanComp;
                if (handler != null)
                {
                    handler(this, new ScanCompletedEventArgs((Exception)state, operation.UserSuppliedState));
                }
            }, error);
        }
    }
}
