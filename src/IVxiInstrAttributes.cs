namespace Agilent.TMFramework.InstrumentIO.Configuration
{
	// inherit from IInstrAttributes to get common attributes.
	// this interface adds VXI specific attributes.
	internal interface IVxiInstrAttributes : IInstrAttributes
	{	
		/// <summary>
		/// The mainframe address is stored next to the device's own logical address, so both are
		/// needed to place a device.
		/// </summary>
		short MainframeLogicalAddress { get; set; }
		short LogicalAddress { get; set; }
		short SlotNumber { get; set; }
		short DeviceClass { get; set; }
		string ManufacturerName { get; set; }
		string ModelName { get; set; }
		string ModelDescription { get; set; }
	}
}
