using System;
using System.Windows.Forms;

namespace Agilent.TMFramework.InstrumentIO.Configuration
{
	/// <summary>
	/// Used to display information about an Instrument that has been configured.
	/// </summary>
	public sealed class HardwareAssetTreeNode : TreeNode
	{
		private Ivi.ConfigServer.Interop.IviHardwareAsset m_hardwareAsset;
		private InstrumentInfo m_instrumentInfo;

	    /// <summary>
	    /// The asset is kept as given and never checked for null, while InstrumentInfo is left null
	    /// until assigned.
	    /// </summary>
	    internal HardwareAssetTreeNode(Ivi.ConfigServer.Interop.IviHardwareAsset hardwareAsset, string text, int imageIndex, int selectedImageIndex) : base(text, imageIndex, selectedImageIndex)
		{
			m_hardwareAsset = hardwareAsset;
		}

		/// <summary>
		/// The IVI hardware asset object, which is used to enumerate the 
		/// properties of the instrument as configured in the IVI-COM 
		/// Configuration Store.
		/// </summary>
		[System.CLSCompliant(false)]
		public Ivi.ConfigServer.Interop.IviHardwareAsset IviHardwareAsset
		{
			get  { return m_hardwareAsset; }
		}

		/// <summary>
		/// Can be null if node was deserialized.
		/// </summary>
		internal InstrumentInfo InstrumentInfo
		{
			get  { return m_instrumentInfo; }
			set  { m_instrumentInfo = value; }
		}
	}
}
