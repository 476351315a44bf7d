/*
 * Checks single helpers of the scan jobs, each on its own: the number-to-message table that
 * errLoader builds from DCC.ini, the symbol mapping in CleanMICRLine, SortTblLoader, FixedLength,
 * Cryptor.Encrypt, snippet images read from unmanaged memory, and the API name in AppDetails.
 * Tests that read files call Setup first, so DCCAPI.mstrPath points beside the executable.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace ZenroZo.Tests
{
    /// <summary>The rules that the jobs rest on.</summary>
    public class RuleTests
    {
        [Fact]
        public void ErrLoaderPutsEachMessageAtItsNumber()
        {
            TestSupport.Setup();
            // A blank line and a line without a comma hold no message; the lines after them still load.
            File.WriteAllText(DCCAPI.mstrPath + "\\DCC.ini", "Paper jam,12\r\n\r\nno number\r\nHopper Empty,212");
            Utility.errLoader();
            // The index into arrErrorList is the number after the comma.
            Assert.Equal("Paper jam", DCCAPI.arrErrorList[12]);
            Assert.Equal("Hopper Empty", DCCAPI.arrErrorList[212]);
        }

        [Fact]
        public void CleanMICRLineMapsTheSymbolsToLetters()
        {
            Scan scan = new Scan();
            // Spaces around the line are trimmed; ':' becomes 't' and '<' becomes 'o'.
            Assert.Equal("t021000021t123456789o1001", scan.CleanMICRLine(" :021000021:123456789<1001 "));
            // 'U' also becomes 'o', ';' becomes 'a' and '=' becomes 'd'.
            Assert.Equal("o12a34d56o", scan.CleanMICRLine("U12;34=56<"));
            // '$' maps to 'a' and '-' to 'd', the same letters as ';' and '='.
            Assert.Equal("a1d2", scan.CleanMICRLine("$1-2"));
        }

        [Fact]
        public void SortTblLoaderJoinsTheLinesOrSaysError()
        {
            TestSupport.Setup();
            string table = DCCAPI.mstrPath + "\\szSortTable.txt";
            File.Delete(table);
            // A missing table gives the string error, not an exception.
            Assert.Equal("error", Utility.SortTblLoader());
            File.WriteAllText(table, "AB\nCD\n");
            // Lines are joined with nothing between them, and the trailing newline adds nothing.
            Assert.Equal("ABCD", Utility.SortTblLoader());
            File.Delete(table);
        }

        [Fact]
        public void FixedLengthPadsWithNulOrCuts()
        {
            // Short input is padded with NUL characters up to the length, long input is cut, and
            // null counts as empty.
            Assert.Equal("AB\0\0", Utility.FixedLength("AB", 4));
            Assert.Equal("ABC", Utility.FixedLength("ABCDEF", 3));
            Assert.Equal("\0\0", Utility.FixedLength(null, 2));
        }

        [Fact]
        public void EncryptDecryptsBackWithTheSameKeyDerivation()
        {
            string sent = new Cryptor().Encrypt("p@ss word");
            Assert.NotEqual("p@ss word", sent);
            using (Aes aes = Aes.Create())
            {
                // Key and IV come from one derivation, in this order: the first 32 bytes are the
                // key and the next 16 the IV, so swapping the two calls gives other values.
                Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes("ENCRYPTION_KEY_PLACEHOLDER", new byte[13]);
                aes.Key = pdb.GetBytes(32);
                aes.IV = pdb.GetBytes(16);
                byte[] cipher = Convert.FromBase64String(sent);
                byte[] clear = aes.CreateDecryptor().TransformFinalBlock(cipher, 0, cipher.Length);
                // The plain text is encoded as UTF-16 (Encoding.Unicode) before encryption, and
                // the result is base64.
                Assert.Equal("p@ss word", Encoding.Unicode.GetString(clear));
            }
        }

        [Fact]
        public void SnippetImagesReadsAllTenEntries()
        {
            // Builds an unmanaged array of ten CompressedImage entries laid out as marshalled.
            // Only entry 7 points at the PNG bytes of a 3x2 bitmap; the others are default
            // entries.
            int size = Marshal.SizeOf(typeof(Panini.CompressedImage));
            IntPtr entries = Marshal.AllocHGlobal(size * 10);
            byte[] png;
            using (Bitmap bmp = new Bitmap(3, 2))
            using (MemoryStream ms = new MemoryStream())
            {
                bmp.Save(ms, ImageFormat.Png);
                png = ms.ToArray();
            }
            IntPtr buffer = Marshal.AllocHGlobal(png.Length);
            Marshal.Copy(png, 0, buffer, png.Length);
            for (int i = 0; i < 10; i++)
            {
                Panini.CompressedImage entry = new Panini.CompressedImage();
                if (i == 7)
                {
                    entry.Buffer = buffer;
                    entry.Length = png.Length;
                }
                // false, because the fresh memory holds no earlier structure to free.
                Marshal.StructureToPtr(entry, entries + i * size, false);
            }
            // Boxed as object so that FieldInfo.SetValue changes this instance; on an unboxed
            // struct it would change a copy.
            object snippets = new Panini.SnippetImagesStruct();
            snippets.GetType().GetField("Images", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(snippets, entries);

            // GetImage decodes entry 7 back to 3x2, and the empty entry 2 gives null.
            Assert.Equal(new Size(3, 2), ((Panini.SnippetImagesStruct)snippets).GetImage(7).Size);
            Assert.Null(((Panini.SnippetImagesStruct)snippets).GetImage(2));
            Marshal.FreeHGlobal(buffer);
            Marshal.FreeHGlobal(entries);
        }

        [Fact]
        public void AppDetailsTakesTheApiAfterTheEqualsSign()
        {
            AppDetails appd = new AppDetails();
            appd.scandevice("DCC TS-230=DCC");
            // getapilist gives the text after '=' in the device string.
            Assert.Equal("DCC", appd.getapilist());
            appd.scandevice("Vision X=Panini");
            Assert.Equal("Panini", appd.getapilist());
            appd.scandevice("Canon CR-120=Canon");
            Assert.Equal("Canon", appd.getapilist());
        }
    }
}
