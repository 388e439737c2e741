using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Agilent.TMFramework.InstrumentIO
{
	/// <summary>
	/// P/Invoke declarations for the VISA calls this library makes. Sessions, find lists and
	/// status codes are 32-bit values, as in the VISA C API. The library is named without its
	/// ending, so that Windows loads visa32.dll and Mono libvisa32.so.
	/// </summary>
	internal sealed class VisaInterop
	{
		private const string VisaLibrary = "visa32";

		private VisaInterop()
		{
		}

		[DllImport(VisaLibrary)]
		public static extern int viOpenDefaultRM(ref int sesn);

		[DllImport(VisaLibrary)]
		public static extern int viClose(int vi);

		[DllImport(VisaLibrary)]
		public static extern int viFindRsrc(int sesn, string expr, ref int findList, ref int retCnt, StringBuilder desc);

		[DllImport(VisaLibrary)]
		public static extern int viFindNext(int findList, StringBuilder desc);

		[DllImport(VisaLibrary)]
		public static extern int viParseRsrc(int sesn, string rsrcName, ref short intfType, ref short intfNum);

		[DllImport(VisaLibrary)]
		public static extern int viParseRsrcEx(int sesn, string rsrcName, ref short intfType, ref short intfNum,
			StringBuilder rsrcClass, StringBuilder expandedUnaliasedName, StringBuilder aliasIfExists);

		[DllImport(VisaLibrary)]
		public static extern int viOpen(int sesn, string rsrcName, int accessMode, int openTimeout, ref int vi);

		[DllImport(VisaLibrary)]
		public static extern int viGetAttribute(int vi, int attrName, StringBuilder attrValue);

		[DllImport(VisaLibrary)]
		public static extern int viGetAttribute(int vi, int attrName, ref int attrValue);

		[DllImport(VisaLibrary)]
		public static extern int viGetAttribute(int vi, int attrName, ref short attrValue);

		[DllImport(VisaLibrary)]
		public static extern int viBufWrite(int vi, byte[] buf, int count, ref int retCount);

		[DllImport(VisaLibrary)]
		public static extern int viRead(int vi, byte[] buf, int count, ref int retCount);

		[DllImport(VisaLibrary)]
		public static extern int viStatusDesc(int vi, int status, StringBuilder desc);
	}

	/// <summary>
	/// VISA constants and status helpers: a negative status is an error, zero or a positive one a
	/// success or warning.
	/// </summary>
	internal sealed class VisaInteropUtil
	{
		public const int VI_SUCCESS = 0;
		public const int VI_NULL = 0;
		public const int VI_ERROR_RSRC_NFOUND = unchecked((int)0xBFFF0011);

		public const short VI_INTF_GPIB = 1;
		public const short VI_INTF_VXI = 2;
		public const short VI_INTF_GPIB_VXI = 3;
		public const short VI_INTF_ASRL = 4;
		public const short VI_INTF_TCPIP = 6;
		public const short VI_INTF_USB = 7;

		private VisaInteropUtil()
		{
		}

		public static bool Succeeded(int status)
		{
			return status >= VI_SUCCESS;
		}

		public static bool Failed(int status)
		{
			return status < VI_SUCCESS;
		}

		/// <summary>
		/// Asks VISA for the text of a status code; VISA needs 256 characters for it.
		/// </summary>
		public static string GetStatusDescription(int vi, int status)
		{
			StringBuilder desc = new StringBuilder(256);
			if (Failed(VisaInterop.viStatusDesc(vi, status, desc)))
				return string.Format("VISA status 0x{0:X8}", status);
			return desc.ToString();
		}
	}
}
