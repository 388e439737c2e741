namespace Agilent.TMFramework.InstrumentIO.Configuration
{
	// inherit from IInstrAttributes to get common attributes.
	// this interface adds GPIB specific attributes.
	internal interface IGpibInstrAttributes : IInstrAttributes
	{
		/// <summary>
		/// Paired with the secondary address below; both are kept as short values.
		/// </summary>
		short PrimaryAddress { get; set; }
		short SecondaryAddress { get; set; }
	}
}
