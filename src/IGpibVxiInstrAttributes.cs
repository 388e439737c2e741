namespace Agilent.TMFramework.InstrumentIO.Configuration
{
	// inherit from IVxiInstrAttributes to get the VXI attributes.
	// this interface adds GPIB-VXI specific attributes.
	internal interface IGpibVxiInstrAttributes : IVxiInstrAttributes
	{
		/// <summary>
		/// The number of the GPIB interface through which the GPIB-VXI controller is reached.
		/// </summary>
		short ParentInterfaceNumber { get; set; }
	}
}
