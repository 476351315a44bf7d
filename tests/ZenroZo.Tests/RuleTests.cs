using System;
using System.IO;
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
            File.WriteAllText(DCCAPI.mstrPath + "\\DCC.ini", "Paper jam,12\r\nHopper Empty,212");
            Utility.errLoader();
            Assert.Equal("Paper jam", DCCAPI.arrErrorList[12]);
            Assert.Equal("Hopper Empty", DCCAPI.arrErrorList[212]);
        }

        [Fact]
        public void CleanMICRLineMapsTheSymbolsToLetters()
        {
            Scan scan = new Scan();
            Assert.Equal("t021000021t123456789o1001", scan.CleanMICRLine(" :021000021:123456789<1001 "));
            Assert.Equal("o12a34d56o", scan.CleanMICRLine("U12;34=56<"));
            Assert.Equal("a1d2", scan.CleanMICRLine("$1-2"));
        }

        [Fact]
        public void SortTblLoaderJoinsTheLinesOrSaysError()
        {
            TestSupport.Setup();
            string table = DCCAPI.mstrPath + "\\szSortTable.txt";
            File.Delete(table);
            Assert.Equal("error", Utility.SortTblLoader());
            File.WriteAllText(table, "AB\nCD\n");
            Assert.Equal("ABCD", Utility.SortTblLoader());
            File.Delete(table);
        }

        [Fact]
        public void FixedLengthPadsWithNulOrCuts()
        {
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
                Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes("ENCRYPTION_KEY_PLACEHOLDER", new byte[13]);
                aes.Key = pdb.GetBytes(32);
                aes.IV = pdb.GetBytes(16);
                byte[] cipher = Convert.FromBase64String(sent);
                byte[] clear = aes.CreateDecryptor().TransformFinalBlock(cipher, 0, cipher.Length);
                Assert.Equal("p@ss word", Encoding.Unicode.GetString(clear));
            }
        }

        [Fact]
        public void AppDetailsTakesTheApiAfterTheEqualsSign()
        {
            AppDetails appd = new AppDetails();
            appd.scandevice("DCC TS-230=DCC");
            Assert.Equal("DCC", appd.getapilist());
            appd.scandevice("Vision X=Panini");
            Assert.Equal("Panini", appd.getapilist());
            appd.scandevice("Canon CR-120=Canon");
            Assert.Equal("Canon", appd.getapilist());
        }
    }
}
