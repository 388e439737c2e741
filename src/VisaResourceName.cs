namespace Agilent.TMFramework.InstrumentIO
{
	/// <summary>
	/// Checks VISA resource names (addresses).
	/// </summary>
	internal sealed class VisaResourceName
	{
		private VisaResourceName()
		{
		}

		/// <summary>
		/// Asks VISA to parse the name, and says whether it could.
		/// </summary>
		public static bool IsValid(string resourceName)
		{
			int defRM = VisaInteropUtil.VI_NULL;
			int status = VisaInterop.viOpenDefaultRM(ref defRM);
			if (VisaInteropUtil.Failed(status))
				return false;
			try
			{
				short intfType = 0;
				short intfNum = 0;
				status = VisaInterop.viParseRsrc(defRM, resourceName, ref intfType, ref intfNum);
				return VisaInteropUtil.Succeeded(status);
			}
			finally
			{
				VisaInterop.viClose(defRM);
			}
		}
	}
}
