using Agilent.TMFramework.InstrumentIO;

namespace Agilent.TMFramework.InstrumentIO.Configuration
{
	/// <summary>Provides information about a VXI manufacturer.</summary>
	/// <remarks>This is a data container class. Client code does not construct instances of this class;
	/// instances are created and published by other SICL Utility code.</remarks>
	public class VxiManufacturerInfo
	{
		/// <summary>
		/// Id keeps the text from the data file. IdNum is its parsed value, or 0 when the text does
		/// not parse.
		/// </summary>
		private string					m_id;
		private int						m_idNum;
		private string					m_name;
		private string					m_abbr;
		private VxiDeviceInfoCollection m_vxiDeviceInfos;
		
		/// <summary>Constructor of the manufacturer information object</summary>
		/// <returns>VxiManufacturerInfo</returns>
		public VxiManufacturerInfo(){}
			
		/// <summary>Constructor of the manufacturer information object</summary>
		/// <param name="id">The manufacturer id.</param>
		/// <param name="name">The manufacturer name.</param>
		public VxiManufacturerInfo(string id, string name) : this(id, name, string.Empty)
		{
		}
		
		/// <summary>Constructor of the manufacturer information object</summary>
		/// <param name="id">The manufacturer id.</param>
		/// <param name="name">The manufacturer name.</param>
		/// <param name="abbr">The manufacturer abbreviation.</param>
		public VxiManufacturerInfo(string id, string name, string abbr)
		{
			m_id	= id;
			m_name	= name;
			m_abbr	= abbr;
			try
			{
				// For example, "4" gives 4. An empty, null or non-numeric id gives 0, so several
				// manufacturers can share IdNum 0.
				m_idNum	= int.Parse(id);
			}
			catch
			{
				m_idNum = 0;
			}
			// Every constructed manufacturer starts with an empty device collection, which the
			// database loader fills in.
			m_vxiDeviceInfos = new VxiDeviceInfoCollection();
		}

		/// <summary>The string identifier of this VXI manufacturer.</summary>
		public string Id
		{
			get{ return m_id; }
			set{ m_id = value; }
		}

		/// <summary>The numeric identifier of this VXI manufacturer.</summary>
		public int IdNum
		{
			get{ return m_idNum; }
			set{ m_idNum = value; }
		}

		/// <summary>The name of this VXI device manufacturer.</summary>
		public string Name
		{
			get{ return m_name; }
			set{ m_name = value; }
		}

		/// <summary>The abbreviation of this VXI device manufacturer.</summary>
		public string Abbreviation
		{
			get{ return m_abbr; }
			set{ m_abbr = value; }
		}

		/// <summary>An enumerable collection of the VXI devices produced by this manufacturer.</summary>
		public VxiDeviceInfoCollection VxiDevices
		{
			get{ return m_vxiDeviceInfos; }
			set{ m_vxiDeviceInfos = value; }
		}
	}//End VxiManufacturerInfo
}//End namespace
