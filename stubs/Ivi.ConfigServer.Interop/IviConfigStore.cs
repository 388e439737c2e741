// STAND-IN: the IVI Configuration Server is a Windows COM server whose interop assembly no package
// registry serves. This assembly replaces it with an in-memory store that holds only the members
// the library and its example call: no file, no master store. Each type keeps the interop name
// (an interface and its coclass, IviXxx and IviXxxClass).
using System;
using System.Collections;
using System.Collections.Generic;

namespace Ivi.ConfigServer.Interop
{
	public interface IviConfigStore
	{
		IviHardwareAssets HardwareAssets { get; }
		IviLogicalNames LogicalNames { get; }
		IviSessions Sessions { get; }
		IviSoftwareModules SoftwareModules { get; }
	}

	public class IviConfigStoreClass : IviConfigStore
	{
		private readonly IviHardwareAssets m_hardwareAssets = new IviHardwareAssets();
		private readonly IviLogicalNames m_logicalNames = new IviLogicalNames();
		private readonly IviSessions m_sessions = new IviSessions();
		private readonly IviSoftwareModules m_softwareModules = new IviSoftwareModules();

		public IviHardwareAssets HardwareAssets { get { return m_hardwareAssets; } }
		public IviLogicalNames LogicalNames { get { return m_logicalNames; } }
		public IviSessions Sessions { get { return m_sessions; } }
		public IviSoftwareModules SoftwareModules { get { return m_softwareModules; } }
	}

	/// <summary>
	/// Items are found by their current name, so an item renamed in place is found under its new
	/// name. The indexer throws when no item has the name; Add refuses a name already taken.
	/// </summary>
	public abstract class IviCollection<T> : IEnumerable where T : class
	{
		private readonly List<T> m_items = new List<T>();

		protected abstract string NameOf(T item);

		public int Count { get { return m_items.Count; } }

		public T this[string name]
		{
			get
			{
				T item = m_items.Find(x => NameOf(x) == name);
				if (item == null)
					throw new ArgumentException("No item named '" + name + "' in the collection.");
				return item;
			}
		}

		public void Add(T item)
		{
			if (item == null)
				throw new ArgumentNullException("item");
			string name = NameOf(item);
			if (string.IsNullOrEmpty(name))
				throw new ArgumentException("An item needs a name.");
			if (m_items.Exists(x => NameOf(x) == name))
				throw new ArgumentException("An item named '" + name + "' already exists.");
			m_items.Add(item);
		}

		public IEnumerator GetEnumerator()
		{
			return m_items.GetEnumerator();
		}
	}

	public class IviHardwareAssets : IviCollection<IviHardwareAsset>
	{
		protected override string NameOf(IviHardwareAsset item) { return item.Name; }
	}

	public class IviLogicalNames : IviCollection<IviLogicalName>
	{
		protected override string NameOf(IviLogicalName item) { return item.Name; }
	}

	public class IviSessions : IviCollection<IviSession>
	{
		protected override string NameOf(IviSession item) { return item.Name; }
	}

	public class IviSoftwareModules : IviCollection<IviSoftwareModule>
	{
		protected override string NameOf(IviSoftwareModule item) { return item.Name; }
	}

	public interface IviHardwareAsset
	{
		string Name { get; set; }
		string Description { get; set; }
		string IOResourceDescriptor { get; set; }
	}

	public class IviHardwareAssetClass : IviHardwareAsset
	{
		public string Name { get; set; } = string.Empty;
		public string Description { get; set; } = string.Empty;
		public string IOResourceDescriptor { get; set; } = string.Empty;
	}

	public interface IviLogicalName
	{
		string Name { get; set; }
		string Description { get; set; }
		IviSession Session { get; set; }
	}

	public class IviLogicalNameClass : IviLogicalName
	{
		public string Name { get; set; } = string.Empty;
		public string Description { get; set; } = string.Empty;
		public IviSession Session { get; set; }
	}

	public interface IviSession
	{
		string Name { get; set; }
		string Description { get; set; }
		IviHardwareAsset HardwareAsset { get; set; }
		IviSoftwareModule SoftwareModule { get; set; }
	}

	public class IviSessionClass : IviSession
	{
		public string Name { get; set; } = string.Empty;
		public string Description { get; set; } = string.Empty;
		public IviHardwareAsset HardwareAsset { get; set; }
		public IviSoftwareModule SoftwareModule { get; set; }
	}

	/// <summary>A session that names an instrument driver.</summary>
	public interface IIviDriverSession : IviSession
	{
	}

	public class IviDriverSessionClass : IviSessionClass, IIviDriverSession
	{
	}

	public interface IviSoftwareModule
	{
		string Name { get; set; }
		/// <summary>An IVI-C driver's function prefix; empty for other drivers.</summary>
		string Prefix { get; set; }
	}

	public class IviSoftwareModuleClass : IviSoftwareModule
	{
		public string Name { get; set; } = string.Empty;
		public string Prefix { get; set; } = string.Empty;
	}
}
