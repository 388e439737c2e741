using System;
using System.Windows.Forms;

namespace Agilent.TMFramework.InstrumentIO.Configuration
{
	/// <summary>
	/// Used to display information about an IVI Session that has been configured.
	/// </summary>
	public sealed class SessionTreeNode : TreeNode
	{
		/// <summary>
		/// The session is fixed at construction, so showing a different session means creating a
		/// new node.
		/// </summary>
		private Ivi.ConfigServer.Interop.IviSession m_iviSession;

		internal SessionTreeNode(Ivi.ConfigServer.Interop.IviSession session, string text, int imageIndex, int selectedImageIndex) : base(text, imageIndex, selectedImageIndex)
		{
			m_iviSession = session;
		}

		/// <summary>
		/// The IVI session object, which is used to enumerate the properties of 
		/// the session as configured in the IVI-COM Configuration Store.
		/// </summary>
		[System.CLSCompliant(false)]
		public Ivi.ConfigServer.Interop.IviSession IviSession
		{
			get  { return m_iviSession; }
		}
	}
}
