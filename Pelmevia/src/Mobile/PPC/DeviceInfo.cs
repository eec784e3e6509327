/*
 * Shows a Windows CE dialog listing main and backup battery charge, the device model, a serial
 * number when the model is recognised, and a device UUID. It also exposes static helpers for
 * hardware identity. On Load, the form queries the two native power-status calls and then
 * GetDeviceModelAndSerialNumber. That method decodes the hex string from GetDeviceID and, when the
 * decoded model is not in its list, may take the model from the registry Ident key instead.
 * GetDeviceID reads the HAL device-ID structure through KernelIoControl and grows its buffer on
 * demand. GetDeviceID2, GetPlatformName and GetDeviceName are independent lookups.
 */
namespace Pelmevia.Mobile.PPC
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;
    using System.Net;            // for dns
    using Microsoft.WindowsCE.Forms;
    using Pelmevia.Mobile.Utility;
    using Pelmevia.Mobile.Resources;
    using Pelmevia.Utility;

    // <summary>
    /// Get hardware and OS information
    /// </summary>
    public class DeviceInfo : Form
    {

        // For getting our terminal model and serial numbers

        private const int ERROR_NOT_SUPPORTED = 50;
        /// <summary>
        /// Error code read through GetLastWin32Error when the output buffer given to
        /// KernelIoControl is too small; GetDeviceID then resizes the buffer and retries.
        /// </summary>
        private const int ERROR_INSUFFICIENT_BUFFER = 122;

        private static int FILE_DEVICE_HAL = 0x101;
        private static int FILE_ANY_ACCESS = 0;
        private static int METHOD_BUFFERED = 0;
        /// <summary>
        /// Packs device type, access, function number 21 and transfer method into one I/O control
        /// code using the usual CTL_CODE bit layout: type from bit 16 up, access at bit 14,
        /// function at bit 2, method in the low two bits.
        /// </summary>
        private static int IOCTL_HAL_GET_DEVICEID = ((FILE_DEVICE_HAL) << 16) | ((FILE_ANY_ACCESS) << 14) | ((21) << 2) | (METHOD_BUFFERED); //16649
        /// <summary>
        /// SystemParametersInfo action that asks for the OEM information string; GetPlatformName
        /// takes its action as a parameter instead of reading this field.
        /// </summary>
        private static int SPI_GETOEMINFO = 0x0104; //SPI_GETOEMINFO 0x0104

        private System.Windows.Forms.Label DeviceInfoLabel;
        private System.Windows.Forms.Button OKButton;

        // Constructor
        public DeviceInfo()
        {
            InitializeComponent();
        }

        #region Battery Power Status Access
        /// <summary>
        /// Sequential layout keeps these fields in native order, so none may be reordered or change
        /// type. Because it is a class, an instance is passed to the native call as a pointer and
        /// filled in place.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class SYSTEM_POWER_STATUS_EX
        {

            public byte ACLineStatus;
            public byte BatteryFlag;
            public byte BatteryLifePercent;
            public byte Reserved1;
            public uint BatteryLifeTime;
            public uint BatteryFullLifeTime;
            public byte Reserved2;
            public byte BackupBatteryFlag;
            public byte BackupBatteryLifePercent;
            public byte Reserved3;
            public uint BackupBatteryLifeTime;
            public uint BackupBatteryFullLifeTime;
        };

        /// <summary>
        /// Repeats the leading fields of SYSTEM_POWER_STATUS_EX and appends voltage, current,
        /// temperature and chemistry. Its marshaled size is passed as the length and is also used
        /// to judge success, so any field change alters both.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class SYSTEM_POWER_STATUS_EX2
        {
            public byte ACLineStatus;
            public byte BatteryFlag;
            public byte BatteryLifePercent;
            public byte Reserved1;
            public uint BatteryLifeTime;
            public uint BatteryFullLifeTime;
            public byte Reserved2;
            public byte BackupBatteryFlag;
            public byte BackupBatteryLifePercent;
            public byte Reserved3;
            public uint BackupBatteryLifeTime;
            public uint BackupBatteryFullLifeTime;
            public UInt32 BatteryVoltage;
            public UInt32 BatteryCurrent;
            public UInt32 BatteryAverageCurrent;
            public UInt32 BatteryAverageInterval;
            public UInt32 BatterymAHourConsumed;
            public UInt32 BatteryTemperature;
            public UInt32 BackupBatteryVoltage;
            public byte BatteryChemistry;
        };

        [DllImport("coredll", EntryPoint = "GetSystemPowerStatusEx")]
        static extern uint GetSystemPowerStatusEx(SYSTEM_POWER_STATUS_EX lpSystemPowerStatus, bool fUpdate);

        /// <summary>
        /// Returns the number of bytes copied into the structure, which is why the caller compares
        /// the result with the structure size instead of testing for 1.
        /// </summary>
        [DllImport("coredll", EntryPoint = "GetSystemPowerStatusEx2")]
        static extern uint GetSystemPowerStatusEx2(SYSTEM_POWER_STATUS_EX2 lpSystemPowerStatus, UInt32 dwLen, bool fUpdate);
        #endregion

        /// <summary>
        /// SetLastError lets GetDeviceID read the native error code with Marshal.GetLastWin32Error
        /// after a failed call; OutputBuffer receives the device-ID structure.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "KernelIoControl", SetLastError = true)]
        private static extern bool KernelIoControl(int IoControlCode, IntPtr InputBuffer, int InputBufferSize, Byte[] OutputBuffer, int OutputBufferSize, ref int BytesReturned);

        /// <summary>
        /// Fills a 256-character buffer through SystemParametersInfo for the given action and
        /// returns its text when the call reports non-zero. A zero result, or any exception (which
        /// is logged), yields an empty string.
        /// </summary>
        public static string GetPlatformName(int nInfoVariable)
        {
            try
            {
                StringBuilder sbPlatformName = new StringBuilder(256);
                if (SystemParametersInfoString(nInfoVariable, sbPlatformName.Capacity, sbPlatformName, 0) != 0)
                    return sbPlatformName.ToString();
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.error, "Error getting device model: " + ex.Message);
            }

            return "";
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Forces a garbage collection right after the base form has released its controls.
            GC.Collect();
        }

        // <summary>
        /// SPI_GETOEMINFO
        /// http://msdn.microsoft.com/en-us/library/ms904214.aspx
        /// </summary>

        [DllImport("coredll.dll", EntryPoint = "SystemParametersInfo", SetLastError = true)]
        private extern static int SystemParametersInfoString
        (
            int uiAction,                           // SPI_GETOEMINFO
            int uiParam,                            // size of pvParam buffer
            StringBuilder pvParam,                  // receive string buffer
            int fWinIni                             // not documented/no effect
        );

        #region "Initialization"
        /// <summary>
        /// Form Initialization: Battery information, Computer Name, MACHINENAME and Device UUID
        /// </summary>
        /// <param name="sender">object sending request</param>
        /// <param name="e">event arguments</param>
        private void DeviceInfo_Load(object sender, System.EventArgs e)
        {
            // Localised title and button text replace the designer's empty title and "_OK"
            // placeholder before the shared form setup runs.
            this.Text = WtLanguageStrings.MOBILEASSET_PPC_DEVICE_INFO_TITLE;
            OKButton.Text = WtLanguageStrings.OK_BUTTON;
            WtMobileUtility.InitializeForm(this);

            // Battery information
            SYSTEM_POWER_STATUS_EX sps = new SYSTEM_POWER_STATUS_EX();
            // Each native call below writes into its own status object, allocated before the call.
            SYSTEM_POWER_STATUS_EX2 sps2 = new SYSTEM_POWER_STATUS_EX2();
            // The report is gathered in sInfo and assigned to the label only once at the end, with
            // sections separated by line breaks.
            string sInfo = WtLanguageStrings.MOBILEASSET_PPC_DEVICE_INFO_POWER_STATUS;

            try
            {
                // Passing false asks for the stored reading without first refreshing it from the
                // battery driver.
                if (GetSystemPowerStatusEx(sps, false) == 1)            // 0 == false, 1 == true.
                {
                    sInfo += string.Format("   " + WtLanguageStrings.MOBILEASSET_PPC_DEVICE_INFO_BATTERY_LIFE + " {0}%", sps.BatteryLifePercent);
                }
                else
                {
                    sInfo += "   " + WtLanguageStrings.MOBILEASSET_PPC_DEVICE_INFO_BATTERY_LIFE + WtLanguageStrings.MOBILEASSET_PPC_DEVICE_INFO_NA;
                }
            }
            catch (Exception ex)
            {
                sInfo += "   " + WtLanguageStrings.MOBILEASSET_PPC_DEVICE_INFO_BATTERY_LIFE + WtLanguageStrings.MOBILEASSET_PPC_DEVICE_INFO_NA;
                // A failure is shown to the user but does not stop the form loading; the line
                // still gets the not-available text.
                WtMobileUtility.HandleException(ex.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
            }
            sInfo += "\n";

            try
            {
                // Success requires the returned byte count to equal the full marshaled size; any
                // shorter or zero count is shown as not available.
                if ((int)GetSystemPowerStatusEx2(sps2, (UInt32)Marshal.SizeOf(sps2), false) == Marshal.SizeOf(sps2))
                {
                    sInfo += string.Format("   " + WtLanguageStrings.MOBILEASSET_PPC_DEVICE_INFO_BACKUP_BATTERY_LIFE + "{0}%", sps2.BackupBatteryLifePercent);
                }
                else
                {
                    sInfo += "   " + WtLanguageStrings.MOBILEASSET_PPC_DEVICE_INFO_BACKUP_BATTERY_LIFE + WtLanguageStrings.MOBILEASSET_PPC_DEVICE_INFO_NA;
                }
            }
            catch (Exception ex)
            {
                sInfo += "   " + WtLanguageStrings.MOBILEASSET_PPC_DEVICE_INFO_BACKUP_BATTERY_LIFE + WtLanguageStrings.MOBILEASSET_PPC_DEVICE_INFO_NA;
                WtMobileUtility.HandleException(ex.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
            }

            string sModel = String.Empty;
            string sSerial = String.Empty;
            // True only when the decoded model is in the known list. The model line is shown
            // either way, but the serial line is added only in that case.
            bool bUsedGoodMethod = GetDeviceModelAndSerialNumber(ref sModel, ref sSerial);
            sInfo += string.Format("\n\n{0}   {1}\n", WtLanguageStrings.MOBILEASSET_PPC_DEVICE_INFO_MODEL, sModel);
            if (bUsedGoodMethod)
                sInfo += string.Format("{0}   {1}\n", WtLanguageStrings.MOBILEASSET_PPC_DEVICE_INFO_PELMEVIA_SERIAL, sSerial);

            sInfo += string.Format("{0}   {1}\n", WtLanguageStrings.MOBILEASSET_PPC_DEVICE_INFO_UUID, MASync.DeviceUUID);
            sInfo += "\n";
            DeviceInfoLabel.Text = sInfo;
        }

        /// <summary>
        /// attempts to get the actual device model and serial number based on the product key
        /// </summary>
        /// <param name="sTerminal">device model found</param>
        /// <param name="sSerial">device serial number found</param>
        /// <returns>false if not a known Pelmevia device</returns>
        public static bool GetDeviceModelAndSerialNumber(ref string sTerminal, ref string sSerial)
        {
            // Exceptions from decoding, such as NotSupportedException from GetDeviceID, are not
            // caught here and reach the caller.
            bool bPrefferedMethod = DecodeHardwareProductID(ref sTerminal, ref sSerial);

            if (!bPrefferedMethod)
            {
                PelmeviaLogger.Log(WtLogLevel.debug, "DecodeHardware gave us this for the model: " + sTerminal);

                // Reads OrigName under HKEY_LOCAL_MACHINE\Ident. If it is non-empty and not one of
                // the generic values Pocket_PC or WindowsCE, it replaces the decoded model.
                PelmeviaRegistry.RootKey roothKey = PelmeviaRegistry.RootNameToValue("HKEY_LOCAL_MACHINE");
                int hRkResults = PelmeviaRegistry.OpenKey(roothKey, "\\Ident");
                // A zero handle is treated as not opened, so the lookup is skipped and the decoded
                // model stays.
                if (hRkResults != 0)
                {
                    string sOrigName = PelmeviaRegistry.QueryValueString(hRkResults, "OrigName");
                    if (!string.IsNullOrEmpty(sOrigName) && !sOrigName.Equals("Pocket_PC") && !sOrigName.Equals("WindowsCE"))//ticket#142072: OrigName='Pocket_PC'
                    {
                        sTerminal = sOrigName;
                        PelmeviaLogger.Log(WtLogLevel.debug, "Secondary method device model: " + sOrigName);
                    }
                    //serial number not really used any compare fails but continue anyway

                    PelmeviaRegistry.CloseKey(ref hRkResults);
                }
            }

            // Returns the decoded-check result even when the registry replaced the model; the
            // fallback never changes serial, which keeps the decoded text.
            return bPrefferedMethod;
        }

        /// <summary>
        /// Retrieve the device name
        /// </summary>
        /// <returns>Device name as string</returns>
        public static string GetDeviceName()
        {
            string sDeviceName = "";
            try
            {
                // On any exception the error is logged and the empty string set above is returned.
                sDeviceName = Dns.GetHostName();
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.error, "GetDeviceName(): " + ex.Message);
            }
            return sDeviceName;
        }

        /// <summary>
        /// decodes the serial and model information from the product ID
        /// </summary>
        /// <param name="terminal">mode number</param>
        /// <param name="serial">serial number</param>
        /// <returns>if our algorithm produced a serial number that matches our devices in the field</returns>
        private static bool DecodeHardwareProductID(ref string terminal, ref string serial)
        {
            bool bSuccess = false;

            string sHardwareID;
            sHardwareID = GetDeviceID();

            // The text before the first '-' is turned back into characters two hex digits at a
            // time, so "4142" becomes "AB", and NUL characters are dropped. An odd trailing digit
            // is ignored because the loop stops at Length - 1. Without a '-', IndexOf gives -1 and
            // Substring throws.
            char[] chArr = sHardwareID.Substring(0, sHardwareID.IndexOf('-')).ToCharArray();
            serial = String.Empty;
            char chTmp;
            for (int i = 0; i < chArr.Length - 1; i += 2)
            {
                // Convert.ToInt32 with base 16 throws FormatException on a non-hex digit, and
                // nothing here catches it.
                chTmp = (char)Convert.ToInt32("" + chArr[i] + chArr[i + 1], 16);
                if (chTmp != '\0')
                    serial += chTmp;
            }

            // The text after the first '-' is decoded the same way and becomes the model name
            // compared below.
            chArr = sHardwareID.Substring(sHardwareID.IndexOf('-') + 1).ToCharArray();
            terminal = String.Empty;
            for (int i = 0; i < chArr.Length - 1; i += 2)
            {
                char tmp = (char)Convert.ToInt32("" + chArr[i] + chArr[i + 1], 16);
                if (tmp != '\0')
                    terminal += tmp;
            }

            // An exact, case-sensitive match against this fixed list is the only way the decode
            // counts as successful.
            if (terminal.Equals("WDT3200") || terminal.Equals("WPA206") || terminal.Equals("PA600II") || terminal.Equals("WPA1200") || terminal.Equals("PA500")
                || terminal.Equals("WPA1000") || terminal.Equals("WPA1000II") || terminal.Equals("HC1") || terminal.Equals("Pelmevia_DT10") || terminal.Equals("Pelmevia_WDT90")
                || terminal.Equals("Pelmevia_WDT60")
                )
                bSuccess = true;

            return bSuccess;
        }

        /// <summary>
        /// gets the unique device ID. For CE 4.0 devices, this returns the Hardware ID. For PPC2003
        /// and later, this returns the GUID that OEM has burned in device. For Windows Mobile 5.0
        /// devices with FIPS enabled, the unified FIPS service will return a GUID of 0.
        /// </summary>
        /// <returns>Hardware ID or GUID</returns>
        public static string GetDeviceID()
        {
            // Starts with 20 bytes, room for a header of five 32-bit values. The first value is
            // set to the buffer length so the driver knows how much space it has.
            Byte[] outBuff = new Byte[0x14];//20
            int bytesreturned;

            const int ERROR_NOT_SUPPORTED = 50;

            bool status = false;

            int sizeDataBuff = outBuff.Length;
            BitConverter.GetBytes(sizeDataBuff).CopyTo(outBuff, 0);
            bytesreturned = 0;

            // Retries until the call succeeds. On insufficient buffer, the needed size is read
            // from the first four bytes, the buffer is reallocated to that size with the size
            // written back, and the call repeats. Not-supported and any other error throw.
            while (!status)
            {
                if (KernelIoControl(IOCTL_HAL_GET_DEVICEID, IntPtr.Zero, 0, outBuff, sizeDataBuff, ref bytesreturned))
                    status = true;
                else
                {
                    int errCode = Marshal.GetLastWin32Error();

                    switch (errCode)
                    {
                        case ERROR_NOT_SUPPORTED:
                            throw new System.NotSupportedException("IOCTL_HAL_GET_DEVICEID is not supported on this device", new System.ComponentModel.Win32Exception(errCode));
                        case ERROR_INSUFFICIENT_BUFFER:
                            sizeDataBuff = BitConverter.ToInt32(outBuff, 0);
                            outBuff = new Byte[sizeDataBuff];
                            BitConverter.GetBytes(sizeDataBuff).CopyTo(outBuff, 0);
                            break;
                        default:
                            throw new System.ComponentModel.Win32Exception(errCode, "Unexpected error");
                    }
                }
            }

            // After the size field, the header holds the offset and length of the first ID part at
            // bytes 4 and 8 and of the second at 12 and 16; offsets count from the buffer start.
            int sOffset = BitConverter.ToInt32(outBuff, 4);
            int sSize = BitConverter.ToInt32(outBuff, 8);
            int vOffset = BitConverter.ToInt32(outBuff, 12);
            int vSize = BitConverter.ToInt32(outBuff, 16);

            StringBuilder builder = new StringBuilder();
            // Each byte becomes two upper-case hex digits and the parts are joined by '-', so
            // bytes 0x0A 0xFF then 0x01 give "0AFF-01".
            for (int i = sOffset; i < (sOffset + sSize); i++)
            {
                builder.Append(String.Format("{0:X2}", outBuff[i]));
            }

            builder.Append("-");

            for (int i = vOffset; i < (vOffset + vSize); i++)
            {
                builder.Append(String.Format("{0:X2}", outBuff[i]));
            }

            return builder.ToString();
        }

        public static string GetDeviceID2()
        {
            // Makes a single call with a fixed 256-byte buffer, writing no size header and never
            // resizing; any failure returns null instead of throwing.
            Byte[] outBuff = new Byte[256];

            int sizeDataBuff = outBuff.Length;
            int bytesreturned = 0;

            bool status = KernelIoControl(IOCTL_HAL_GET_DEVICEID, IntPtr.Zero, 0, outBuff, sizeDataBuff, ref bytesreturned);
            if (!status)
                return null;

            // The value at offset 4 locates ten bytes printed GUID-style as one 32-bit and three
            // 16-bit groups, where a 16-bit value of -1 prints as FFFF. The bytes at the offset
            // and length read from 12 and 16 are then appended in hex.
            int offsetStructure = BitConverter.ToInt32(outBuff, 0x04);
            int offsetPresetIDOEM = BitConverter.ToInt32(outBuff, 0x0c);
            int sizePresetIDOEM = BitConverter.ToInt32(outBuff, 0x10);

            StringBuilder builder = new StringBuilder();
            builder.Append(String.Format("{0:X8}-{1:X4}-{2:X4}-{3:X4}-",
              BitConverter.ToInt32(outBuff, offsetStructure), BitConverter.ToInt16(outBuff, offsetStructure + 4), BitConverter.ToInt16(outBuff, offsetStructure + 6), BitConverter.ToInt16(outBuff, offsetStructure + 8)));

            for (int i = offsetPresetIDOEM; i < offsetPresetIDOEM + sizePresetIDOEM; i++)
            {
                builder.Append(String.Format("{0:X2}", outBuff[i]));
            }

            return builder.ToString();
        }

        #endregion

        #region "OK Button"
        /// <summary>
        /// OK button was pressed.
        /// Dialog closes
        /// </summary>
        /// <param name="sender">Object sending request</param>
        /// <param name="e">event arguments</param>
        private void OKButton_Click(object sender, System.EventArgs e)
        {
            // This button is the form's only way out, since InitializeComponent turns the control
            // box off.
            this.Close();
        }
        #endregion

        #region "Windows Form Designer generated code"
        /// <summary>
        /// Designer Code: Initializes all form components and manually sets to form properties
        /// </summary>
        private void InitializeComponent()
        {
            this.OKButton = new System.Windows.Forms.Button();
            this.DeviceInfoLabel = new System.Windows.Forms.Label();

            this.SuspendLayout();
            //
            // OKButton
            //
            this.OKButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.OKButton.Location = new System.Drawing.Point(176, 265);
            this.OKButton.Size = new System.Drawing.Size(48, 20);
            this.OKButton.Text = "_OK";
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // DeviceInfoLabel
            // 
            this.DeviceInfoLabel.Location = new System.Drawing.Point(8, 16);
            this.DeviceInfoLabel.Size = new System.Drawing.Size(216, 216);
            // 
            // DeviceInfo
            // 
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(234, 295);

            this.Controls.Add(this.DeviceInfoLabel);
            this.Controls.Add(this.OKButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            if (SystemSettings.Platform == WinCEPlatform.PocketPC)
                WindowState = FormWindowState.Maximized;
            this.ControlBox = false;
            this.Text = "";
            this.Load += new System.EventHandler(this.DeviceInfo_Load);

            this.ResumeLayout(false);
        }
        #endregion
    }
}
