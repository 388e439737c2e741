/*
 * An ApplicationException subtype with no state of its own; each of its three constructors only
 * forwards its arguments to the base class.
 */
using System;
using System.Runtime.Serialization;

namespace Agilent.TMFramework.InstrumentIO.Configuration
{
	// used when a newer version of VISA is required
	[Serializable()]
	public class VisaNewerVersionRequiredException : ApplicationException 
	{
		public VisaNewerVersionRequiredException(string message) : base(message) {}
		public VisaNewerVersionRequiredException(string message, Exception inner) : base(message,inner) {}
		/// <summary>
		/// Called during deserialization, so the [Serializable] exception can be rebuilt from
		/// stored data.
		/// </summary>
		protected VisaNewerVersionRequiredException(SerializationInfo info, StreamingContext context) : base(info,context) {}
	}
}
