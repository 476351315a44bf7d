// Stand-in for Panini's API class: the members the program calls, answering for the shared
// hopper (stubs/Hopper.cs) instead of a scanner on USB.
using System;
using System.Text;

namespace Panini
{
    public static class API
    {
        /// <summary>Returns the device id, or 0 when no scanner answers.</summary>
        public static uint StartUp(IntPtr hwnd, int message)
        {
            return 0;
        }

        public static int ShutDown(uint deviceID)
        {
            return 0;
        }

        public static int GetSerialNumber(uint deviceID, StringBuilder serialNumber, int length)
        {
            return 0;
        }

        public static int IsFeederEmpty(uint deviceID, ref int empty)
        {
            empty = 1;
            return 0;
        }

        public static int SetDeviceParameters(uint deviceID, DeviceParameters parameters) { return 0; }
        public static int OnLine(uint deviceID) { return 0; }
        public static int SetImageAdjustment(uint deviceID, int contrast, int brightness, int side) { return 0; }
        public static int SendPrinterData(uint deviceID, int line, LogFont font, StringBuilder text, int column,
            IntPtr graphic, int graphicWidth, int graphicHeight) { return 0; }
        public static int StartFeeding(uint deviceID) { return 0; }
        public static int StopFeeding(uint deviceID) { return 0; }
        public static int GetApiErrorString(StringBuilder error, int length) { return 0; }
        public static int GetDeviceError(uint deviceID, ref uint error) { return 0; }
        public static int GetMICRCodeline(uint deviceID, StringBuilder codeline, uint length) { return 0; }
        public static int SetPocket(uint deviceID, uint document, int pocket) { return 0; }
        public static int FreeImagesBuffer(ref ImagesStruct images) { return 0; }
        public static int FreeTrack(uint deviceID, int pocket) { return 0; }
        public static int GetPrinterCartridgeInfo(uint deviceID, ref int cartridgeIn, ref uint pagesLeft) { return 0; }
    }
}
