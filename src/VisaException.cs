using System;
using System.Runtime.Serialization;

namespace Agilent.TMFramework.InstrumentIO
{
	/// <summary>
	/// A VISA status code: the callers cast the status a VISA call returns to it.
	/// </summary>
	public enum VisaStatus
	{
	}

	// used when a VISA call fails
	[Serializable()]
	public class VisaException : ApplicationException
	{
		private VisaStatus m_errorCode;

		public VisaException(VisaStatus errorCode, string message) : base(message)
		{
			m_errorCode = errorCode;
		}

		protected VisaException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_errorCode = (VisaStatus)info.GetInt32("ErrorCode");
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("ErrorCode", (int)m_errorCode);
		}

		/// <summary>The VISA status that the failed call returned.</summary>
		public VisaStatus ErrorCode
		{
			get { return m_errorCode; }
		}
	}
}
