/*
 * Sends print jobs from the app to a label printer through a static facade that forwards every
 * call to one shared backend. InitPrinting chooses that backend by reading a text config file in
 * the executable's folder: a serial port, an infrared link through a native library, or a backend
 * that does nothing, which is used until configuration runs. The serial and infrared backends
 * inherit a ZPL label builder. It keeps one string framed by start and end markers and inserts
 * each new command before the end marker. Execute then opens the connection, writes that whole
 * string and closes it. Config lines apply to whichever backend is current when they are read, and
 * every facade call except PrintBytes appends a timestamped line to printlog.txt.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;
using System.Runtime.InteropServices;
using System.IO.Ports;
using Pelmevia.Mobile.PPC.Utility;

namespace Pelmevia.Mobile.PPC
{
    /// <summary>
    /// Acts as the backend before InitPrinting picks one. Each call does nothing and each int
    /// method returns 0, so code that prints before configuration runs without touching any port.
    /// </summary>
    public class WtPrinterCommandNoPrinter : IWtPrinterCommand
    {
        // PRINTING PRIMITIVES
        public int prnConnect(int nLicenseCode)
        {
            return 0;
        }

        public int ConnectPrinter()
        {
            return 0;
        }

        public int DisconnectPrinter()
        {
            return 0;
        }

        public int PrintBytes(byte[] sData, int nLen)
        {
            return 0;
        }

        public int PrintWString(string sData, int nLen)
        {
            return 0;
        }

        public void prnNewLine()
        {
        }

        public void prnPrintLine(string sText, int nLen)
        {
        }

        public void prnClosePrinter()
        {
        }

        public void PrintTest()
        {
        }

        // SERIAL SETTINGS
        public int SerialPort(string sPort)
        {
            return 0;
        }

        public int SerialBaud(int nBaud)
        {
            return 0;
        }

        public int SerialDataBits(int nBits)
        {
            return 0;
        }

        public int SerialParity(string sParity)
        {
            return 0;
        }

        public int SerialStopBits(string sBits)
        {
            return 0;
        }

        public int SerialHandshake(string sHandshake)
        {
            return 0;
        }
    }

    public class WtPrinterCommand
    {
        public enum EnumWtPrintingConnections
        {
            IRDA = 0,
            Bluetooth = 1
        }

        /// <summary>
        /// The single backend that every static call below forwards to, shared by the whole
        /// process. It starts as the no-printer backend and InitPrinting replaces it, so a serial
        /// setting read before a TYPE line goes to whichever backend was current at that moment.
        /// </summary>
        private static IWtPrinterCommand m_wtPrinterCommand = new WtPrinterCommandNoPrinter();

        /// <summary>
        /// Reset to false at the start of every InitPrinting and set true only when a SERIAL or
        /// NETWORK line is parsed. A missing file or an IRDA line leaves it false.
        /// </summary>
        private static bool m_bAllowMobilePrinting = false;
        /// <summary>
        /// Set true only by a NETWORK line. InitPrinting clears it only when the config file
        /// exists, so with no file it keeps its earlier value. Choosing NETWORK does not replace
        /// the backend.
        /// </summary>
        private static bool m_bPrintToNetworkPrinter = false;

        public static bool AllowMobilePrinting
        {
            get { return m_bAllowMobilePrinting; }
            set { m_bAllowMobilePrinting = value; }
        }
        public static bool PrintToNetworkPrinter
        {
            get { return m_bPrintToNetworkPrinter; }
            set { m_bPrintToNetworkPrinter = value; }
        }

        /// <summary>
        /// File name only. InitPrinting joins it to the executable's folder, while
        /// CreateTestConfigFile opens it relative to the process.
        /// </summary>
        private const string m_PrinterConfigFile = "a_PrinterConfig.txt";



        /// <summary>
        /// Takes the text after the first '=' and parses it as an int, and any parse failure
        /// returns the default. Example with default 9600: "BAUD = 19200" gives 19200, "BAUD =
        /// FAST" gives 9600, and a line with no '=' parses the default's own text back to 9600.
        /// </summary>
        static int ParseIntParam(string sLine, int nDefaultValue)
        {
            string sRcvd = ParseStringParam(sLine, nDefaultValue.ToString());
            int nRcvd = nDefaultValue;
            try
            {
                nRcvd = Int32.Parse(sRcvd);
            }
            catch (Exception)
            {
            }

            return nRcvd;
        }
        /// <summary>
        /// Returns everything after the first '=', trimmed. Lines with no '=', or with '=' as the
        /// first character, keep the default. Because InitPrinting upper-cases lines first,
        /// "COMPORT = com6" yields "COM6". A null line throws inside the try and also yields the
        /// default.
        /// </summary>
        static string ParseStringParam(string sLine, string sDefaultValue)
        {
            string sRcvd = sDefaultValue;
            try
            {

                if (sLine.IndexOf("=") > 0 && sLine.Length > sLine.IndexOf("="))
                {
                    sRcvd = sLine.Substring(sLine.IndexOf("=") + 1).Trim();
                }
            }
            catch (Exception)
            {
            }
            return sRcvd;
        }

        /// <summary>
        /// Overwrites the config file with a sample. Every explanation line contains '*', which
        /// InitPrinting skips, so option names such as IRDA inside them trigger nothing. The TYPE
        /// line comes before the serial lines, in the order InitPrinting needs.
        /// </summary>
        public static void CreateTestConfigFile()
        {
            StreamWriter sw = new StreamWriter(m_PrinterConfigFile, false);

            sw.WriteLine("*******************************");
            sw.WriteLine("* PRINTING CONFIGURATION FILE *");
            sw.WriteLine("*******************************");
            sw.WriteLine("");
            sw.WriteLine("* TYPE = SERIAL | IRDA | NONE ");
            sw.WriteLine("TYPE = SERIAL");
            sw.WriteLine("");
            sw.WriteLine("*** The following settings apply to serial communication only ***");
            sw.WriteLine("* Serial port to use, example: COMPORT = com1 to use COM1 serial port *");
            sw.WriteLine("COMPORT = com6");
            sw.WriteLine("* Bits per Second settings, example: BAUD = 9600  Other valid values are: 14400, 19200, 38400, 57600, 115200 *");
            sw.WriteLine("BAUD = 19200");
            sw.WriteLine("* DataBits settings, example: DATABITS = 8 *");
            sw.WriteLine("DATABITS = 8");
            sw.WriteLine("* Parity settings, example PARITY = NONE Other valid values are: EVEN, ODD, NONE, MARK, SPACE *");
            sw.WriteLine("PARITY = NONE");
            sw.WriteLine("* Stop bits setting, example STOPBITS = 1 Other valid values are: 1, 1.5, 2, NONE *");
            sw.WriteLine("STOPBITS = 1");
            sw.WriteLine("* Flow control settings, example FLOWCONTROL = NONE Other valid values are: NONE, HARDWARE, SOFTWARE, BOTH *");
            sw.WriteLine("FLOWCONTROL = NONE");
            sw.Flush();
            sw.Close();

        }

        /// <summary>
        /// Opens the log, appends one line and closes it on each call, so each entry is on disk as
        /// soon as the call returns. An I/O error here is not caught and reaches the caller.
        /// </summary>
        public static void LogPrint(string sentry)
        {
            StreamWriter sw = new StreamWriter("printlog.txt", true);

            sw.WriteLine(string.Format("{0} {1}", DateTime.Now.ToLongTimeString(), sentry));
            sw.Flush();
            sw.Close();

        }

        /// <summary>
        /// Chooses and configures the backend from the config file. Returns 1 when the file is read
        /// or absent, and 0 if any exception occurs while locating or reading it; a missing file
        /// selects infrared. Lines are handled top to bottom, so "TYPE = SERIAL" followed by
        /// "COMPORT = com6" first creates the serial backend and then stores COM6 in it.
        /// </summary>
        public static int InitPrinting()
        {
            int nStatus = 1;

            m_bAllowMobilePrinting = false;
            // try to locate and parse the configuration file
            try
            {
                // Location is a plain file path, so the directory part gives the
                // app folder.
                string sFilePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // Ensures exactly one backslash between folder and file name; a folder that
                // already ends in one is used as is.
                if (!sFilePath.EndsWith("\\"))
                {
                    sFilePath += "\\";
                }
                sFilePath += m_PrinterConfigFile;
                LogPrint(sFilePath);
                FileInfo fi = new FileInfo(sFilePath);
                if (!fi.Exists)
                {
                    LogPrint(sFilePath + " does not exist defaulting to IRDA");
                    m_wtPrinterCommand = new WtPrinterCommandIRDA();
                    return nStatus;
                }

                // try to open and read the configuration file
                m_bPrintToNetworkPrinter = false;
                // Each non-comment line below is matched by substring, not by key, so the first
                // matching test in the chain wins.
                StreamReader sr = new StreamReader(sFilePath);

                string sLine = "";
                bool bContinue = true; // used to break out while(!eof())
                // The 256-line cap counts comment lines too and bounds the loop for a huge file;
                // any lines after that are ignored.
                int MAX_LINES_TO_PARSE = 256; // test force an exit of while loop
                int nLineCount = 0; // test force an exit of while loop

                while (bContinue && (sLine = sr.ReadLine()) != null && nLineCount < MAX_LINES_TO_PARSE)
                {
                    // Upper-casing lets keys and values be written in any case. It also makes
                    // values such as parity "even" reach the backend as "EVEN", which the serial
                    // switches require.
                    sLine = sLine.Trim().ToUpper();

                    // A line containing '*' anywhere is skipped, not only a line starting with it,
                    // so a value containing '*' drops the whole line.
                    if (sLine.IndexOf("*") >= 0) // comments
                    {
                        nLineCount++;
                        continue;// disreguard comment lines
                    }
                    // Checked before every other key, and it ends the loop: once any non-comment
                    // line mentions IRDA, the rest of the file is ignored, including later serial
                    // settings.
                    if (sLine.IndexOf("IRDA") >= 0)
                    {
                        LogPrint("parsed IRDA");
                        m_wtPrinterCommand = new WtPrinterCommandIRDA();
                        break;
                    }
                    // Each SERIAL line builds a fresh serial backend with default settings (COM1,
                    // 9600, 8 data bits, one stop bit), discarding values parsed from earlier
                    // lines.
                    if (sLine.IndexOf("SERIAL") >= 0)
                    {
                        LogPrint("parsed SERIAL");
                        m_bAllowMobilePrinting = true;
                        m_wtPrinterCommand = new WtPrinterCommandSerial();
                    }
                    else if (sLine.IndexOf("NETWORK") >= 0)
                    {
                        LogPrint("parsed NETWORK");
                        m_bAllowMobilePrinting = true;
                        m_bPrintToNetworkPrinter = true;
                    }
                    else if (sLine.IndexOf("COMPORT") >= 0)
                    {
                        // The default "com1" applies only when the line has no usable '='. Any
                        // port name is stored as is and fails only when ConnectPrinter opens it.
                        string sValue = ParseStringParam(sLine, "com1");
                        LogPrint("parsed PORT =" + sValue);
                        m_wtPrinterCommand.SerialPort(sValue);
                    }
                    else if (sLine.IndexOf("BAUD") >= 0)
                    {
                        // The serial backend stores any int here, so an unsupported rate surfaces
                        // only when the port is opened and ConnectPrinter returns -1.
                        int nValue = ParseIntParam(sLine, 9600);
                        LogPrint("parsed BAUD =" + nValue);
                        m_wtPrinterCommand.SerialBaud(nValue);
                    }
                    else if (sLine.IndexOf("DATABITS") >= 0)
                    {
                        int nValue = ParseIntParam(sLine, 8);
                        LogPrint("parsed DATABITS =" + nValue);
                        m_wtPrinterCommand.SerialDataBits(nValue);
                    }
                    else if (sLine.IndexOf("PARITY") >= 0)
                    {
                        // The backend returns 0 for a word other than EVEN, ODD, NONE, MARK or
                        // SPACE. That result is not checked, so an unknown parity leaves the
                        // previous setting in place.
                        string sValue = ParseStringParam(sLine, "NONE");
                        LogPrint("parsed PARITY =" + sValue);
                        m_wtPrinterCommand.SerialParity(sValue);
                    }
                    else if (sLine.IndexOf("STOPBITS") >= 0)
                    {
                        // Stop bits are passed as text so that "1.5" can be matched exactly by the
                        // backend.
                        string sValue = ParseStringParam(sLine, "1");
                        LogPrint("parsed STOPBITS =" + sValue);
                        m_wtPrinterCommand.SerialStopBits(sValue);
                    }
                    else if (sLine.IndexOf("FLOWCONTROL") >= 0)
                    {
                        string sValue = ParseStringParam(sLine, "NONE");
                        LogPrint("parsed FLOWCONTROL =" + sValue);
                        // Only NONE, HARDWARE, SOFTWARE and BOTH change the handshake; any other
                        // word leaves it as it was.
                        m_wtPrinterCommand.SerialHandshake(sValue);
                    }
                    nLineCount++;
                }
                sr.Close();
            }
            catch (Exception)
            {
                // Any exception, for example while opening or reading the file, gives 0. Settings
                // applied before the exception stay in effect.
                nStatus = 0;
            }
            return nStatus;

        }

        /// <summary>
        /// Return codes depend on the backend: serial gives 1 or -1, infrared passes the native
        /// result through, and no-printer gives 0.
        /// </summary>
        public static int ConnectPrinter()
        {
            LogPrint("connecting to printer...");
            return m_wtPrinterCommand.ConnectPrinter();
        }
        public static int DisconnectPrinter()
        {
            LogPrint("disconnecting from printer...");
            return m_wtPrinterCommand.DisconnectPrinter();
        }
        /// <summary>
        /// Unlike the other forwarding calls, this one writes nothing to the log.
        /// </summary>
        public static int PrintBytes(byte[] sData, int nLen)
        {
            return m_wtPrinterCommand.PrintBytes(sData, nLen);
        }
        /// <summary>
        /// The whole string is logged even when nLen sends only part of it.
        /// </summary>
        public static int PrintWString(string sData, int nLen)
        {
            LogPrint("Printing String");
            LogPrint(sData);
            return m_wtPrinterCommand.PrintWString(sData, nLen);
        }

        public static void prnNewLine()
        {
            LogPrint("prnNewLine()");
            m_wtPrinterCommand.prnNewLine();
        }

        public static void prnPrintLine(string sText, int nLen)
        {
            LogPrint("prnPrintLine()");
            LogPrint(sText);
            m_wtPrinterCommand.prnPrintLine(sText, nLen);
        }
        public static void prnClosePrinter()
        {
            LogPrint("prnClosePrinter()");
            m_wtPrinterCommand.prnClosePrinter();
        }

        public static void PrintTest()
        {
            LogPrint("PrintTest()");
            m_wtPrinterCommand.PrintTest();
        }

        //****************** old methods below here
        public static int prnConnect(int nLicenseCode)
        {
            // Older entry point. Backends map a positive connect result to 0, so 0 means success
            // here, unlike ConnectPrinter.
            LogPrint("prnConnect " + nLicenseCode);
            return m_wtPrinterCommand.prnConnect(nLicenseCode);
        }
    }

    /// <summary>
    /// Builds a ZPL label in memory as one string that must keep ending with "^XZ". Each Add method
    /// formats one command and inserts it just before that end marker. Call InitializeZPL, or
    /// SetZPLString with a complete label, before adding commands.
    /// </summary>
    public class WtZPLSupport
    {
        private string m_sPrintString = "";
        private string m_sPrintTemplate = "";
        private System.Collections.ArrayList m_TemplateNames = new System.Collections.ArrayList();

        public WtZPLSupport()
        {
            m_sPrintString = "";
            m_sPrintTemplate = "";
        }

        /// <summary>
        /// Replaces the whole string. The next Add call cuts the last three characters, so a string
        /// set here must end with "^XZ" if more commands will be added.
        /// </summary>
        public void SetZPLString(string sZpl)
        {
            m_sPrintString = sZpl;
        }

        #region ZPL String Builders

        /// <summary>
        /// Drops the last three characters and appends the command followed by "^XZ". Example:
        /// "^XA^XZ" with "^FO10,20" becomes "^XA^FO10,20^XZ". On a string shorter than three
        /// characters Substring throws, the catch swallows the exception and nothing is added.
        /// </summary>
        private void EndZplString(string sCmd)
        {
            try
            {
                string sStart;
                sStart = m_sPrintString.Substring(0, m_sPrintString.Length - 3);
                m_sPrintString = sStart + sCmd + "^XZ";
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Initializes the string to ZPLL format.  The format must start with ^XA and end with ^XZ
        /// </summary>
        public void InitializeZPL()
        {
            // Gives the empty label that EndZplString needs; later commands go between the two
            // markers.
            m_sPrintString = "^XA^XZ";
        }

        /// <summary>
        /// Sets the font for subsequently printed fields
        /// </summary>
        /// <param name="sFontType">One of 11 alphanumeric character sets (A-B).  If blank the field will use the current font setting.</param>
        /// <param name="sFontHeight">Height of font: ~ in dots (10 - 32000) optional</param>
        /// <param name="sFontWidth">Width of font: in dots (10 - 32000) optional</param>
        public void AddChangeAlphaNumFontSpec(string sFontType, string sFontHeight, string sFontWidth)
        {
            // All arguments must be non-null, since Equals is called on each outside any try.
            // Blank values are left out rather than kept as empty slots, so ("0", "", "20")
            // produces "^CF0,20" and the width lands in the height slot.
            string sFontSpec = "";
            if (!sFontType.Equals(""))
            {
                sFontSpec = sFontSpec + "^CF" + sFontType;
            }
            if (!sFontHeight.Equals(""))
            {
                sFontSpec = sFontSpec + "," + sFontHeight;
            }
            if (!sFontWidth.Equals(""))
            {
                sFontSpec = sFontSpec + "," + sFontWidth;
            }

            EndZplString(sFontSpec);


        }
        /// <summary>
        /// Scalable bitmapped font.  These fonts are specified in dots, which ensures that the height and width remain 
        /// the same relative to the label.  Supported fonts: A-Z, 0-9 is the 
        /// same as Arial
        /// </summary>
        /// <param name="sFontType">One of 11 alphanumeric character sets (A-B).  If blank the field will use the current font setting.</param>
        /// <param name="sOrientation">Orientation of field (R,N,I or B) (optional)</param>
        /// <param name="sFontHeight">Height of font: ~ in dots (10 - 32000) optional</param>
        /// <param name="sFontWidth">Width of font: in dots (10 - 32000) optional</param>
        public void AddScalableBitmapFontSpec(string sFontType, string sOrientation, string sFontHeight, string sFontWidth)
        {
            // Blank values are dropped, so later values shift left. ("0", "", "30", "15") yields
            // "^A0,30,15", which puts the height where the orientation belongs. Pass an
            // orientation whenever a size follows.
            string sFontSpec = "";
            if (!sFontType.Equals(""))
            {
                sFontSpec = sFontSpec + "^A" + sFontType;
            }
            if (!sOrientation.Equals(""))
            {
                sFontSpec = sFontSpec + "," + sOrientation;
            }
            if (!sFontHeight.Equals(""))
            {
                sFontSpec = sFontSpec + "," + sFontHeight;
            }
            if (!sFontWidth.Equals(""))
            {
                sFontSpec = sFontSpec + "," + sFontWidth;
            }
            EndZplString(sFontSpec);


        }
        /// <summary>
        /// Sets the x and y offset of the next field.  Offsets start at the upper left corner
        /// </summary>
        /// <param name="x">Horizontal offset in dots  (0 to 32000)</param>
        /// <param name="y">Vertical offset in dots  (0 to 32000)</param>
        public void AddFieldOriginSpec(string x, string y)
        {
            // With x blank only ",y" is appended, without the "^FO" prefix, so x must be given
            // whenever y is. Example: ("10", "20") appends "^FO10,20".
            string tofo = "";
            if (!x.Equals(""))
            {
                tofo = tofo + "^FO" + x;
            }
            if (!y.Equals(""))
            {
                tofo = tofo + "," + y;
            }
            EndZplString(tofo);
        }

        /// <summary>
        ///  This data format is used as the data source for any bar code, text or other field type.  Once you enter the data to be printed, the ^FD field will only accept HEX ASCII Printer Characters.
        /// </summary>
        /// <param name="sText">Text to be printed</param>
        public void AddFieldData(string sText)
        {
            string tofo = "";
            // Empty text appends nothing, and the label is left unchanged.
            if (!sText.Equals(""))
            {
                tofo = tofo + "^FD" + sText;
            }
            EndZplString(tofo);
        }
        /// <summary>
        /// Separator between fields
        /// </summary>
        public void AddSeparator()
        {
            // Closes the current field; each field's origin, font and data are followed by one of
            // these.
            string tofo = "^FS";
            EndZplString(tofo);
        }

        /// <summary>
        /// Code 128 Bar Code
        /// </summary>
        /// <param name="o">Orientation (R, N, I, or B) (required)</param>
        /// <param name="h">Bar code height: ~ in dots  (optional)</param>
        /// <param name="f">Interpretation line: (Y or N) Optional</param>
        /// <param name="g">Interpretation line: (Y or N)  Optional</param>
        /// <param name="e">UCC check digit: (Y or N) Optional</param>
        /// <param name="m">Mode: (N, U, A, D) Optional</param>
        public void AddCode128BarcodeSpec(string o, string h, string f, string g, string e, string m)
        {
            // Blank slots are dropped here too. ("N", "60", "", "", "", "") gives "^BCN,60", but
            // ("N", "", "Y", "", "", "") gives "^BCN,Y", which puts Y in the height slot.
            string tofo = "";
            if (!o.Equals(""))
            {
                tofo = tofo + "^BC" + o;
            }
            if (!h.Equals(""))
            {
                tofo = tofo + "," + h;
            }
            if (!f.Equals(""))
            {
                tofo = tofo + "," + f;
            }
            if (!g.Equals(""))
            {
                tofo = tofo + "," + g;
            }
            if (!e.Equals(""))
            {
                tofo = tofo + "," + e;
            }
            if (!m.Equals(""))
            {
                tofo = tofo + "," + m;
            }
            EndZplString(tofo);
        }


        public void AddDarknessLevelSetting(string s)
        {
            string tofo = "";
            if (!s.Equals(""))
            {
                // Uses the '~' prefix instead of '^', but is still inserted before "^XZ" like the
                // other commands.
                tofo = tofo + "~SD" + s;
            }
            EndZplString(tofo);

        }

        #endregion ZPL String Builders
        /// <summary>
        /// Returns the built string as it is; nothing checks that it begins with "^XA".
        /// </summary>
        public string ToZPLString()
        {
            return m_sPrintString;
        }

    }
    /// <summary>
    /// Serial backend. The setters only store values, ConnectPrinter turns them into a new
    /// SerialPort, and the print calls write to that open port.
    /// </summary>
    public class WtPrinterCommandSerial : WtZPLSupport, IWtPrinterCommand
    {
        private System.IO.Ports.SerialPort m_Port;
        /// <summary>
        /// The enums' default values leave parity and handshake at None until a setter matches a
        /// word.
        /// </summary>
        private System.IO.Ports.Parity m_Parity;
        private System.IO.Ports.Handshake m_Handshake;
        /// <summary>
        /// Nothing in this class assigns these, so the port opens with RTS and DTR off.
        /// </summary>
        private bool m_bRtsEnable;
        private bool m_bDtrEnable;

        /// <summary>
        /// Defaults used when the config omits a setting or names no port.
        /// </summary>
        private string m_sSerialPort = "COM1";
        private int m_nSerialBaud = 9600;
        private int m_nDataBits = 8;
        private System.IO.Ports.StopBits m_StopBits = System.IO.Ports.StopBits.One;

        /// <summary>
        /// Opens a new serial port.
        /// </summary>
        /// <returns>Returns 1 if completed, !1 if it fails</returns>
        public int ConnectPrinter()
        {
            int nStatus = 1;

            try
            {
                // A new port object is built from the stored settings on every call, so a setter
                // called after this takes effect only on the next connect.
                m_Port = new System.IO.Ports.SerialPort(m_sSerialPort, m_nSerialBaud, m_Parity, m_nDataBits, m_StopBits);
                m_Port.Handshake = m_Handshake;
                m_Port.RtsEnable = m_bRtsEnable;
                m_Port.DtrEnable = m_bDtrEnable;
                // A write that cannot finish within 20,000 ms throws TimeoutException to the
                // caller.
                m_Port.WriteTimeout = 20 * 1000; // 20 seconds

                WtPrinterCommand.LogPrint("Before Open() serial port");
                WtPrinterCommand.LogPrint(string.Format("new SerialPort({0},{1},{2},{3},{4})", m_sSerialPort, m_nSerialBaud, m_Parity, m_nDataBits, m_StopBits));
                m_Port.Open();
                WtPrinterCommand.LogPrint("After Open() serial port"); 
            }
            catch (Exception e)
            {
                WtPrinterCommand.LogPrint("Exception " + e.Message);
                // Any failure, such as a missing or busy port or unsupported settings, is logged
                // and reported as -1 instead of being thrown.
                nStatus = -1;
            }
            return nStatus;

        }

        /// <summary>
        /// Close the serial port 
        /// </summary>
        /// <returns></returns>
        public int DisconnectPrinter()
        {
            if (m_Port != null)
            {
                // The three-second pause before Close gives bytes still queued for output time to
                // leave before the port is released, so each disconnect blocks the calling thread
                // that long. With no port, the pause is skipped; the method returns 0 in either
                // case.
                System.Threading.Thread.Sleep(3000);
                m_Port.Close();
            }
            m_Port = null;
            return 0;
        }

        public int PrintBytes(byte[] sData, int nLen)
        {
            // Needs a prior successful ConnectPrinter, because with no port this throws. An nLen
            // larger than the array also throws. It returns 0 once Write returns.
            m_Port.Write(sData, 0, nLen);
            return 0;
        }

        public int PrintWString(string sData, int nLen)
        {
            // The port's Encoding turns the characters into bytes, and nLen counts characters, not
            // bytes.
            m_Port.Write(sData.ToCharArray(), 0, nLen);
            return 0;
        }

        /// <summary>
        /// Sets the serial port i.e. "COM1"
        /// </summary>
        /// <param name="sPort"></param>
        public int SerialPort(string sPort)
        {
            // Stored without any check; a bad name fails only when ConnectPrinter opens the port.
            m_sSerialPort = sPort;
            return 1;
        }

        public int SerialBaud(int nBaud)
        {
            m_nSerialBaud = nBaud;
            return 1;
        }

        public int SerialDataBits(int nBits)
        {
            m_nDataBits = nBits;
            return 1;
        }

        public int SerialParity(string sParity)
        {
            int nStatus = 0;
            // Matches exact upper-case words, which config values in any case become because
            // InitPrinting upper-cases each line. Returns 1 on a match; otherwise it returns 0 and
            // keeps the previous parity.
            switch (sParity)  // Even, Odd, None, Mark, Space
            {
                case "EVEN":
                    m_Parity = System.IO.Ports.Parity.Even;
                    nStatus = 1;
                    break;
                case "ODD":
                    m_Parity = System.IO.Ports.Parity.Odd;
                    nStatus = 1;
                    break;
                case "NONE":
                    m_Parity = System.IO.Ports.Parity.None;
                    nStatus = 1;
                    break;
                case "MARK":
                    m_Parity = System.IO.Ports.Parity.Mark;
                    nStatus = 1;
                    break;
                case "SPACE":
                    m_Parity = System.IO.Ports.Parity.Space;
                    nStatus = 1;
                    break;
            }
            return nStatus;
        }

        public int SerialStopBits(string sBits)
        {
            int nStatus = 0;
            // Example: "1.5" selects OnePointFive, while "1,5" matches nothing, returns 0 and
            // keeps the previous value. SerialPort does not accept StopBits.None, so choosing NONE
            // makes ConnectPrinter return -1.
            switch (sBits)  // "1" = One, "1.5" = OnePointFive, "2" = Two, "NONE" = None
            {
                case "1":
                    m_StopBits = System.IO.Ports.StopBits.One;
                    nStatus = 1;
                    break;
                case "1.5":
                    m_StopBits = System.IO.Ports.StopBits.OnePointFive;
                    nStatus = 1;
                    break;
                case "2":
                    m_StopBits = System.IO.Ports.StopBits.Two;
                    nStatus = 1;
                    break;
                case "NONE":
                    m_StopBits = System.IO.Ports.StopBits.None;
                    nStatus = 1;
                    break;
            }
            return nStatus;
        }

        public int SerialHandshake(string sHandshake)
        {
            int nStatus = 0;
            // HARDWARE maps to RTS/CTS flow control, SOFTWARE to XON/XOFF, and BOTH to the two
            // together. An unknown word returns 0 and keeps the previous value.
            switch (sHandshake) // NONE, HARDWARE, SOFTWARE, BOTH
            {
                case "NONE":
                    m_Handshake = System.IO.Ports.Handshake.None;
                    nStatus = 1;
                    break;
                case "HARDWARE":
                    m_Handshake = System.IO.Ports.Handshake.RequestToSend;
                    nStatus = 1;
                    break;
                case "SOFTWARE":
                    m_Handshake = System.IO.Ports.Handshake.XOnXOff;
                    nStatus = 1;
                    break;
                case "BOTH":
                    m_Handshake = System.IO.Ports.Handshake.RequestToSendXOnXOff;
                    nStatus = 1;
                    break;
            }
            return nStatus;
        }
        public int prnConnect(int nLicenseCode)
        {
            // ConnectPrinter gives 1 on success, so success becomes 0 here and failure stays -1.
            int nStatus = ConnectPrinter();
            if (nStatus > 0)
            {
                return 0;
            }
            return nStatus;
        }

        public void prnNewLine()
        {
            // Sends carriage return and line feed, a length of two characters.
            string sData = "\r\n";
            PrintWString(sData, sData.Length);
        }

        public void prnPrintLine(string sText, int nLen)
        {
            PrintWString(sText, nLen);
        }

        public void prnClosePrinter()
        {
            // Includes the three-second pause in DisconnectPrinter.
            DisconnectPrinter();
        }

        /// <summary>
        /// Sends the current ZPL string as one write on its own connection: it opens a fresh port,
        /// writes, and closes the port in the finally block even if the write throws. If
        /// ConnectPrinter fails, nothing is sent and no message appears. Errors such as a write
        /// timeout are shown in a message box instead of being thrown, and the wait cursor is reset
        /// in every case.
        /// </summary>
        public int Execute()
        {
            int nStatus = -1;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (ConnectPrinter() > 0)
                {
                    try
                    {
                        PrintWString(ToZPLString(), ToZPLString().Length);
                    }
                    finally
                    {
                        DisconnectPrinter();
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            return nStatus;

        }

        public void PrintTest()
        {
            // Replaces whatever label was built with a fixed one and prints it through Execute,
            // which opens and closes its own connection.
            string l;
            l = "^XA";
            l += "^FO71,207^BY2,2.0,87^BCN,87,N,N,N^FR^FD>;1231223423>64^FS";
            l += "^FO12,207^CI0^AIN,23,11^FR^FDSN #:^FS";
            l += "^FO10,181^CI0^AIN,23,11^FR^FDRoom1^FS";
            l += "^FO10,154^CI0^AIN,23,11^FR^FDWarehouse 1^FS";
            l += "^FO93,128^CI0^AIN,23,11^FR^FD012123992^FS";
            l += "^FO10,128^CI0^AIN,23,11^FR^FDItem #:^FS";
            l += "^FO10,97^CI0^AIN,23,11^FR^FDiPAQ hp4150 PocketPC 2003^FS";
            l += "^FO14,10^CI0^AIN,23,11^FR^FDAsset#^FS";
            l += "^FO108,10^BY2,2.0,49^B3N,N,49,N,N^FR^FD098042^FS";
            l += "^FO112,302^CI0^AIN,23,11^FR^FD12312234234^FS";
            l += "^FO173,67^CI0^AIN,23,11^FR^FD098042^FS";
            l += "^PQ1";
            l += "^XZ";

            SetZPLString(l);
            Execute();
        }
    }


    /// <summary>
    /// Infrared backend. Each print call goes straight to a native library, and the serial setters
    /// do nothing and return 0.
    /// </summary>
    public class WtPrinterCommandIRDA : WtZPLSupport, IWtPrinterCommand
    {
        /// <summary>
        /// Opens IRDA port for printing
        /// </summary>
        /// <returns></returns>
        [DllImport("WtPrinterIrDA.dll")]
        public extern static int dll_ConnectPrinter();
        /// <summary>
        /// Closes the IRDA port.
        /// </summary>
        /// <returns></returns>
        [DllImport("WtPrinterIrDA.dll")]
        public extern static int dll_DisconnectPrinter();
        /// <summary>
        /// Sends a number of bytes out the IRDA port
        /// </summary>
        /// <param name="sData"></param>
        /// <param name="nLen"></param>
        /// <returns></returns>
        [DllImport("WtPrinterIrDA.dll")]
        public extern static int dll_PrintBytes(byte[] sData, int nLen);
        /// <summary>
        /// Sends a number of bytes out the IRDA port
        /// </summary>
        /// <param name="sData"></param>
        /// <param name="nLen"></param>
        /// <returns></returns>
        [DllImport("WtPrinterIrDA.dll")]
        public extern static int dll_PrintWString(string sData, int nLen);

        public int ConnectPrinter()
        {
            // The native result is passed through unchanged; Execute and prnConnect treat values
            // above 0 as success.
            return dll_ConnectPrinter();
        }
        public int DisconnectPrinter()
        {
            return dll_DisconnectPrinter();
        }
        public int PrintBytes(byte[] sData, int nLen)
        {
            return dll_PrintBytes(sData, nLen);
        }
        public int PrintWString(string sData, int nLen)
        {
            return dll_PrintWString(sData, nLen);
        }

        public int SerialPort(string sPort)
        {
            return 0;
        }

        public int SerialBaud(int nBaud)
        {
            return 0;
        }

        public int SerialDataBits(int nBits)
        {
            return 0;
        }

        public int SerialParity(string sParity)
        {
            return 0;
        }

        public int SerialStopBits(string sBits)
        {
            return 0;
        }

        public int SerialHandshake(string sHandshake)
        {
            return 0;
        }

        public int prnConnect(int nLicenseCode)
        {
            // Same mapping as the serial backend: a positive native result becomes 0, and anything
            // else is returned as is.
            int nStatus = ConnectPrinter();
            if (nStatus > 0)
            {
                return 0;
            }
            return nStatus;
        }

        public void prnNewLine()
        {
            string sData = "\r\n";
            PrintWString(sData, sData.Length);
        }

        public void prnPrintLine(string sText, int nLen)
        {
            PrintWString(sText, nLen);
        }

        public void prnClosePrinter()
        {
            DisconnectPrinter();
        }

        /// <summary>
        /// Opens the infrared link, sends the whole ZPL string and closes it. A connect result of 0
        /// or less sends nothing, and exceptions are shown in a message box.
        /// </summary>
        public int Execute()
        {
            int nStatus = -1;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (ConnectPrinter() > 0)
                {
                    PrintWString(ToZPLString(), ToZPLString().Length);
                    DisconnectPrinter();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            return nStatus;

        }

        /// <summary>
        /// Same fixed label as the serial test, sent over the infrared link.
        /// </summary>
        public void PrintTest()
        {
            string l;
            l = "^XA";
            l += "^FO71,207^BY2,2.0,87^BCN,87,N,N,N^FR^FD>;1231223423>64^FS";
            l += "^FO12,207^CI0^AIN,23,11^FR^FDSN #:^FS";
            l += "^FO10,181^CI0^AIN,23,11^FR^FDRoom1^FS";
            l += "^FO10,154^CI0^AIN,23,11^FR^FDWarehouse 1^FS";
            l += "^FO93,128^CI0^AIN,23,11^FR^FD012123992^FS";
            l += "^FO10,128^CI0^AIN,23,11^FR^FDItem #:^FS";
            l += "^FO10,97^CI0^AIN,23,11^FR^FDiPAQ hp4150 PocketPC 2003^FS";
            l += "^FO14,10^CI0^AIN,23,11^FR^FDAsset#^FS";
            l += "^FO108,10^BY2,2.0,49^B3N,N,49,N,N^FR^FD098042^FS";
            l += "^FO112,302^CI0^AIN,23,11^FR^FD12312234234^FS";
            l += "^FO173,67^CI0^AIN,23,11^FR^FD098042^FS";
            l += "^PQ1";
            l += "^XZ";

            SetZPLString(l);
            Execute();
        }
    }
}
