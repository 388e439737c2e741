namespace Agilent.TMFramework.InstrumentIO.Configuration
{
	// inherit from IInstrAttributes to get common attributes.
	// this interface adds TCPIP specific attributes.
	internal interface ITcpipInstrAttributes : IInstrAttributes
	{	
		/// <summary>
		/// Both the IP address and the host name are kept, so either one may be set on its own.
		/// </summary>
		string IpAddress { get; set; }
		string HostName { get; set; }
		string DeviceName { get; set; }
		int    InterfaceProtocol { get; set; }
		short  RemoteInterfaceType { get; set; }
	}
}
