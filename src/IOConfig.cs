/*
 * Holds the configuration attributes of instrument resources as plain mutable objects, with one
 * class per interface family. InstrResource keeps the fields that every resource shares. Each
 * subclass adds the fields for its bus and implements the matching attribute interfaces, so
 * callers can read a resource through whichever interface applies. Interface type and number are
 * fixed at construction; every other field is filled in later through setters. Until a setter
 * runs, subclass numeric fields hold -1 and string fields hold empty strings, as their
 * constructors set them.
 */
using System;
using Agilent.TMFramework.InstrumentIO;
using Ivi.ConfigServer.Interop;

namespace Agilent.TMFramework.InstrumentIO.Configuration
{
	/// <summary>
	/// Base for every resource kind. It stores the name, alias, expanded name, interface identity,
	/// interface name and identification reply that IInstrAttributes exposes. Being abstract, it is
	/// only created through a subclass constructor.
	/// </summary>
	internal abstract class InstrResource : IInstrAttributes
	{
		private string m_resourceName;
		private string m_expandedResourceName;
		private string m_alias;
		private VisaInterfaceType m_interfaceType;
		private int m_interfaceNumber;
		private string m_tulipInterfaceName;
		private string m_idnResponse;

		#region Constructor

		/// <summary>
		/// Takes the interface type as a short and casts it to VisaInterfaceType before chaining to
		/// the main constructor. The cast does no range check, so a short that matches no enum
		/// member is stored unchanged. Every subclass constructor here goes through this overload.
		/// </summary>
		public InstrResource(string resourceName, short interfaceType, int interfaceNumber)
			: this(resourceName, (VisaInterfaceType)interfaceType, interfaceNumber) { }
		
		/// <summary>
		/// Only the resource name and interface identity come from the caller. The other strings
		/// start empty, so their getters return empty strings rather than null until a setter
		/// changes them.
		/// </summary>
		public InstrResource(string resourceName, VisaInterfaceType interfaceType, int interfaceNumber)
		{
			m_resourceName = resourceName;
			m_expandedResourceName = String.Empty;
			m_alias = String.Empty;
			m_interfaceType = interfaceType;
			m_interfaceNumber = interfaceNumber;
			m_tulipInterfaceName = String.Empty;
			m_idnResponse = String.Empty;
		}

		#endregion // Constructor

		#region IInstrAttributes Members

		public string ResourceName
		{
			get { return m_resourceName; }
			set { m_resourceName = value; }
		}

		public string ExpandedResourceName
		{
			get { return m_expandedResourceName; }
			set { m_expandedResourceName = value; }
		}

		public string Alias
		{
			get { return m_alias; }
			set { m_alias = value; }
		}

		/// <summary>
		/// Read-only, like InterfaceNumber: both are set once by the constructor and cannot change
		/// afterwards.
		/// </summary>
		public VisaInterfaceType InterfaceType
		{
			get { return m_interfaceType; }
		}

		public int InterfaceNumber
		{
			get { return m_interfaceNumber; }
		}

		public string TulipInterfaceName
		{
			get { return m_tulipInterfaceName; }
			// A null assignment is stored as an empty string, so this property and IdnResponse
			// never return null. The other string setters in this file store null as given.
			set { m_tulipInterfaceName = value != null ? value : String.Empty; }
		}

		public string IdnResponse
		{
			get { return m_idnResponse; }
			set { m_idnResponse = value != null ? value : String.Empty; }
		}

		#endregion
	}

	/// <summary>
	/// Serial resources add no attributes of their own and expose only what InstrResource holds.
	/// </summary>
	internal class AsrlInstrResource : InstrResource
	{
		public AsrlInstrResource(string resourceName, short interfaceType, int interfaceNumber)
			: base(resourceName, interfaceType, interfaceNumber) { }
	}

	/// <summary>
	/// Implements both the GPIB and the TCP/IP attribute interfaces, so one object carries GPIB
	/// addresses together with the IP address, host name, device name, protocol and remote
	/// interface type.
	/// </summary>
	internal class GpibInstrResource : InstrResource, IGpibInstrAttributes, ITcpipInstrAttributes
	{
		private short m_primaryAddress;
		private short m_secondaryAddress;
		private int m_interfaceProtocol;
		private short m_remoteInterfaceType;
		private string m_ipAddress;
		private string m_hostName;
		private string m_deviceName;

		#region Constructor

		public GpibInstrResource(string resourceName, short interfaceType, int interfaceNumber)
			: base(resourceName, interfaceType, interfaceNumber)
		{
			// The addresses, the protocol and the remote interface type start at -1, and the
			// network strings start empty, until the setters assign them.
			m_primaryAddress = -1;
			m_secondaryAddress = -1;
			m_interfaceProtocol = -1;
			m_remoteInterfaceType = -1;
			m_ipAddress = String.Empty;
			m_hostName = String.Empty;
			m_deviceName = String.Empty;
		}

		#endregion // Constructor

		#region IGpibInstrAttributes Members

		public short PrimaryAddress
		{
			get { return m_primaryAddress; }
			set { m_primaryAddress = value; }
		}

		public short SecondaryAddress
		{
			get { return m_secondaryAddress; }
			set { m_secondaryAddress = value; }
		}

		public string IpAddress
		{
			get { return m_ipAddress; }
			set { m_ipAddress = value; }
		}

		public string HostName
		{
			get { return m_hostName; }
			set { m_hostName = value; }
		}

		public string DeviceName
		{
			get { return m_deviceName; }
			set { m_deviceName = value; }
		}

		public int InterfaceProtocol
		{
			get { return m_interfaceProtocol; }
			set { m_interfaceProtocol = value; }
		}

		public short RemoteInterfaceType
		{
			get { return m_remoteInterfaceType; }
			set { m_remoteInterfaceType = value; }
		}

		#endregion
	}

	/// <summary>
	/// Adds VXI attributes: mainframe and logical addresses, slot, device class, and the
	/// manufacturer and model strings.
	/// </summary>
	internal class VxiInstrResource : InstrResource, IVxiInstrAttributes
	{
		private short m_mainframeLogicalAddress;
		private short m_logicalAddress;
		private short m_slotNumber;
		private short m_deviceClass;
		private string m_manufacturerName;
		private string m_modelName;
		private string m_modelDesc;

		#region Constructor

		public VxiInstrResource(string resourceName, short interfaceType, int interfaceNumber)
			: base(resourceName, interfaceType, interfaceNumber)
		{
			// All four numeric fields start at -1 and the three strings start empty.
			m_mainframeLogicalAddress = -1;
			m_logicalAddress = -1;
			m_slotNumber = -1;
			m_deviceClass = -1;
			m_manufacturerName = String.Empty;
			m_modelName = String.Empty;
			m_modelDesc = String.Empty;
		}

		#endregion // Constructor

		#region IVxiInstrAttributes Members

		public short MainframeLogicalAddress
		{
			get { return m_mainframeLogicalAddress; }
			set { m_mainframeLogicalAddress = value; }
		}

		public short LogicalAddress
		{
			get { return m_logicalAddress; }
			set { m_logicalAddress = value; }
		}

		public short SlotNumber
		{
			get { return m_slotNumber; }
			set { m_slotNumber = value; }
		}

		public short DeviceClass
		{
			get { return m_deviceClass; }
			set { m_deviceClass = value; }
		}

		public string ManufacturerName
		{
			get { return m_manufacturerName; }
			set { m_manufacturerName = value; }
		}

		public string ModelName
		{
			get { return m_modelName; }
			set { m_modelName = value; }
		}

		public string ModelDescription
		{
			get { return m_modelDesc; }
			set { m_modelDesc = value; }
		}

		#endregion
	}

	/// <summary>
	/// Inherits every VXI field from VxiInstrResource and declares its own primary address,
	/// secondary address and parent interface number. These are separate fields from those in
	/// GpibInstrResource.
	/// </summary>
	internal class GpibVxiInstrResource : VxiInstrResource, IGpibVxiInstrAttributes, IGpibInstrAttributes
	{
		private short m_primaryAddress;
		private short m_secondaryAddress;
		private short m_parentInterfaceNumber;

		#region Constructor

		public GpibVxiInstrResource(string resourceName, short interfaceType, int interfaceNumber)
			: base(resourceName, interfaceType, interfaceNumber)
		{
			// The base constructor has already set the VXI fields to -1 and empty; only the three
			// fields declared here are initialised.
			m_primaryAddress = -1;
			m_secondaryAddress = -1;
			m_parentInterfaceNumber = -1;
		}

		#endregion // Constructor

		#region IGpibVxiInstrAttributes Members

		public short PrimaryAddress
		{
			get { return m_primaryAddress; }
			set { m_primaryAddress = value; }
		}

		public short SecondaryAddress
		{
			get { return m_secondaryAddress; }
			set { m_secondaryAddress = value; }
		}

		public short ParentInterfaceNumber
		{
			get { return m_parentInterfaceNumber; }
			set { m_parentInterfaceNumber = value; }
		}

		#endregion
	}

	/// <summary>
	/// Carries the same five network attributes as GpibInstrResource. They are declared again here
	/// because the two classes share no base beyond InstrResource.
	/// </summary>
	internal class TcpipInstrResource : InstrResource, ITcpipInstrAttributes
	{
		private string m_ipAddress;
		private string m_hostName;
		private string m_deviceName;
		private int m_interfaceProtocol;
		private short m_remoteInterfaceType;

		#region Constructor

		public TcpipInstrResource(string resourceName, short interfaceType, int interfaceNumber)
			: base(resourceName, interfaceType, interfaceNumber)
		{
			m_ipAddress = String.Empty;
			m_hostName = String.Empty;
			m_deviceName = String.Empty;
			m_interfaceProtocol = -1;
			m_remoteInterfaceType = -1;
		}

		#endregion // Constructor

		#region ITcpipInstrAttributes Members

		public string IpAddress
		{
			get { return m_ipAddress; }
			set { m_ipAddress = value; }
		}

		public string HostName
		{
			get { return m_hostName; }
			set { m_hostName = value; }
		}

		public string DeviceName
		{
			get { return m_deviceName; }
			set { m_deviceName = value; }
		}

		public int InterfaceProtocol
		{
			get { return m_interfaceProtocol; }
			set { m_interfaceProtocol = value; }
		}

		public short RemoteInterfaceType
		{
			get { return m_remoteInterfaceType; }
			set { m_remoteInterfaceType = value; }
		}

		#endregion
	}

	/// <summary>
	/// Implements the USB and TCP/IP attribute interfaces. It holds the USB identity fields
	/// (interface number, serial number, manufacturer ID, model code, names and the Is4882Compliant
	/// flag) next to the network fields.
	/// </summary>
	internal class UsbInstrResource : InstrResource, IUsbInstrAttributes, ITcpipInstrAttributes
	{
		private short m_usbInterfaceNumber;
		private string m_usbSerialNumber;
		private int m_manufacturerID;
		private int m_modelCode;
		private string m_manufacturerName;
		private string m_modelName;
		/// <summary>
		/// The constructor does not set this field, so it holds the C# default of false until
		/// Is4882Compliant is assigned.
		/// </summary>
		private bool m_is4882Compliant;
		private int m_interfaceProtocol;
		private short m_remoteInterfaceType;
		private string m_ipAddress;
		private string m_hostName;
		private string m_deviceName;

		#region Constructor

		public UsbInstrResource(string resourceName, short interfaceType, int interfaceNumber)
			: base(resourceName, interfaceType, interfaceNumber)
		{
			// Each numeric field starts at -1 and each string starts empty; the compliance flag is
			// the only field left out.
			m_usbInterfaceNumber = -1;
			m_usbSerialNumber = String.Empty;
			m_manufacturerID = -1;
			m_modelCode = -1;
			m_manufacturerName = String.Empty;
			m_modelName = String.Empty;
			m_interfaceProtocol = -1;
			m_remoteInterfaceType = -1;
			m_ipAddress = String.Empty;
			m_hostName = String.Empty;
			m_deviceName = String.Empty;
		}

		#endregion // Constructor

		#region IUsbInstrAttributes Members

		public short UsbInterfaceNumber
		{
			get { return m_usbInterfaceNumber; }
			set { m_usbInterfaceNumber = value; }
		}

		public string UsbSerialNumber
		{
			get { return m_usbSerialNumber; }
			set { m_usbSerialNumber = value; }
		}

		public int ManufacturerID
		{
			get { return m_manufacturerID; }
			set { m_manufacturerID = value; }
		}

		public int ModelCode
		{
			get { return m_modelCode; }
			set { m_modelCode = value; }
		}

		public string ManufacturerName
		{
			get { return m_manufacturerName; }
			set { m_manufacturerName = value; }
		}

		public string ModelName
		{
			get { return m_modelName; }
			set { m_modelName = value; }
		}

		public bool Is4882Compliant
		{
			get { return m_is4882Compliant; }
			set { m_is4882Compliant = value; }
		}

		public string IpAddress
		{
			get { return m_ipAddress; }
			set { m_ipAddress = value; }
		}

		public string HostName
		{
			get { return m_hostName; }
			set { m_hostName = value; }
		}

		public string DeviceName
		{
			get { return m_deviceName; }
			set { m_deviceName = value; }
		}

		public int InterfaceProtocol
		{
			get { return m_interfaceProtocol; }
			set { m_interfaceProtocol = value; }
		}

		public short RemoteInterfaceType
		{
			get { return m_remoteInterfaceType; }
			set { m_remoteInterfaceType = value; }
		}

		#endregion
	}
}
