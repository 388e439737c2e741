/*
 * Tests the dialog that chooses among addresses, starting from a flag array whose entries match
 * the addresses by index. One test checks that SelectedAddresses follows the tree view's node
 * checks, including after the select-all and unselect-all buttons. The other checks that the
 * more-info button shows a text box and grows the dialog by the box's height plus 8 pixels, and
 * that a second click restores both.
 */
using System.Windows.Forms;
using Xunit;

namespace Agilent.TMFramework.InstrumentIO.Configuration.Tests
{
	public class SelectAddressesToIdnDialogTests
	{
		private static readonly string[] s_addresses = { "GPIB0::22::INSTR", "ASRL1::INSTR", "VXI0::24::INSTR" };

		[Fact]
		public void SelectedAddressesFollowTheBoxesInTheAddressesOrder()
		{
			using (SelectAddressesToIdnDialog dialog = new SelectAddressesToIdnDialog(s_addresses, new[] { true, false, true }))
			{
				dialog.Show();
				Assert.Equal(new[] { true, false, true }, dialog.SelectedAddresses);

				TestSupport.Find<Button>(dialog, "m_unselectAllButton").PerformClick();
				// Node 1 is the second address, so after unselect-all only the middle flag reads
				// true.
				TestSupport.Find<TreeView>(dialog, "m_addressesTreeView").Nodes[1].Checked = true;
				Assert.Equal(new[] { false, true, false }, dialog.SelectedAddresses);

				TestSupport.Find<Button>(dialog, "m_selectAllButton").PerformClick();
				Assert.Equal(new[] { true, true, true }, dialog.SelectedAddresses);
			}
		}

		[Fact]
		public void MoreInfoGrowsTheDialogAndASecondClickRestoresIt()
		{
			using (SelectAddressesToIdnDialog dialog = new SelectAddressesToIdnDialog(s_addresses, new[] { true, true, true }))
			{
				dialog.Show();
				Button moreInfo = TestSupport.Find<Button>(dialog, "m_moreInfoButton");
				TextBox infoText = TestSupport.Find<TextBox>(dialog, "m_moreInfoTextBox");
				// The height and button text are saved before the first click so the second click
				// can be checked to restore them exactly.
				int height = dialog.Height;
				string closedText = moreInfo.Text;
				Assert.False(infoText.Visible);

				moreInfo.PerformClick();
				// For example, a 100-pixel text box makes the dialog 108 pixels taller.
				Assert.Equal(height + infoText.Height + 8, dialog.Height);
				Assert.True(infoText.Visible);
				// The shown box must also fit inside the grown client area.
				Assert.True(infoText.Bottom <= dialog.ClientSize.Height);
				Assert.NotEqual(closedText, moreInfo.Text);

				moreInfo.PerformClick();
				Assert.Equal(height, dialog.Height);
				Assert.False(infoText.Visible);
				Assert.Equal(closedText, moreInfo.Text);
			}
		}
	}
}
