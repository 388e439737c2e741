using System;
using System.Collections;

namespace Agilent.TMFramework.InstrumentIO
{
	/// <summary>
	/// Orders VISA resource names alphabetically; VISA names are case-insensitive.
	/// </summary>
	internal class VisaResourceNameComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			return string.Compare((string)x, (string)y, StringComparison.OrdinalIgnoreCase);
		}
	}
}
