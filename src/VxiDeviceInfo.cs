using Agilent.TMFramework.InstrumentIO;

namespace Agilent.TMFramework.InstrumentIO.Configuration
{
	/// <summary>Provides information about a VXI device.</summary>
	/// <remarks>This is a data container class. Client code does not construct instances of this class;
	/// instances are created and published by other SICL Utility code.</remarks>
	public class VxiDeviceInfo
	{
		/// <summary>
		/// The string id is kept as read, and the numeric form is kept next to it. The two can
		/// differ when the string is not a number.
		/// </summary>
		private string m_modelId;
		private int m_modelIdNum;
		private string m_name;
		private string m_description;
		private string m_manufacturerName;
		private string m_manufacturerId;
		
		/// <summary>Constructor of the device information object.</summary>
		/// <param name="modelId">The device id.</param>
		/// <returns>VxiDeviceInfo</returns>
		public VxiDeviceInfo(int modelId){}
		
		
		/// <summary>Constructor of the device information object.</summary>
		/// <param name="modelId">The device id.</param>
		/// <param name="name">The device name.</param>
		/// <param name="description">The device description.</param>
		public VxiDeviceInfo(string modelId, string name, string description)
		{
			m_modelId		= modelId;
			m_name			= name;
			m_description	= description;
			try
			{
				// For example, "30302" gives 30302. An empty, null, non-numeric or out-of-range
				// string leaves IdNum at 0, and the string Id keeps the original text.
				m_modelIdNum = int.Parse(modelId);
			}
			catch{}
		}
        

		/// <summary>A string identifier for this VXI device.</summary>
		public string Id
		{
			get{ return m_modelId; }
			set{ m_modelId = value; }
		}

		/// <summary>A numeric identifier for this VXI device.</summary>
		public int IdNum
		{
			get{ return m_modelIdNum; }
			set{ m_modelIdNum = value; }
		}

		/// <summary>The name for this VXI device.</summary>
		public string Name
		{
			get{ return m_name; }
			set{ m_name = value; }
		}

		/// <summary>The description for this VXI device.</summary>
		public string Description
		{
			get{ return m_description; }
			set{ m_description = value; }
		}

		/// <summary>The name of the manufacturer of this VXI device.</summary>
		public string ManufacturerName
		{
			get{ return m_manufacturerName; }
			set{ m_manufacturerName = value; }
		}

		/// <summary>The manufacturer id of the manufacturer of this VXI device.</summary>
		public string ManufacturerId
		{
			get{ return m_manufacturerId; }
			set{ m_manufacturerId = value; }
		}

	}//End VxiDeviceInfo
}//End namespace
