namespace Agilent.TMFramework.InstrumentIO.Configuration
{
	// inherit from IInstrAttributes to get common attributes.
	// this interface adds USB specific attributes.
	internal interface IUsbInstrAttributes : IInstrAttributes
	{
		int	ManufacturerID { get; set; }
		string	ManufacturerName { get; set; }
		int	ModelCode { get; set; }
		string	ModelName { get; set; }
		/// <summary>
		/// Kept apart from InterfaceNumber in the base interface, which is read-only and int.
		/// </summary>
		short	UsbInterfaceNumber { get; set; }
		bool	Is4882Compliant { get; set; }
		string	UsbSerialNumber { get; set; }	
	}
}
