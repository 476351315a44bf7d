// Stand-in for Digital Check's DCCAPI module: the members the program calls, answering for the
// shared hopper (stubs/Hopper.cs) instead of a scanner on USB.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Threading;

namespace ZenroZo
{
    public static class DCCAPI
    {
        public const int BPARAM_PRINTER = 62;
        public const int CFG_FRANK_MODE = 240;
        public const int TBPARAM_PRINT_FILENAME = 1;

        public static string mstrPath;
        public static string[] arrErrorList = new string[1000];

        public static string sDispImgT, sDispImgB;
        public static string sEndTxt, sFont, sVEFont, sVEStringText;
        public static bool IncBMPEndorse, bRestartBatch, bPrintBMPFlag, bStopScan, bStartScan;
        public static bool AutoScanFlag, BatchScanFlag, MICRCallBackYN, bSortFlag;
        public static bool Scan2MemYN, ScanLongPaper, DspMemYN, bCreateAdditionalUVImage;
        public static int IncTmp, lScannerType, BMP_END_Offset, lVEStrtCtr, lVEIncAmt, lBMPTextHeight;
        public static int lVETOffset, lVERotate, ScanLastItemFlag, ibatchitems, ibatchitemsCB, iSPR;
        public static int imgmemhwndFront, imgmemhwndBack, imgmemhwndUV;

        public delegate void MICRCallBackDelegate();
        public delegate void UserStartCallBackDelegate();

        public struct typDocStatus
        {
            public int MICRQualityStatus;
            public int Skew;
            public int DocSizeInTenths;
            public int CompressedImgSize;
            public int SpecklesRemoved;

            public static typDocStatus CreateInstance()
            {
                return new typDocStatus();
            }
        }

        /// <summary>The scanner answers only while the hopper is there.</summary>
        const int ERR_NO_SCANNER = -1;
        const int ERR_HOPPER_EMPTY = -212;
        const int ERR_JAM = -214;

        const int MODEL_NUMBER = 230;
        const string MODEL = "TS-230";
        const string SERIAL = "TS230-004417";

        static Dictionary<int, int> parameters = new Dictionary<int, int>();
        static string batchEndorsement;

        public static int BUICInit()
        {
            return Hopper.Connected ? 0 : ERR_NO_SCANNER;
        }

        public static int BUICSetParamString(int param, string value)
        {
            return 0;
        }

        /// <summary>A parameter reads back what was set; 167 is the model number.</summary>
        public static int BUICGetParam(int param)
        {
            if (param == 167)
            {
                return MODEL_NUMBER;
            }
            int value;
            return parameters.TryGetValue(param, out value) ? value : 0;
        }

        public static int BUICSetParam(int param, int value)
        {
            parameters[param] = value;
            return 0;
        }

        public static int BUICGetScannerSerialNumber(StringBuilder serial, ref int val1, ref int val2)
        {
            if (!Hopper.Connected)
            {
                return ERR_NO_SCANNER;
            }
            serial.Append(SERIAL);
            return 0;
        }

        public static int DCCDiagnosticInfo(StringBuilder info, int size)
        {
            if (!Hopper.Connected)
            {
                return ERR_NO_SCANNER;
            }
            info.Append("Digital Check scanner\nModel: " + MODEL + "\nSerial: " + SERIAL + "\n");
            return 0;
        }

        public static int BUICGetScannerInfo(ref byte adapter, ref byte target, string vendor, string product, string release, int reserved)
        {
            return Hopper.Connected ? 0 : ERR_NO_SCANNER;
        }

        /// <summary>1 while a document waits in the hopper or in the track.</summary>
        public static int BUICStatus()
        {
            return Hopper.HasDocument || Hopper.Track != null ? 1 : 0;
        }

        public static int BUICEjectDocument()
        {
            Hopper.ClearTrack();
            return 0;
        }

        /// <summary>
        /// Feeds one document and writes its sides as TIFF to the files named. The back carries
        /// the batch endorsement while the printer is on.
        /// </summary>
        public static int DCCScan(string frontFile, string rearFile, string frontJpg, string rearJpg, StringBuilder micr,
            ref int finalQA, ref int finalContrast, ref typDocStatus status)
        {
            if (!Hopper.Connected)
            {
                return ERR_NO_SCANNER;
            }
            if (Hopper.Track != null)
            {
                return ERR_JAM;
            }
            Hopper.Document doc = Hopper.Feed();
            if (doc == null)
            {
                return ERR_HOPPER_EMPTY;
            }
            if (doc.Jam)
            {
                return ERR_JAM;
            }
            using (Bitmap front = Hopper.RenderFront(doc))
            using (Bitmap back = Hopper.RenderBack(BUICGetParam(BPARAM_PRINTER) == 1 ? batchEndorsement : null))
            {
                front.Save(frontFile, ImageFormat.Tiff);
                back.Save(rearFile, ImageFormat.Tiff);
                // The size in tenths of an inch at 200 dpi: length in the high byte, height in the low.
                status.DocSizeInTenths = (front.Width / 20) * 256 + front.Height / 20;
            }
            micr.Clear();
            micr.Append(doc.Micr);
            status.MICRQualityStatus = doc.Micr.Length > 0 ? 10 : 0;
            status.Skew = 0;
            status.CompressedImgSize = (int)new FileInfo(frontFile).Length;
            return 0;
        }

        /// <summary>Sets the endorsement text printed on the back of each document.</summary>
        public static int DCCBatchPrintBMP(string text, int offset, int reserved, int startCounter, int increment,
            int textHeight, int p7, int p8, int p9, int p10, string font)
        {
            batchEndorsement = text;
            return 0;
        }

        public static int funcSetUpCallBack(uint mask, Delegate callback)
        {
            return 0;
        }

        public static void MICRCallBack()
        {
        }

        public static void UserStart_Callback()
        {
        }

        public static int MemoryGet(ref int memoryHandle, ref int imageHandle)
        {
            return 0;
        }

        public static int IsDCCUSBScannerAvailable(int arg1, int arg2)
        {
            return Hopper.Connected ? 1 : 0;
        }

        public static void Sleep(int milliseconds)
        {
            Thread.Sleep(milliseconds);
        }

        // Calls the program makes on paths that need no device behaviour here: nothing is found
        // or changed, and each answers success.
        public static int DCCScanLong(string file, string jpg, ref int handle, int mode) { return 0; }
        public static int DCCScanUV(string file, string jpg, ref int handle, int mode) { return 0; }
        public static int DCCWriteMemoryData(int handle, int size, string file) { return 0; }
        public static int DCCGetSinglePageSize(int handle) { return 0; }
        public static int DCCScanGetOCRMicr(StringBuilder micr, StringBuilder ocr) { return 0; }
        public static int DCCSetFrank(int mode, int p2, int p3) { return 0; }
        public static int BUICSetImageMultPage(string file, int page, int window) { return 0; }
        public static int DCCSeekBarCode(string file, int p2, int p3, int p4, int p5, int p6, int p7, int p8, int p9,
            int p10, int p11, int p12, int p13, StringBuilder barcode, int size) { return 0; }
        public static int FindOCR_TypeB(string file, int p2, StringBuilder message, StringBuilder data, int p5, int p6,
            int p7, int p8, int p9, int p10, int p11) { return 0; }
        public static int FindOCR_TypeAEx(string file, int p2, int p3, StringBuilder raw, StringBuilder data, int p6,
            int p7, int p8, int p9, int p10, StringBuilder text, int p12, int p13, int p14) { return 0; }
        public static int DCCSetSortTable(int p1, int p2, int p3, int p4, string table, int length) { return 0; }
        public static int funcTS400SetPrint(int param, int length, string file) { return 0; }
        public static int DCCResolveTwoPassMICR(string ocr, string micr, StringBuilder result) { return 0; }
        public static int DCCScanVirtualEndorsement(string text, int p2, int p3, int startCounter, int increment,
            int p6, int p7, int p8, int p9, int p10, int rotate, int p12, int p13, int p14, int p15, string font) { return 0; }
    }
}
