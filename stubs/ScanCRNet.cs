// Stand-in for Canon's ScanCRNet library: the members the program calls, answering for the shared
// hopper (stubs/Hopper.cs) instead of a scanner on USB.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;

namespace ScanCRNet.GUI { }

namespace ScanCRNet.Base
{
    public delegate void LPFNSCANCALLBACK(int dwReason, int lParam, int nStatus);
}

namespace ScanCRNet
{
    using ScanCRNet.Base;

    public static class Csd
    {
        internal const int ERR_NO_SCANNER = 9;

        public static int ProbeEx()
        {
            return Hopper.Connected ? 0 : ERR_NO_SCANNER;
        }

        public static int GetScannerInfo(StringBuilder info) { return 0; }
        public static int ParSet(int id, bool value) { return 0; }
        public static int ParSet(int id, int value) { return 0; }
        public static int ParSet(int id, LPFNSCANCALLBACK callback) { return 0; }
        public static int ParGet(int id, ref int value) { return 0; }
        public static int ParGet(int id, ref bool value) { return 0; }
        public static int ParGet(int id, StringBuilder value) { return 0; }
        public static int StopScan() { return 0; }
        public static int Terminate() { return 0; }
    }
}

namespace ScanCRNet.Utility
{
    public static class ScanUtility
    {
        public static string GetErrorMsg(int status)
        {
            return status == Csd.ERR_NO_SCANNER ? "No scanner was found." : "Scanner error " + status + ".";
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
        public event OnPageEventHandler OnPageComp;
        public event OnePageCompletedEventHandler OnePageComp;
        public event ScanCompletedEventHandler ScanComp;

        public void DoScanAsync(Guid taskId)
        {
        }
    }
}
