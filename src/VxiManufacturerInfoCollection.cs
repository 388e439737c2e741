using System.Collections;

namespace Agilent.TMFramework.InstrumentIO.Configuration
{
	/// <summary>An enumerable collection of VXI manufacturers and their devices.</summary>
	/// <remarks>An unknown manufacturer gives null manufacturer information, an empty device
	/// collection, empty name and abbreviation texts and empty arrays.</remarks>
	public class VxiManufacturerInfoCollection : CollectionBase
	{
		/// <summary>Adds a manufacturer to the collection.</summary>
		/// <param name="manufacturerInfo">The manufacturer to add.</param>
		public void Add(VxiManufacturerInfo manufacturerInfo)
		{
			List.Add(manufacturerInfo);
		}

		/// <summary>Gets the manufacturer with the given id, or null.</summary>
		/// <param name="manufacturerId">The manufacturer id.</param>
		public VxiManufacturerInfo GetManufacturerInfo(int manufacturerId)
		{
			foreach (VxiManufacturerInfo manufInfo in List)
			{
				if (manufInfo.IdNum == manufacturerId)
					return manufInfo;
			}
			return null;
		}

		/// <summary>Gets the devices of a manufacturer; empty for an unknown manufacturer.</summary>
		/// <param name="manufacturerId">The manufacturer id.</param>
		public VxiDeviceInfoCollection GetDevices(int manufacturerId)
		{
			VxiManufacturerInfo manufInfo = GetManufacturerInfo(manufacturerId);
			return manufInfo != null ? manufInfo.VxiDevices : new VxiDeviceInfoCollection();
		}

		/// <summary>Gets a manufacturer's name; empty for an unknown manufacturer.</summary>
		/// <param name="manufacturerId">The manufacturer id.</param>
		public string GetManufacturerName(int manufacturerId)
		{
			VxiManufacturerInfo manufInfo = GetManufacturerInfo(manufacturerId);
			return manufInfo != null ? manufInfo.Name : string.Empty;
		}

		/// <summary>Gets a manufacturer's abbreviation; empty for an unknown manufacturer.</summary>
		/// <param name="manufacturerId">The manufacturer id.</param>
		public string GetManufacturerAbbreviation(int manufacturerId)
		{
			VxiManufacturerInfo manufInfo = GetManufacturerInfo(manufacturerId);
			return manufInfo != null ? manufInfo.Abbreviation : string.Empty;
		}

		/// <summary>Gets the abbreviation of the manufacturer with the given name; empty for an
		/// unknown name.</summary>
		/// <param name="manufacturerName">The manufacturer name.</param>
		public string GetManufacturerAbbreviation(string manufacturerName)
		{
			foreach (VxiManufacturerInfo manufInfo in List)
			{
				if (manufInfo.Name == manufacturerName)
					return manufInfo.Abbreviation;
			}
			return string.Empty;
		}

		/// <summary>Gets the model ids of a manufacturer's devices.</summary>
		/// <param name="manufacturerId">The manufacturer id.</param>
		public int[] GetModelIds(int manufacturerId)
		{
			VxiDeviceInfoCollection devices = GetDevices(manufacturerId);
			int[] ids = new int[devices.Count];
			int i = 0;
			foreach (VxiDeviceInfo deviceInfo in devices)
				ids[i++] = deviceInfo.IdNum;
			return ids;
		}

		/// <summary>Gets the model names of a manufacturer's devices.</summary>
		/// <param name="manufacturerId">The manufacturer id.</param>
		public string[] GetModelNames(int manufacturerId)
		{
			VxiDeviceInfoCollection devices = GetDevices(manufacturerId);
			string[] names = new string[devices.Count];
			int i = 0;
			foreach (VxiDeviceInfo deviceInfo in devices)
				names[i++] = deviceInfo.Name;
			return names;
		}

		/// <summary>Gets the ids of all manufacturers.</summary>
		public int[] GetManufacturerIds()
		{
			int[] ids = new int[Count];
			for (int i = 0; i < Count; i++)
				ids[i] = ((VxiManufacturerInfo)List[i]).IdNum;
			return ids;
		}

		/// <summary>Gets the names of all manufacturers.</summary>
		public string[] GetManufacturerNames()
		{
			string[] names = new string[Count];
			for (int i = 0; i < Count; i++)
				names[i] = ((VxiManufacturerInfo)List[i]).Name;
			return names;
		}
	}
}
