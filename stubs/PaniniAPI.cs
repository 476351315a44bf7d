// Stand-in for Panini's API class: the members the program calls, answering for the shared
// hopper (stubs/Hopper.cs) instead of a scanner on USB. The device reports to the window that
// StartUp was given with WM_PANINI events (the code in WParam), delivered in order from its own
// thread: 0 once it is connected; for each fed document 2 (new document), 3 (MICR line read),
// 4 (choose the pocket), 7 (images ready, LParam an ImagesStruct) and 9 (document done), or 6 when
// the document jams.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Panini
{
    public static class API
    {
        const string Serial = "VX1234567";
        const uint CartridgePages = 5000;
        /// <summary>The CompressedImage entries behind an ImagesStruct: front at 0, rear at 2.</summary>
        const int ImageEntries = 5;
        /// <summary>How long the device takes to connect, or to take a document from the feeder.</summary>
        const int Moment = 200;

        static readonly object sync = new object();
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        static readonly MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
        static Thread worker;

        static uint device;              // the running device's id; 0 while it is shut down
        static uint lastDevice;
        static int session;              // changes at StartUp and ShutDown; older events are dropped
        static Control window;
        static int message;
        static DeviceParameters settings;
        static bool online;
        static bool requested;           // StartFeeding asked for a document not yet taken
        static Hopper.Document inTrack;  // the document being fed, until its code 9 or 6 arrives
        static Hopper.Document current;  // the last document fed, whose MICR line is read
        static uint documents;
        static string endorsement;       // printed on the back of the next document
        static uint printed;
        static readonly Dictionary<IntPtr, IntPtr> imageBuffers = new Dictionary<IntPtr, IntPtr>();

        static bool Running(uint deviceID)
        {
            return device != 0 && deviceID == device;
        }

        /// <summary>Returns the device id, or 0 when no scanner answers.</summary>
        public static uint StartUp(IntPtr hwnd, int message)
        {
            lock (sync)
            {
                Control target = Control.FromHandle(hwnd);
                if (!Hopper.Connected || target == null)
                {
                    Stop();
                    return 0;
                }
                // Started again, or already running and now reporting to this window.
                if (device == 0)
                {
                    device = ++lastDevice;
                    settings = new DeviceParameters();
                    settings.bMICREnable = 1;
                    settings.bPrintEnable = 1;
                }
                session++;
                window = target;
                API.message = message;
                online = false;
                requested = false;
                inTrack = null;
                if (worker == null)
                {
                    worker = new Thread(Work);
                    worker.IsBackground = true;
                    worker.Name = "Panini stand-in";
                    worker.Start();
                }
                int from = session;
                work.Add(delegate
                {
                    Thread.Sleep(Moment);
                    Post(from, 0, 0);
                });
                return device;
            }
        }

        public static int ShutDown(uint deviceID)
        {
            lock (sync)
            {
                if (Running(deviceID))
                {
                    Stop();
                }
                return 0;
            }
        }

        static void Stop()
        {
            device = 0;
            session++;
            online = false;
            requested = false;
            inTrack = null;
        }

        public static int GetSerialNumber(uint deviceID, StringBuilder serialNumber, int length)
        {
            lock (sync)
            {
                if (!Running(deviceID))
                {
                    return 0;
                }
                Copy(Serial, serialNumber, length);
                return 1;
            }
        }

        public static int IsFeederEmpty(uint deviceID, ref int empty)
        {
            lock (sync)
            {
                empty = Running(deviceID) && Hopper.HasDocument ? 0 : 1;
                return 0;
            }
        }

        public static int SetDeviceParameters(uint deviceID, DeviceParameters parameters)
        {
            lock (sync)
            {
                if (Running(deviceID))
                {
                    settings = parameters;
                }
                return 0;
            }
        }

        public static int OnLine(uint deviceID)
        {
            lock (sync)
            {
                online = Running(deviceID);
                return 0;
            }
        }

        public static int SetImageAdjustment(uint deviceID, int contrast, int brightness, int side) { return 0; }

        /// <summary>The text is endorsed on the back of the next document fed.</summary>
        public static int SendPrinterData(uint deviceID, int line, LogFont font, StringBuilder text, int column,
            IntPtr graphic, int graphicWidth, int graphicHeight)
        {
            lock (sync)
            {
                if (Running(deviceID))
                {
                    endorsement = text.ToString();
                }
                return 0;
            }
        }

        /// <summary>
        /// Takes one document from the feeder a moment later. Asking again while a document is
        /// on its way, or when none waits, does nothing; while a jam blocks the track, the jam is
        /// reported again.
        /// </summary>
        public static int StartFeeding(uint deviceID)
        {
            lock (sync)
            {
                if (!Running(deviceID) || !online || requested || inTrack != null
                    || (Hopper.Track == null && !Hopper.HasDocument))
                {
                    return 0;
                }
                requested = true;
                int from = session;
                work.Add(delegate { Feed(from); });
                return 0;
            }
        }

        public static int StopFeeding(uint deviceID)
        {
            lock (sync)
            {
                if (Running(deviceID))
                {
                    requested = false;
                }
                return 0;
            }
        }

        static void Feed(int from)
        {
            Thread.Sleep(Moment);
            uint number;
            Hopper.Document doc;
            lock (sync)
            {
                if (from != session || !requested)
                {
                    return;
                }
                requested = false;
                // A jammed document blocks the track: it is reported again and nothing is fed.
                doc = Hopper.Track;
                if (doc == null)
                {
                    doc = Hopper.Feed();
                    if (doc == null)
                    {
                        return;
                    }
                    documents++;
                }
                number = documents;
                inTrack = doc;
                current = doc;
            }
            if (doc.Jam)
            {
                Post(from, 6, number);
                return;
            }
            Post(from, 2, number);
            Post(from, 3, number);
            Post(from, 4, number);
            Post(from, 7, number);
            Post(from, 9, number);
        }

        public static int GetApiErrorString(StringBuilder error, int length) { return 0; }

        public static int GetDeviceError(uint deviceID, ref uint error)
        {
            error = 0;
            return 0;
        }

        public static int GetMICRCodeline(uint deviceID, StringBuilder codeline, uint length)
        {
            lock (sync)
            {
                string line = Running(deviceID) && current != null && settings.bMICREnable != 0 ? current.Micr : "";
                Copy(line, codeline, (int)length);
                return 0;
            }
        }

        public static int SetPocket(uint deviceID, uint document, int pocket) { return 0; }

        /// <summary>Frees the images that code 7 handed over: each side, their table and the struct.</summary>
        public static int FreeImagesBuffer(ref ImagesStruct images)
        {
            IntPtr copy = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(ImagesStruct)));
            Marshal.StructureToPtr(images, copy, false);
            IntPtr table = Marshal.ReadIntPtr(copy, (int)Marshal.OffsetOf(typeof(ImagesStruct), "Images"));
            Marshal.FreeHGlobal(copy);
            IntPtr outer;
            lock (sync)
            {
                if (!imageBuffers.TryGetValue(table, out outer))
                {
                    return -1;
                }
                imageBuffers.Remove(table);
            }
            int size = Marshal.SizeOf(typeof(CompressedImage));
            for (int i = 0; i < ImageEntries; i++)
            {
                CompressedImage image = (CompressedImage)Marshal.PtrToStructure(table + i * size, typeof(CompressedImage));
                if (image.Buffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(image.Buffer);
                }
            }
            Marshal.FreeHGlobal(table);
            Marshal.FreeHGlobal(outer);
            images = new ImagesStruct();
            return 0;
        }

        public static int FreeTrack(uint deviceID, int pocket)
        {
            lock (sync)
            {
                if (Running(deviceID))
                {
                    Hopper.ClearTrack();
                }
                return 0;
            }
        }

        public static int GetPrinterCartridgeInfo(uint deviceID, ref int cartridgeIn, ref uint pagesLeft)
        {
            lock (sync)
            {
                bool running = Running(deviceID);
                cartridgeIn = running ? 1 : 0;
                pagesLeft = running ? CartridgePages - Math.Min(printed, CartridgePages) : 0;
                return 0;
            }
        }

        static void Work()
        {
            foreach (Action item in work.GetConsumingEnumerable())
            {
                try
                {
                    item();
                }
                catch (Exception e)
                {
                    // The window is gone or the feeder failed: the device gives up the document.
                    lock (sync)
                    {
                        inTrack = null;
                    }
                    Console.Error.WriteLine("Panini stand-in: " + e.Message);
                }
            }
        }

        /// <summary>
        /// Delivers one event to the window's WndProc on the window's thread, unless the device was
        /// shut down or started again since it happened. The images of code 7 are made then, so the
        /// back carries the text the program sent for this document when code 2 arrived.
        /// </summary>
        static void Post(int from, int code, uint number)
        {
            Control target;
            int msg;
            lock (sync)
            {
                if (from != session)
                {
                    return;
                }
                target = window;
                msg = message;
            }
            target.BeginInvoke((MethodInvoker)delegate
            {
                IntPtr lparam = (IntPtr)number;
                lock (sync)
                {
                    if (from != session)
                    {
                        return;
                    }
                    if (code == 6 || code == 9)
                    {
                        inTrack = null;
                    }
                    if (code == 7)
                    {
                        lparam = Images(current, number);
                    }
                }
                Message m = Message.Create(target.Handle, msg, (IntPtr)code, lparam);
                try
                {
                    wndProc.Invoke(target, new object[] { m });
                }
                catch (TargetInvocationException e)
                {
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            });
        }

        /// <summary>
        /// Puts the document's sides in unmanaged memory as TIFF: an ImagesStruct whose Images
        /// points at ImageEntries CompressedImage entries, the front at 0, the rear at 2 and the
        /// others empty. The endorsement is used up by this document.
        /// </summary>
        static IntPtr Images(Hopper.Document doc, uint number)
        {
            string text = settings.bPrintEnable != 0 ? endorsement : null;
            endorsement = null;
            if (!string.IsNullOrEmpty(text))
            {
                printed++;
            }
            byte[][] sides = new byte[ImageEntries][];
            using (Bitmap front = Hopper.RenderFront(doc))
            {
                sides[0] = Tiff(front);
            }
            using (Bitmap rear = Hopper.RenderBack(text))
            {
                sides[2] = Tiff(rear);
            }
            int size = Marshal.SizeOf(typeof(CompressedImage));
            IntPtr table = Marshal.AllocHGlobal(size * ImageEntries);
            for (int i = 0; i < ImageEntries; i++)
            {
                CompressedImage image = new CompressedImage();
                if (sides[i] != null)
                {
                    image.Buffer = Marshal.AllocHGlobal(sides[i].Length);
                    image.Length = sides[i].Length;
                    Marshal.Copy(sides[i], 0, image.Buffer, sides[i].Length);
                }
                Marshal.StructureToPtr(image, table + i * size, false);
            }
            ImagesStruct images = new ImagesStruct();
            images.DocNumber = number;
            IntPtr outer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(ImagesStruct)));
            Marshal.StructureToPtr(images, outer, false);
            Marshal.WriteIntPtr(outer, (int)Marshal.OffsetOf(typeof(ImagesStruct), "Images"), table);
            imageBuffers[table] = outer;
            return outer;
        }

        static byte[] Tiff(Bitmap bitmap)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Tiff);
                return stream.ToArray();
            }
        }

        /// <summary>Copies text into a caller's buffer of the given length.</summary>
        static void Copy(string text, StringBuilder buffer, int length)
        {
            buffer.Length = 0;
            buffer.Append(text.Length > length ? text.Substring(0, length) : text);
        }
    }
}
