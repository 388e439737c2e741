using System;
using System.Windows.Forms;

namespace Agilent.TMFramework.InstrumentIO.Configuration
{
	/// <summary>
	/// Used to display information about an IVI Logical Name that has been 
	/// configured.
	/// </summary>
	public sealed class LogicalNameTreeNode : TreeNode
	{
		/// <summary>
		/// The logical name object is held for the node's whole life and is never replaced, since
		/// there is no setter.
		/// </summary>
		private Ivi.ConfigServer.Interop.IviLogicalName m_logicalName;

		internal LogicalNameTreeNode(Ivi.ConfigServer.Interop.IviLogicalName logicalName, string text, int imageIndex, int selectedImageIndex)
				: base(text, imageIndex, selectedImageIndex)
		{
			m_logicalName = logicalName;
		}

		/// <summary>
		/// The IVI logical name object, which is used to enumerate the 
		/// properties of the logical name as configured in the IVI-COM 
		/// Configuration Store.
		/// </summary>
		[System.CLSCompliant(false)]
		public Ivi.ConfigServer.Interop.IviLogicalName IviLogicalName
		{
			get  { return m_logicalName; }
		}
	}
}
