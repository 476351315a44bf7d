using System.Runtime.InteropServices;

namespace Panini
{
    /// <summary>
    /// The layout must match the native structure byte for byte. The fixed array sizes 35 and 5 set
    /// the marshalled field widths.
    /// </summary>
    public struct AParameter//Parameters of the setting
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 35)]
        public char[] sDescription;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public char[] sUnit;
        public ushort intValue;
        public ushort intDefault;
        public ushort intMin;
        public ushort intMax;
    };

    /// <summary>
    /// Field order and the U4 and U1 marshalling must stay as they are, since the native side reads
    /// by offset. The int fields act as BOOLs.
    /// </summary>
    public struct DeviceParameters
    {
        public int bMICREnable;

        [MarshalAs(UnmanagedType.U4)]
        public uint nMICRFont;

        public int bMICRSaveSamples;

        [MarshalAs(UnmanagedType.U4)]
        public uint nMICRSpaces;

        /// <summary>
        /// Marshalled as a single byte, so only single-byte characters cross the boundary intact.
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        public char nRejectSymbol;

        /// <summary>
        /// The inline comment on this field requires it to be zero.
        /// </summary>
        public uint nReserved;//Should be set to zero

        public int bReserved;//Should be set to zero

        public ImageProperties Front1;
        public ImageProperties Front2;
        public ImageProperties Rear1;
        public ImageProperties Rear2;

        /// <summary>
        /// Exactly 10 SnippetProperties are marshalled inline. The managed array must have that
        /// length before the struct is passed.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public SnippetProperties[] Snippets;

        public int bPrintEnable;

        public int bOneDoc;

        [MarshalAs(UnmanagedType.U4)]
        public uint nFeedingMode;
    }

    /// <summary>
    /// SerialNum is marshalled as a fixed 11-character array. The int fields are read as flags.
    /// </summary>
    public struct Devices
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public char[] SerialNum;

        public byte FeederLimit;

        public byte MaxDPM;

        public int MicrE13B;

        public int MicrCMC7;

        public int MicrAUTO;

        public int Inkjet;

        public int InkjetMultiline;

        public int InkjetGraphic;

        public byte InkJetLines;

        public int ImageFront;

        public int ImageFrontClr;

        public int ImageFrontDropOut;

        public int ImageRear;

        public int ImageRearClr;

        public int ImageRearDropOut;

        public int OcrAB;

        public int OcrMicr;

        public int OcrBarcode1D;

        public int OcrBarcode2D;

        public string StringDesc;
    }

    /// <summary>
    /// The image settings of one side; only the fields the program sets.
    /// </summary>
    public struct ImageProperties
    {
        public int Format;
        public int ColorDepth;
        public int Threshold;
        public int Resolution;
        public int Paging;
    }

    /// <summary>
    /// A snippet of an image; the program only switches them off.
    /// </summary>
    public struct SnippetProperties
    {
        public int Enable;
    }

    /// <summary>
    /// The font of the endorsement text sent to the printer.
    /// </summary>
    public struct LogFont
    {
    }
}
