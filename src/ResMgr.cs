/*
 * Gives the assembly shared, lazily created access to one ResourceManager for its embedded
 * resources. Each accessor checks the static field, builds the manager if it is still null, then
 * passes the lookup straight to it, with or without an explicit culture.
 */
using System;
using System.Globalization;
using System.Resources;
using System.Reflection;

namespace Agilent.TMFramework.InstrumentIO.Configuration
{
	/// <summary>
	/// A strongly-typed resource class, for looking up localized strings, etc.
	/// </summary>
	internal sealed class ResMgr
	{
		private static global::System.Resources.ResourceManager s_rm;

		private ResMgr()
		{
		}

		/// <summary>
		/// Returns the cached ResourceManager instance used by this class.
		/// </summary>
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(s_rm, null))
				{
					InitResourceManager();
				}

				return s_rm;
			}
		}

		#region Init ResourceManager

		/// <summary>
		/// Double-checked creation: the unlocked test skips the lock once the manager exists. The
		/// second test inside the lock stops two threads that both saw null from each building a
		/// manager.
		/// </summary>
		private static ResourceManager InitResourceManager()
		{
			if (object.ReferenceEquals(s_rm, null))
			{
				System.Type resType = typeof(ResMgr);

				lock(resType)
				{
					if (object.ReferenceEquals(s_rm, null))
					{
						// The base name is the class namespace plus ".Res", here
						// Agilent.TMFramework.InstrumentIO.Configuration.Res, looked up in the
						// assembly that contains ResMgr.
						string resName = resType.Namespace + ".Res";
						s_rm = new global::System.Resources.ResourceManager(resName, resType.Module.Assembly);
					}
				}
			}

			return s_rm;
		}

		internal static string GetString(string name)
		{
			if (object.ReferenceEquals(s_rm, null))
			{
				InitResourceManager();
			}

			return s_rm.GetString(name);
		}

		/// <summary>
		/// Passes the culture through, so a lookup can target a culture other than the current UI
		/// culture.
		/// </summary>
		internal static string GetString(string name, System.Globalization.CultureInfo culture)
		{
			if (object.ReferenceEquals(s_rm, null))
			{
				InitResourceManager();
			}

			return s_rm.GetString(name, culture);
		}

		internal static object GetObject(string name)
		{
			if (object.ReferenceEquals(s_rm, null))
			{
				InitResourceManager();
			}

			return s_rm.GetObject(name);
		}

		internal static object GetObject(string name, System.Globalization.CultureInfo culture)
		{
			if (object.ReferenceEquals(s_rm, null))
			{
				InitResourceManager();
			}

			return s_rm.GetObject(name, culture);
		}

		#endregion // Init ResourceManager
	}
}
