namespace Pelmevia.Mobile.PPC
{

	using System;


	/// <summary>
	/// IWtPrinterCommand contains all members for a general printer command object.
	/// The command object returns an int result on each command execution.  All commands must accept a standard character set string, not unicode.
	/// All commands must have built in event handling.  For instance, if printer is not connected, the PrintBytes(), IPrintString() methods must make
	/// an attempt connect as a 'built-in' function before issuing error results.
	/// 
	/// WtPrinterCommandConfig object will be implemented for sending ESC/POS commands.
	/// </summary>
	public interface IWtPrinterCommand
	{

		/// <summary>
		/// The ConnectPrinter method connects to a serial or IP printer.  The WtPrinterCommandConfig is required before making this method call
		/// </summary>
		/// <returns>Return int 1 on success or process return SQL error number</returns>
		int ConnectPrinter();

		
		/// <summary>
		/// The DisconnectPrinter method disconnects from printer.  Call this method at the end of a print sequence 
		/// </summary>
		/// <returns>int 1 or process SQL error number</returns>
		int DisconnectPrinter();

		/// <summary>
		/// The PrintBytes method sends an 'unformated' byte array of any length to printer.  All 'special' characters must be in ASCII character code equivalent.
		/// The method is meant mainly for sending ESC/POS commands.
		/// </summary>
		/// <param name="sData">Byte Array type character string of data being sent to printer</param>
		/// <param name="nLen">integer - Lenght of data to sent</param>
		/// <returns>Returns integer as number of bytes sent</returns>
		int PrintBytes( byte[] sData, int nLen );

		/// <summary>
		/// The PrintString method sends a unicode character string to printer.  The method should be used only to send ASCII 'printable' characters to printer.
		/// </summary>
		/// <param name="sData">Unicode string - Printer data to print</param>
		/// <param name="nLen">integer - Lentgh of data sent to print</param>
		/// <returns>1 or number of bytes sent successfully</returns>
		int PrintWString ( string sData, int nLen );
		/// <summary>
		/// The prnConnect method must be used first to establish license to the Printer DLL per device.  ESC/POS standard licensing is not available for
		/// the printer DLL.  Using this method will set the activation on the device so that all other methods are available to the programer
		/// </summary>
		/// <param name="nLicenseCode">Integer type - the license code is the serial number that is made up of last 2 characters of IMEI + Device manufacturer number</param>
		/// <returns>(-1) license connection failure or (1) license connection success</returns>
		int prnConnect(int nLicenseCode);

		/// <summary>
		/// The method prnNewLine() will send a carriage return/line feed to the printer
		/// </summary>
		void prnNewLine();

		/// <summary>
		/// The prnPrintLine method sends a printable text line to printer with a carriage return/line feed at the end of sent string
		/// </summary>
		/// <param name="sText">string: Printable text</param>
		/// <param name="nLen">integer: Length of text being sent</param>
		void prnPrintLine(string sText, int nLen);
		
		/// <summary>
		/// The prnClosePrinter method takes the printer offline and closes the API object as well.  The printer must be reconnected through the prnConfigure method
		/// </summary>
		void prnClosePrinter();
		
		/// <summary>
		/// The PrintTest method will generate the manufacturer configuration test print
		/// </summary>
		void PrintTest();
		
		/// <summary>
		/// The SerialPort method will set the serial port number for this printer object - this member must be set before attempting to configure the printer.
		/// </summary>
		/// <param name="sPort">string: Enter full name of seril port COM1:, COM2:, etc. If CF2 is being used, port must be "COM1:" from this class even if it is named COM5: in configuration</param>
		/// <returns>int (0) if port name is accepted or (-1) if port valid but printer object already has port designation</returns>
		int SerialPort(string sPort);

		/// <summary>
		/// The SerialBaud method sets the Configured serial port baud rate
		/// </summary>
		/// <param name="nBaud">int Valid 4800,9600,19200,38400,57600,115200 are accepted rates</param>
		/// <returns>(0) if the value is accepted and (-1) if the cvalue is not valid or value is not being changed</returns>
		int SerialBaud(int nBaud);
		
		/// <summary>
		/// The SerialDataBits method set the character size of datebits being sent or received
		/// </summary>
		/// <param name="nBits">int: Range 1-8</param>
		/// <returns>(0) if the value is accepted and (-1) if the cvalue is not valid or value is not being changed</returns>
		int SerialDataBits(int nBits);

		/// <summary>
		/// The SerialParity method set the parity type for this port
		/// </summary>
		/// <param name="sParity">Enter the type of parity as string. None, Odd, Even, Mark, Space</param>
		/// <returns>(0) if the value is accepted and (-1) if the cvalue is not valid or value is not being changed</returns>
		int SerialParity(string sParity);

		/// <summary>
		/// The SerialStopBits method sets the serial port control stop bits
		/// </summary>
		/// <param name="sBits">string: strings accepted are "0", "1", "1.5", "2"</param>
		/// <returns>(0) if the value is accepted and (-1) if the cvalue is not valid or value is not being changed</returns>
		int SerialStopBits(string sBits);

		/// <summary>
		/// The SerialHandshake method sets handshake IO char control.  The default is NoHandshake.
		/// </summary>
		/// <param name="sHandshake">string containing: NoHandshake, RequiredRS232, RequestToSendXonXoff, DsrDtrRs232</param>
		/// <returns>(0) if the value is accepted and (-1) if the cvalue is not valid or value is not being changed</returns>
		int SerialHandshake(string sHandshake);


	}

}
