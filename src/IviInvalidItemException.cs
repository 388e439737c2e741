using System;
using System.Runtime.Serialization;

namespace Agilent.TMFramework.InternalUtils
{
	// used when an item of the IVI configuration store cannot be edited as asked
	[Serializable()]
	public class IviInvalidItemException : ApplicationException
	{
		public IviInvalidItemException(string message) : base(message) {}
		public IviInvalidItemException(string message, Exception inner) : base(message,inner) {}
		/// <summary>
		/// Needed so the exception can be rebuilt when deserialized, as the Serializable attribute
		/// expects.
		/// </summary>
		protected IviInvalidItemException(SerializationInfo info, StreamingContext context) : base(info,context) {}
	}
}
