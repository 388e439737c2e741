using System.Windows.Forms;
using Agilent.TMFramework.InstrumentIO.Configuration;

namespace Agilent.TMFramework.InstrumentIO.Configuration
{
	/// <summary>
	/// This delegate is used for event handlers that handle the <see cref="InstrumentExplorer.ContextMenuPopupEvent"/>.
	/// </summary>
	public delegate void ContextMenuPopupEventHandler(object sender, ContextMenuPopupEventArgs e);
}
