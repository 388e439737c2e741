/*
 * An ApplicationException subtype with no state of its own; each constructor only hands its
 * arguments to the base class.
 */
using System;
using System.Runtime.Serialization;

namespace Agilent.TMFramework.InstrumentIO.Configuration
{
	// used when VISA is not installed
	[Serializable()]
	public class VisaNotInstalledException : ApplicationException 
	{
		public VisaNotInstalledException(string message) : base(message) {}
		public VisaNotInstalledException(string message, Exception inner) : base(message,inner) {}
		/// <summary>
		/// Lets the [Serializable] exception be rebuilt from serialized data.
		/// </summary>
		protected VisaNotInstalledException(SerializationInfo info, StreamingContext context) : base(info,context) {}
	}
}
