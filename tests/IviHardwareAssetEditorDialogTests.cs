/*
 * Tests IviHardwareAssetEditorDialog against an in-memory IVI store. Add mode is checked to
 * propose the next free name and add the asset. An empty or taken name must keep the dialog open.
 * Edit mode must rename the asset in place. TestSupport shows each dialog, runs the given actions
 * on its controls, clicks OK and returns the dialog result.
 */
using System.Windows.Forms;
using Ivi.ConfigServer.Interop;
using Xunit;

namespace Agilent.TMFramework.InstrumentIO.Configuration.Tests
{
	public class IviHardwareAssetEditorDialogTests
	{
		/// <summary>
		/// Every seeded asset gets the same address, so the names must differ or Add throws.
		/// </summary>
		private static IviConfigStore StoreWith(params string[] assetNames)
		{
			IviConfigStore store = new IviConfigStoreClass();
			foreach (string name in assetNames)
				store.HardwareAssets.Add(new IviHardwareAssetClass { Name = name, IOResourceDescriptor = "GPIB0::1::INSTR" });
			return store;
		}

		[Fact]
		public void AddModeProposesTheNextFreeNameAndAddsTheAsset()
		{
			TestSupport.UseInstruments("GPIB0::22::INSTR");
			IviConfigStore store = StoreWith("Instrument", "Instrument #1");
			using (IviHardwareAssetEditorDialog dialog = new IviHardwareAssetEditorDialog(store, "GPIB0::22::INSTR"))
			{
				Assert.Equal(DialogResult.OK, TestSupport.ShowAndClickOk(dialog, () =>
				{
					// "Instrument" and "Instrument #1" are taken, so the first free proposal is
					// "Instrument #2".
					Assert.Equal("Instrument #2", TestSupport.Find<TextBox>(dialog, "m_nameTextBox").Text);
					Assert.Equal("GPIB0::22::INSTR", TestSupport.Find<TextBox>(dialog, "m_addressTextBox").Text);
					TestSupport.Type(dialog, "m_descTextBox", "bench meter");
				}));
			}
			IviHardwareAsset added = store.HardwareAssets["Instrument #2"];
			Assert.Equal("bench meter", added.Description);
			Assert.Equal("GPIB0::22::INSTR", added.IOResourceDescriptor);
			// The count is three: the two seeded assets plus the one added.
			Assert.Equal(3, store.HardwareAssets.Count);
		}

		[Theory]
		[InlineData("")]
		[InlineData("Instrument")]
		public void AnEmptyOrTakenNameKeepsTheDialogOpenAndAddsNothing(string name)
		{
			IviConfigStore store = StoreWith("Instrument");
			using (IviHardwareAssetEditorDialog dialog = new IviHardwareAssetEditorDialog(store, "GPIB0::22::INSTR"))
			{
				// A result of None means the OK click did not close the dialog; the taken case
				// uses the only seeded name.
				Assert.Equal(DialogResult.None, TestSupport.ShowAndClickOk(dialog, () => TestSupport.Type(dialog, "m_nameTextBox", name)));
			}
			Assert.Equal(1, store.HardwareAssets.Count);
		}

		[Fact]
		public void EditModeRenamesTheAssetInPlace()
		{
			TestSupport.UseInstruments("GPIB0::22::INSTR");
			IviConfigStore store = StoreWith("Instrument", "Scope");
			IviHardwareAsset asset = store.HardwareAssets["Instrument"];
			using (IviHardwareAssetEditorDialog dialog = new IviHardwareAssetEditorDialog(store, asset))
			{
				Assert.Equal("Instrument Properties - Instrument", dialog.Text);
				Assert.Equal(DialogResult.OK, TestSupport.ShowAndClickOk(dialog, () =>
				{
					TestSupport.Type(dialog, "m_nameTextBox", "Meter");
					TestSupport.Type(dialog, "m_addressTextBox", "GPIB0::22::INSTR");
				}));
				// The dialog hands back the same asset object it edited.
				Assert.Same(asset, dialog.IviHardwareAsset);
			}
			// The indexer searches current names, so the renamed asset is found under "Meter", and
			// the count of two shows that nothing was added.
			Assert.Same(asset, store.HardwareAssets["Meter"]);
			Assert.Equal("GPIB0::22::INSTR", asset.IOResourceDescriptor);
			Assert.Equal(2, store.HardwareAssets.Count);
		}
	}
}
