using System;
using System.Runtime.Serialization;

namespace Agilent.TMFramework.InstrumentIO.Configuration {

	/// <summary>
	/// This exception is thrown whenever the Instrument Explorer can definitely 
	/// determine that the operation is due to a user error; in all other error cases,
	/// the Instrument Explorer logs the exception and shows the user an apology.
	/// </summary>
	[Serializable]
	public class InstrumentExplorerException : ApplicationException {

		/// <include file="Class.xml" path="Instrument_Explorer/all/ctor1/*"/>
		public InstrumentExplorerException(string message) : base (message) {}

		/// <include file="Class.xml" path="Instrument_Explorer/all/ctor2/*"/>
		public InstrumentExplorerException(string message, System.Exception inner) : base (message, inner) {}


		/// <summary>
		/// Deserialization constructor that [Serializable] needs. Without it, an instance cannot be
		/// rebuilt when it crosses an AppDomain or remoting boundary.
		/// </summary>
		protected InstrumentExplorerException(SerializationInfo info, StreamingContext context) : base(info,context) {}
	}
}
