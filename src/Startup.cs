/*
 * Reads and rewrites settings.ini in a given directory, which holds four entries: firmwarePath,
 * voicePath, comPort and useStatic. The constructor used decides the action: the one-argument form
 * loads the values, the two-argument form replaces comPort, and the four-argument form replaces
 * each non-null value. Each rewrite reads every line and rebuilds the file from only the lines
 * containing one of the four keys, so any other line is dropped. Reading relies on position,
 * taking the first four lines in that fixed order.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;

namespace LI_Communicator
{
    class Startup
    {
        /// <summary>
        /// These are filled by ReadPaths or by the updating constructors; any field not reached
        /// stays "".
        /// </summary>
        public String firmwarePath = "";
        public String voicePath = "";
        public String comPort = "";
        public String useStaticChecked = "";
        private String curDirectory = "";

        /// <summary>
        /// Constructor to read in the settings.ini file
        /// </summary>
        /// <param name="curDirectory">The current directory that it is running in</param>
        public Startup(String curDirectory)
        {
            this.curDirectory = curDirectory;
            ReadPaths();
        }

        /// <summary>
        /// This keeps each key line in file order and swaps in the new value on the comPort line.
        /// Nothing is caught here, so a missing file throws FileNotFoundException to the caller.
        /// </summary>
        public Startup(String port, String curDirectory)
        {
            this.curDirectory = curDirectory;
            comPort = port;
            StringBuilder sbIni = new StringBuilder();

            String[] iniLines = File.ReadAllLines(this.curDirectory + "\\settings.ini");
            foreach (String s in iniLines)
            {
                if (s.Contains("firmwarePath="))
                {
                    sbIni.Append(s + "\r\n");
                }
                if (s.Contains("voicePath="))
                {
                    sbIni.Append(s+ "\r\n");
                }
                if (s.Contains("comPort="))
                {
                    sbIni.Append("comPort=" + comPort + "\r\n");
                }
                if (s.Contains("useStatic="))
                {
                    sbIni.Append(s + "\r\n");
                }
            }
            // The whole file is replaced, with CRLF after every kept line.
            File.WriteAllText(this.curDirectory + "\\settings.ini", sbIni.ToString());
        }

        /// <summary>
        /// Constructor for updating the settings.ini
        /// </summary>
        /// <param name="firmware">The firmware path</param>
        /// <param name="voice">The voice path</param>
        /// <param name="curDirectory">The current directory that it is running in</param>
        public Startup(String firmware, String voice, String useStatic, String curDirectory)
        {
            // Each non-null argument causes its own full read and rewrite of the file, in the
            // order firmware, voice, static. A null argument leaves that entry in the file and
            // leaves its field as "".
            this.curDirectory = curDirectory;
            if (firmware != null)
            {
                firmwarePath = firmware;
                UpdateINI("firmware");
            }
            if (voice != null)
            {
                voicePath = voice;
                UpdateINI("voice");
            }
            if (useStatic != null)
            {
                useStaticChecked = useStatic;
                UpdateINI("static");
            }
        }
        /// <summary>
        /// Reads in the lines of the ini file and finds the paths
        /// </summary>
        private void ReadPaths()
        {
            TextReader file = null;
            try
            {
                file = new StreamReader(curDirectory + "\\settings.ini");
                String firmwareLine = file.ReadLine();
                String voiceLine = file.ReadLine();
                String comPortLine = file.ReadLine();
                String useStaticLine = file.ReadLine();

                // Each value is the text after the first '=', so "comPort=COM3" gives "COM3", and
                // a line with no '=' gives the whole line because IndexOf returns -1. If the file
                // has fewer than four lines, ReadLine returns null, so Substring throws and is
                // caught below, and fields assigned before that line keep their values.
                firmwarePath = firmwareLine.Substring(firmwareLine.IndexOf("=") + 1, firmwareLine.Length - (firmwareLine.IndexOf("=") + 1));
                voicePath = voiceLine.Substring(voiceLine.IndexOf("=") + 1, voiceLine.Length - (voiceLine.IndexOf("=") + 1));
                comPort = comPortLine.Substring(comPortLine.IndexOf("=") + 1, comPortLine.Length - (comPortLine.IndexOf("=") + 1));
                useStaticChecked = useStaticLine.Substring(useStaticLine.IndexOf("=") + 1, useStaticLine.Length - (useStaticLine.IndexOf("=") + 1));
            }
            catch(FileNotFoundException)
            {
                // For a missing file, defaults are written, but this instance's fields stay "",
                // including useStaticChecked even though the file gets "N".
                CreateINI();
            }
            catch (Exception) { }
            finally
            {
                if (file != null)
                {
                    // This closes the reader on every path; file stays null if the StreamReader
                    // constructor itself threw.
                    file.Close();
                }
            }
        }

        /// <summary>
        /// Creates a new empty settings.ini file
        /// </summary>
        private void CreateINI()
        {
            try
            {
                // This creates the file or overwrites it, with empty values except useStatic=N.
                TextWriter file = new StreamWriter(curDirectory + "\\settings.ini");
                file.WriteLine("firmwarePath=");
                file.WriteLine("voicePath=");
                file.WriteLine("comPort=");
                file.WriteLine("useStatic=N");
                file.Close();
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Writes the path info to the ini using the options in the file reader
        /// </summary>
        /// <param name="option">Use "firmware" to save the firmware path, "voice" to save the voice path, or "static" to save the static setting</param>
        private void UpdateINI(string option)
        {
            // If the file is missing or unreadable, the exception is swallowed and nothing is
            // written.
            try
            {
                StringBuilder sb = new StringBuilder();
                // Only the entry named by option takes its field value; the other lines are copied
                // from the file.
                String[] iniLines = System.IO.File.ReadAllLines(curDirectory + "\\settings.ini");
                // For an option other than these three strings, the lines are read but the file is
                // not rewritten.
                if (option == "firmware")
                {
                    foreach (String s in iniLines)
                    {
                        if (s.Contains("firmwarePath="))
                        {
                            // The value is written verbatim, so a firmwarePath of "C:\fw.hex"
                            // becomes the line "firmwarePath=C:\fw.hex".
                            sb.Append("firmwarePath=" + firmwarePath + "\r\n");
                        }
                        if (s.Contains("voicePath="))
                        {
                            sb.Append(s + "\r\n");
                        }
                        if (s.Contains("comPort="))
                        {
                            sb.Append(s + "\r\n");
                        }
                        if (s.Contains("useStatic="))
                        {
                            sb.Append(s + "\r\n");
                        }

                    }
                    File.WriteAllText(curDirectory + "\\settings.ini", sb.ToString());
                }
                else if (option == "voice")
                {
                    foreach (String s in iniLines)
                    {
                        if (s.Contains("firmwarePath="))
                        {
                            sb.Append(s + "\r\n");
                        }
                        if (s.Contains("voicePath="))
                        {
                            sb.Append("voicePath=" + voicePath + "\r\n");
                        }
                        if (s.Contains("comPort="))
                        {
                            sb.Append(s + "\r\n");
                        }
                        if (s.Contains("useStatic="))
                        {
                            sb.Append(s + "\r\n");
                        }
                    }
                    File.WriteAllText(curDirectory + "\\settings.ini", sb.ToString());
                }
                else if (option == "static")
                {
                    foreach (String s in iniLines)
                    {
                        if (s.Contains("firmwarePath="))
                        {
                            sb.Append(s + "\r\n");
                        }
                        if (s.Contains("voicePath="))
                        {
                            sb.Append(s + "\r\n");
                        }
                        if (s.Contains("comPort="))
                        {
                            sb.Append(s + "\r\n");
                        }
                        if (s.Contains("useStatic="))
                        {
                            // useStaticChecked is written as given, with no check that it is "Y"
                            // or "N".
                            sb.Append("useStatic=" + useStaticChecked + "\r\n");
                        }
                    }
                    File.WriteAllText(curDirectory + "\\settings.ini", sb.ToString());
                }
            }
            catch (Exception) { }
        }
    }
}
