// Stand-in: the document feeder that the DCC, Panini and Canon scanner stand-ins share. It is the
// folder "hopper" beside the program; no folder means no scanner is connected. Each *.txt file in
// it is a document, fed in ordinal name order: its first line is the MICR line as the reader
// reports it, and a second line "JAM" makes it jam in the track until the program clears it. A fed
// or cleared document moves to hopper/done/. Each side is rendered as a white 1200x550 image.
using System;
using System.Drawing;
using System.IO;
using System.Linq;

static class Hopper
{
    public class Document
    {
        public string File;
        public string Micr;
        public string Text;
        public bool Jam;
    }

    /// <summary>The jammed document, held in the track until ClearTrack.</summary>
    public static Document Track;

    public static string Folder
    {
        get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "hopper"); }
    }

    public static bool Connected
    {
        get { return Directory.Exists(Folder); }
    }

    /// <summary>The documents waiting to be fed, in feeding order.</summary>
    static string[] Waiting()
    {
        if (!Connected)
        {
            return new string[0];
        }
        return Directory.GetFiles(Folder, "*.txt")
            .Where(f => Track == null || f != Track.File)
            .OrderBy(f => Path.GetFileName(f), StringComparer.Ordinal)
            .ToArray();
    }

    public static bool HasDocument
    {
        get { return Waiting().Length > 0; }
    }

    /// <summary>
    /// Takes the next document, or null when the hopper is empty. A jamming document stays in the
    /// track; any other moves to done/.
    /// </summary>
    public static Document Feed()
    {
        string[] waiting = Waiting();
        if (waiting.Length == 0)
        {
            return null;
        }
        string[] lines = System.IO.File.ReadAllLines(waiting[0]);
        Document doc = new Document();
        doc.File = waiting[0];
        doc.Micr = lines.Length > 0 ? lines[0].Trim() : "";
        doc.Text = string.Join("\n", lines.Skip(1).Where(l => l.Trim() != "JAM"));
        doc.Jam = lines.Length > 1 && lines[1].Trim() == "JAM";
        if (doc.Jam)
        {
            Track = doc;
        }
        else
        {
            MoveToDone(doc.File);
        }
        return doc;
    }

    /// <summary>Ejects the jammed document, if any, to done/.</summary>
    public static void ClearTrack()
    {
        if (Track != null)
        {
            MoveToDone(Track.File);
            Track = null;
        }
    }

    static void MoveToDone(string file)
    {
        string done = Path.Combine(Folder, "done");
        Directory.CreateDirectory(done);
        string target = Path.Combine(done, Path.GetFileName(file));
        System.IO.File.Delete(target);
        System.IO.File.Move(file, target);
    }

    /// <summary>The front: the document's text, with its MICR line along the bottom.</summary>
    public static Bitmap RenderFront(Document doc)
    {
        Bitmap bmp = Blank();
        using (Graphics g = Graphics.FromImage(bmp))
        using (Font text = new Font(FontFamily.GenericSansSerif, 28, GraphicsUnit.Pixel))
        using (Font micr = new Font(FontFamily.GenericMonospace, 36, GraphicsUnit.Pixel))
        {
            g.DrawString(doc.Text, text, Brushes.Black, 40, 40);
            g.DrawString(doc.Micr, micr, Brushes.Black, 60, 470);
        }
        return bmp;
    }

    /// <summary>The back: the endorsement printed on it, or nothing.</summary>
    public static Bitmap RenderBack(string endorsement)
    {
        Bitmap bmp = Blank();
        if (!string.IsNullOrEmpty(endorsement))
        {
            using (Graphics g = Graphics.FromImage(bmp))
            using (Font font = new Font(FontFamily.GenericSansSerif, 32, GraphicsUnit.Pixel))
            {
                g.DrawString(endorsement, font, Brushes.Black, 300, 200);
            }
        }
        return bmp;
    }

    static Bitmap Blank()
    {
        Bitmap bmp = new Bitmap(1200, 550);
        using (Graphics g = Graphics.FromImage(bmp))
        {
            g.Clear(Color.White);
        }
        return bmp;
    }
}
