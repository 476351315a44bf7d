using System;
using System.IO;
using System.Windows.Forms;

using ZenroZo;
namespace ZenroZo
{
    class Utility
    {
        public static string slblerror = null;
        /// <summary>
        /// Turns a negative status code into its positive form and uses it as an index into
        /// DCCAPI.arrErrorList, so a code of -7 reads entry 7. A code with no entry in the array
        /// throws before anything is logged.
        /// </summary>
        public static object errHandler(ref int err)
        {
            err = err * -1;
            // The message is set on a new Scan form that is never shown, so only slblerror carries
            // it back to callers.
            Scan scanfrmobj = new Scan();
            scanfrmobj.label1.Text = DCCAPI.arrErrorList[err];
            slblerror = DCCAPI.arrErrorList[err];
            Application.DoEvents();
            try       //  Write Critical Errors to File
            {
                // Appends to Errors.log next to the executable, so DCCAPI.mstrPath must already be
                // set.
                using (StreamWriter sw = new StreamWriter(DCCAPI.mstrPath + @"\" + "Errors.log", true))
                {
                    sw.WriteLine(DCCAPI.arrErrorList[err]);
                    sw.Close();
                }
            }
            catch (Exception e)
            {
                throw new Exception("Migration Exception: The following exception could be handled in a different way after the conversion: " + e.Message);
            }
            return null;
        }
        /// <summary>
        /// Reads DCC.ini lines of the form "message,number" into arrErrorList at that number. A
        /// line such as "Paper jam,12" stores "Paper jam" at index 12.
        /// </summary>
        public static void errLoader()
        {
            string sLine = string.Empty;
            string sErr = string.Empty;
            int nEqual = 0;
            int nMsgNum = 0;
            if (File.Exists(DCCAPI.mstrPath + @"\" + "DCC.ini"))
            {
                using (StreamReader sr = new StreamReader(DCCAPI.mstrPath + @"\" + "DCC.ini"))
                {
                    // Peek returns -1 at end of file, so the loop stops there.
                    while (sr.Peek() > 0)
                    {
                        sLine = sr.ReadLine();
                        // nEqual is the position just past the first comma, or 0 when the line has no
                        // comma. Such a line, a blank one among them, holds no message and is skipped.
                        nEqual = sLine.IndexOf(',') + 1;
                        if (nEqual == 0) continue;
                        sErr = sLine.Substring(0, nEqual - 1);
                        // Takes the text after the comma and parses it as an integer. A non-numeric
                        // value throws FormatException out of errLoader.
                        nMsgNum = int.Parse(sLine.Substring(nEqual).Trim());
                        DCCAPI.arrErrorList[nMsgNum] = sErr;
                    }
                    sr.Close();
                }
            }
        }
        /// <summary> 
        /// This method checks to see if a Directory exists 
        /// </summary> 
        /// <param name="sPath">A Physical path of a Directory to check</param> 
        /// <returns>flase when does not exist and true if exists</returns> 
        public static bool DirExists(string sPath)
        {
            return Directory.Exists(sPath);
        }

        /// <summary> 
        /// This method checks to see if a file exists 
        /// </summary> 
        /// <param name="lsFilename">the file name to check w/ precursor path and file name plus extensions</param> 
        /// <returns>true when the file exists or false when it does not exist</returns> 
        public static bool FileExists(string lsFilename)
        {
            return File.Exists(lsFilename);
        }
        /// <summary>
        /// Joins every line of szSortTable.txt with no separator. It returns the literal "error"
        /// when the file is absent, so callers must test for that string.
        /// </summary>
        public static string SortTblLoader()
        {
            string sLine = string.Empty;
            string sTable = string.Empty;
            if (File.Exists(DCCAPI.mstrPath + @"\" + "szSortTable.txt"))
            {
                StreamReader sr = new StreamReader(DCCAPI.mstrPath + @"\" + "szSortTable.txt");
                while (sr.Peek() > 0)
                {
                    sLine = sr.ReadLine();
                    sTable = sTable + sLine;
                }
                sr.Close();
                return sTable;
            }
            else
            {
                return "error";
            }
        }
        /// <summary>
        /// Truncates or pads to exactly length characters. Padding uses NUL characters, so "AB" at
        /// length 4 becomes "AB\0\0", and null counts as empty.
        /// </summary>
        public static string FixedLength(string value, int length)
        {
            if (value == null)
            {
                value = string.Empty;
            }

            if (value.Length > length)
            {
                value = value.Substring(0, length);
            }
            else
            {
                value = value.PadRight(length, '\0');
            }
            return value;
        }
        /// <summary> 
        /// This method writes to the error log.
        /// </summary> 
        public static void log(string msg)
        {
            StreamWriter writer = new StreamWriter(DCCAPI.mstrPath + @"\" + "Errors.log", true);
            try
            {
                writer.WriteLine("(" + DateTime.Now + ") " + msg);
                writer.Close();
            }
            catch (Exception ex)
            {
            }
            finally
            {
                writer.Close();
            }
        }
    }
}
