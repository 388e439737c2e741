using System;
using System.Windows.Forms;

namespace Agilent.TMFramework.InstrumentIO.Configuration
{
	/// <summary>
	/// Provides data for the <see cref="InstrumentExplorerMainForm.ContextMenuPopup"/> 
	/// event.
	/// </summary>
	public class ContextMenuPopupEventArgs : EventArgs
	{
		/// <summary>
		/// The menu and node are stored as given, with no null check, so handlers should be ready
		/// for either to be null.
		/// </summary>
		private ContextMenu m_contextMenu;
		private TreeNode m_treeNode;

		/// <summary>
		/// Creates a new instance of the <see cref="ContextMenuPopupEventArgs"/> 
		/// class.
		/// </summary>
		public ContextMenuPopupEventArgs(ContextMenu contextMenu, TreeNode treeNode)
		{
			m_contextMenu = contextMenu;
			m_treeNode = treeNode;
		}

		/// <summary>
		/// Gets the context menu that is about to be displayed to the user.
		/// </summary>
		public ContextMenu ContextMenu
		{
			get
			{
				return m_contextMenu;
			}
		}

		/// <summary>
		/// Gets the tree node over which the context menu will be displayed 
		/// to the user.
		/// </summary>
		public TreeNode TreeNode
		{
			// The node is the one under the pointer, which may differ from the currently selected
			// node.
			get
			{
				return m_treeNode;
			}
		}
	}
}
