using System;
using Ivi.ConfigServer.Interop;
using Agilent.TMFramework.InstrumentIO.Configuration;

namespace Agilent.TMFramework.InternalUtils
{
	/// <summary>
	/// The kinds of driver a logical name's session can use.
	/// </summary>
	internal enum SessionDriverType
	{
		DirectIO,
		IviC,
		Vxipnp
	}

	/// <summary>
	/// Helpers for items of an IVI configuration store.
	/// </summary>
	internal sealed class ConfigStoreUtils
	{
		private ConfigStoreUtils()
		{
		}

		/// <summary>
		/// The kind of a logical name's session: no software module is direct I/O, a software
		/// module with a prefix is an IVI-C driver, any other one a VXIplug&amp;play driver.
		/// </summary>
		[CLSCompliant(false)]
		public static SessionDriverType SessionDriverTypeOf(IviLogicalName logicalName)
		{
			IviSession session = logicalName.Session;
			if (session == null || session.SoftwareModule == null)
				return SessionDriverType.DirectIO;
			if (!string.IsNullOrEmpty(session.SoftwareModule.Prefix))
				return SessionDriverType.IviC;
			return SessionDriverType.Vxipnp;
		}

		/// <summary>
		/// The display text of a session driver type.
		/// </summary>
		public static string SessionDriverTypeString(SessionDriverType type)
		{
			return SR.GetString("SessionDriverType_" + type.ToString());
		}
	}
}
