/*
 * Lists the processes running on a Windows CE device and can end one, through P/Invoke calls into
 * toolhelp.dll and coredll.dll. GetProcesses takes a process snapshot and walks it with
 * Process32First and Process32Next, which fill a raw byte buffer. The nested PROCESSENTRY32
 * decodes each entry, and a read-only PelmeviaCeProcess is kept per entry. Kill later reopens a
 * listed process by the id captured in that snapshot and terminates it.
 */
using System;
using System.Collections;
using System.Text;
using System.Runtime.InteropServices;

namespace Pelmevia.Mobile.PPC
{
	/// <summary>
	/// Represents a process running on a Windows CE device
	/// </summary>
	public class PelmeviaCeProcess
	{
		/// <summary>
		/// TH32CS_SNAPPROCESS asks CreateToolhelp32Snapshot for the process list. PROCESS_TERMINATE
		/// is the access right OpenProcess must grant before TerminateProcess may be called.
		/// </summary>
		const int TH32CS_SNAPPROCESS = 0x2;
		const int PROCESS_TERMINATE = 0x0001;
		const Int32 INVALID_HANDLE_VALUE = -1;

		private string processName;
		private IntPtr handle;
		private int threadCount;
		private ulong baseAddress;

		/// <summary>
		/// Create a Toolhelp32 snapshot
		/// </summary>
		/// <param name="flags"></param>
		/// <param name="processid"></param>
		/// <returns></returns>
		[DllImport("toolhelp.dll", SetLastError = true)]
		public static extern IntPtr CreateToolhelp32Snapshot(uint flags, uint processid);

		/// <summary>
		/// Closes an open Toolhelp32 handle
		/// </summary>
		/// <param name="handle"></param>
		/// <returns></returns>
		[DllImport("toolhelp.dll", SetLastError = true)]
		public static extern int CloseToolhelp32Snapshot(IntPtr handle);

		/// <summary>
		/// Copies the first snapshot entry into pe, whose first four bytes must already hold the
		/// buffer size. GetProcesses treats a return value of 1 as success.
		/// </summary>
		[DllImport("toolhelp.dll", SetLastError=true)]
		public static extern int Process32First(IntPtr handle,
			[In, Out] byte[] pe);

		/// <summary>
		/// Overwrites pe with the next entry. The loop in GetProcesses stops on any return value
		/// other than 1.
		/// </summary>
		[DllImport("toolhelp.dll", SetLastError=true)]
		public static extern int Process32Next(IntPtr handle,
			[In, Out] byte[] pe);

		/// <summary>
		/// Opens process access
		/// </summary>
		/// <param name="flags"></param>
		/// <param name="fInherit"></param>
		/// <param name="PID"></param>
		/// <returns></returns>
		[DllImport("coredll.dll")]
		static extern IntPtr OpenProcess(int flags, bool fInherit, int PID);

		[DllImport("coredll.dll", SetLastError=true)]
		static extern bool TerminateProcess(IntPtr hProcess, uint ExitCode);

		[DllImport("coredll.dll", SetLastError=true)]
		static extern bool CloseHandle(IntPtr handle);

		public PelmeviaCeProcess()
		{
		}

		/// <summary>
		/// Private constructor
		/// </summary>
		/// <param name="id"></param>
		/// <param name="procname"></param>
		/// <param name="threadcount"></param>
		/// <param name="baseaddress"></param>
		private PelmeviaCeProcess(IntPtr id, string procname, int threadcount, ulong baseaddress)
		{
			// The id argument is the process id from the snapshot wrapped in an IntPtr, not an OS
			// handle.
			this.handle = id;
			this.processName = procname;
			this.threadCount = threadcount;
			this.baseAddress = baseaddress;
		}

		/// <summary>
		/// Returns a string representation of the process
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return this.processName;
		}

		/// <summary>
		/// Gets the base address of the process
		/// </summary>
		public ulong BaseAddress
		{
			get{ return this.baseAddress; }
		}

		/// <summary>
		/// Gets the number of threads running in this process
		/// </summary>
		public int ThreadCount
		{
			get { return this.threadCount; }
		}

		/// <summary>
		/// Gets the process's handle
		/// </summary>
		public IntPtr Handle
		{
			// Returns the process id stored by GetProcesses rather than an open handle.
			get { return this.handle; }
		}

		/// <summary>
		/// Gets the process' name
		/// </summary>
		public string ProcessName
		{
			get { return this.processName; }
		}

		/// <summary>
		/// Gets the base address of the process
		/// </summary>
		public ulong BaseAddess
		{
			// Returns the same field as BaseAddress.
			get { return this.baseAddress; }
		}

		/// <summary>
		/// Kills the process
		/// </summary>
		public void Kill()
		{
			// Turns the stored process id back into an int and asks for terminate access only. The
			// handle obtained is closed after the call.
			IntPtr handle = OpenProcess(PROCESS_TERMINATE, false, (int)this.handle);
			if(handle != (IntPtr)INVALID_HANDLE_VALUE)
			{	
				TerminateProcess(handle, 0);
				CloseHandle(handle);
			}
		}

		
		/// <summary>
		/// Returns an array of running processes
		/// </summary>
		/// <returns></returns>
		public static PelmeviaCeProcess[] GetProcesses()
		{
			ArrayList alProcesses = new ArrayList();

			IntPtr handle = CreateToolhelp32Snapshot(TH32CS_SNAPPROCESS, 0);
			
			try
			{
				PROCESSENTRY32 pe = new PROCESSENTRY32();
				// ToByteArray returns a zeroed 564-byte buffer with dwSize already written. The
				// same buffer is reused for every Process32Next call.
				byte[] aData = pe.ToByteArray();
				int Ret = Process32First(handle, aData);
				while(Ret==1)
				{
					// A fresh PROCESSENTRY32 decodes each entry, so values never carry over from
					// one process to the next.
					pe = new PROCESSENTRY32(aData);
					try
					{
						// An entry that fails to convert is skipped and the walk goes on. One case
						// is a name with no NUL, which makes Name throw.
						PelmeviaCeProcess p = new PelmeviaCeProcess(	new IntPtr((int)pe.PID),
							pe.Name,
							(int)pe.ThreadCount,
							pe.BaseAddress);

						alProcesses.Add(p);
					}
					catch
					{
						//do nothing here, this is a work around for a bug in the old resource monitor app
					}
					Ret = Process32Next(handle, aData);
				}
			}
			catch(Exception ex)
			{
				// Any other failure is rethrown as a plain Exception whose message is the original
				// one prefixed with "Exception: ".
				throw(new Exception("Exception: " + ex.Message));
			}
			CloseToolhelp32Snapshot(handle);

			// The result is an empty array when Process32First returns anything but 1.
			return (PelmeviaCeProcess[])alProcesses.ToArray(typeof(PelmeviaCeProcess));
		}

		/// <summary>
		/// Structures 
		/// </summary>
		private class PROCESSENTRY32
		{
			/// <summary>
			/// The fields mirror the native entry in order and are filled from the byte buffer by
			/// the decoding constructor.
			/// </summary>
			public uint dwSize;
			public uint cntUsage;
			public uint th32ProcessID;
			public uint th32DefaultHeapID;
			public uint th32ModuleID;
			public uint cntThreads;
			public uint th32ParentProcessID;
			public long pcPriClassBase;
			public uint dwFlags;
			public string szExeFile;
			public uint th32MemoryBase;
			public uint th32AccessKey;

			/// <summary>
			/// These are byte offsets into the native layout. The uint fields are 4 bytes apart.
			/// szExeFile starts at 36 and spans MAX_PATH UTF-16 characters, 260 × 2 = 520 bytes, so
			/// th32MemoryBase starts at 556, th32AccessKey at 560, and the whole entry is 564
			/// bytes.
			/// </summary>
			const int SizeOffset = 0;
			const int UsageOffset = 4;
			const int ProcessIDOffset = 8;
			const int DefaultHeapIDOffset = 12;
			const int ModuleIDOffset = 16;
			const int ThreadsOffset = 20;
			const int ParentProcessIDOffset = 24;
			const int PriClassBaseOffset = 28;
			const int dwFlagsOffset = 32;
			const int ExeFileOffset = 36;
			const int MemoryBaseOffset = 556;
			const int AccessKeyOffset = 560;
			const int Size = 564;
			
			const int MAX_PATH = 260;

			
			public PROCESSENTRY32()
			{
  			}

			public PROCESSENTRY32(byte[] aData)
			{
				dwSize = PROCESSENTRY32.GetUInt(aData, SizeOffset);
				cntUsage = PROCESSENTRY32.GetUInt(aData, UsageOffset);
				th32ProcessID = PROCESSENTRY32.GetUInt(aData, ProcessIDOffset);
				th32DefaultHeapID = PROCESSENTRY32.GetUInt(aData, DefaultHeapIDOffset);
				th32ModuleID = PROCESSENTRY32.GetUInt(aData, ModuleIDOffset);
				cntThreads = PROCESSENTRY32.GetUInt(aData, ThreadsOffset);
				th32ParentProcessID = PROCESSENTRY32.GetUInt(aData, ParentProcessIDOffset);
				pcPriClassBase = PROCESSENTRY32.GetUInt(aData, PriClassBaseOffset);
				dwFlags = PROCESSENTRY32.GetUInt(aData, dwFlagsOffset);
				szExeFile = PROCESSENTRY32.GetString(aData, ExeFileOffset, MAX_PATH);
				th32MemoryBase = PROCESSENTRY32.GetUInt(aData, MemoryBaseOffset);
				th32AccessKey = PROCESSENTRY32.GetUInt(aData, AccessKeyOffset);
  			}    
		
			private static uint GetUInt(byte[] aData, int Offset)
			{
				// BitConverter reads in the host byte order, which is the order the native API
				// used to write the buffer.
				return BitConverter.ToUInt32(aData, Offset);
			} 
		
			private static void SetUInt(byte[] aData, int Offset, int Value)
			{
				byte[] aValue = BitConverter.GetBytes(Value);
	         
				Buffer.BlockCopy(aValue, 0, aData, Offset, aValue.Length );
			}  

			private static ushort GetUShort(byte[] aData, int Offset)
			{
				return BitConverter.ToUInt16(aData, Offset);
			} 

			private static void SetUShort(byte[] aData, int Offset, int Value)
			{
				byte[] aValue = BitConverter.GetBytes((short)Value);
	         
				Buffer.BlockCopy(aValue, 0, aData, Offset, aValue.Length);
			}

			private static string GetString(byte[] aData, int Offset, int Length)
			{
				// Decodes Length bytes at Offset as UTF-16. The trailing NULs are kept here and
				// cut off later by Name.
				string sValue = System.Text.Encoding.Unicode.GetString(aData, Offset, Length);
				return sValue;
			}

			private static void SetString(byte[] aData, int Offset, string Value)
			{
				byte[] aValue = System.Text.Encoding.ASCII.GetBytes(Value);
	         
				Buffer.BlockCopy(aValue, 0, aData, Offset, aValue.Length );
			}  
			
			public byte[] ToByteArray()
			{
  				// Writing Size into dwSize tells the native API which structure size the caller
  				// expects.
  				byte[] aData = new byte[Size];
  				PROCESSENTRY32.SetUInt(aData, SizeOffset, Size);
	    
				return aData;
			} 



			public string Name
			{
				get 
				{
					// Keeps the text before the first NUL. If the decoded text has none, IndexOf
					// returns -1 and Substring throws ArgumentOutOfRangeException.
					return szExeFile.Substring(0, szExeFile.IndexOf('\0'));
				}
			}
			/// <summary>
			/// Widens the 32-bit id to ulong; GetProcesses narrows it back to int for the IntPtr.
			/// </summary>
			public ulong PID
			{
				get 
				{
					return th32ProcessID;
				}
			}

			public ulong BaseAddress
			{
				get
				{
					return th32MemoryBase;
				}
			}
			public ulong ThreadCount
			{
				get
				{
					return cntThreads;
				}
			}
		}
	}
}
