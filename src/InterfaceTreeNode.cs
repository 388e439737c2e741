using System;
using System.Windows.Forms;

namespace Agilent.TMFramework.InstrumentIO.Configuration
{
	/// <summary>
	/// Used to display information about an VISA interface that has been 
	/// configured.
	/// </summary>
	public sealed class InterfaceTreeNode : TreeNode
	{
		/// <summary>
		/// Type and number are fixed at construction; a node for a different interface needs a new
		/// instance.
		/// </summary>
		private Agilent.TMFramework.InstrumentIO.VisaInterfaceType m_interfaceType;
		private int m_interfaceNumber;
		private String m_key;
		private bool m_updated;

		internal InterfaceTreeNode(Agilent.TMFramework.InstrumentIO.VisaInterfaceType interfaceType, int interfaceNumber, string text, int imageIndex, int selectedImageIndex)
				: base(text, imageIndex, selectedImageIndex)
		{
			m_interfaceType = interfaceType;
			m_interfaceNumber = interfaceNumber;
			// Starts false for every new node; only code outside this class sets it through
			// UpdatedByDiscovery.
			m_updated = false; // This flag denotes if interface was discovered by auto-discovery since app startup
		}

		/// <summary>
		/// Key starts out null and stays null until it is first set; setting it to null stores an
		/// empty string instead, so a set key is never null.
		/// </summary>
		internal string Key
		{
			get
			{
				return m_key;
			}
			set
			{
				m_key = value != null ? value : String.Empty;
			}
		}

		/// <summary>
		/// The type, i.e. USB, GPIB, LAN, or VXI, of the interface.
		/// </summary>
		public Agilent.TMFramework.InstrumentIO.VisaInterfaceType InterfaceType
		{
			get  { return m_interfaceType; }
		}

		/// <summary>
		/// The interface number, for example, GPIB0 would have a interface 
		/// number of 0.
		/// </summary>
		public int InterfaceNumber
		{
			get  { return m_interfaceNumber; }
		}

		/// <summary>
		/// Freely settable both ways, so callers can clear it as well as set it.
		/// </summary>
		public bool UpdatedByDiscovery
		{
			get { return m_updated; }
			set { m_updated = value; }
		}
	}
}
