namespace Agilent.TMFramework.InstrumentIO.Configuration
{
	// this is used for storing instrument attribute information

	// base interface for specific instrument attributes
	internal interface IInstrAttributes
	{
		/// <summary>
		/// Read-only here, so the interface type and number are fixed by whichever class implements
		/// this and cannot be reassigned through it.
		/// </summary>
		VisaInterfaceType InterfaceType { get; }
		int	   InterfaceNumber { get; }
		string TulipInterfaceName { get; set; }
	}
}
