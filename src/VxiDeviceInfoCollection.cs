using System.Collections;

namespace Agilent.TMFramework.InstrumentIO.Configuration
{
	/// <summary>An enumerable collection of the VXI devices of one manufacturer.</summary>
	public class VxiDeviceInfoCollection : CollectionBase
	{
		/// <summary>Adds a device to the collection.</summary>
		/// <param name="deviceInfo">The device to add.</param>
		public void Add(VxiDeviceInfo deviceInfo)
		{
			List.Add(deviceInfo);
		}

		/// <summary>Gets the device with the given model id.</summary>
		/// <param name="modelId">The model id of the device.</param>
		/// <returns>The device, or null when no device has that model id.</returns>
		public VxiDeviceInfo GetDeviceInfo(int modelId)
		{
			foreach (VxiDeviceInfo deviceInfo in List)
			{
				if (deviceInfo.IdNum == modelId)
					return deviceInfo;
			}
			return null;
		}
	}
}
