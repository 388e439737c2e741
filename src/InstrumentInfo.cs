/*
 * Holds one instrument's resource attributes alongside its IDN response string, both stored as
 * given and replaceable after construction.
 */
namespace Agilent.TMFramework.InstrumentIO.Configuration
{
	internal sealed class InstrumentInfo
	{
		private InstrResource m_instrAttributes;
		private string m_idnResponse;

		public InstrumentInfo(InstrResource instrAttributes)
		{
			m_instrAttributes = instrAttributes;
			m_idnResponse = ""; // initialize to empty string in case id query gets an error
		}

		/// <summary>
		/// Reads as an empty string until a caller assigns a reply, and the setter stores any value
		/// unchanged, null included.
		/// </summary>
		public string IdnResponse
		{
			get
			{
				return m_idnResponse;
			}
			set
			{
				m_idnResponse = value;
			}
		}

		public InstrResource InstrAttributes
		{
			get
			{
				return m_instrAttributes;
			}
			set
			{
				m_instrAttributes = value;
			}
		}
	}
}
