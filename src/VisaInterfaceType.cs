namespace Agilent.TMFramework.InstrumentIO
{
	/// <summary>
	/// The kinds of VISA interface, with VISA's own codes (VI_INTF_*).
	/// </summary>
	public enum VisaInterfaceType
	{
		Gpib = 1,
		Vxi = 2,
		GpibVxi = 3,
		Asrl = 4,
		Tcpip = 6,
		Usb = 7
	}
}
