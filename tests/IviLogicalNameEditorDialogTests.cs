/*
 * Tests the logical-name editor dialog against a store built in memory by StoreWith. Each test
 * opens the dialog modally through TestSupport.ShowAndClickOk, types into the name and description
 * boxes, and then clicks OK. A valid rename must change the same logical name object in place and
 * keep its session. An empty or taken name must leave the dialog open and the object unchanged.
 */
using System.Windows.Forms;
using Ivi.ConfigServer.Interop;
using Xunit;

namespace Agilent.TMFramework.InstrumentIO.Configuration.Tests
{
	public class IviLogicalNameEditorDialogTests
	{
		/// <summary>
		/// Adds one logical name per argument, each with the description "old" and bound to its own
		/// session named after it, so "MyDmm" gets "MyDmmSession".
		/// </summary>
		private static IviConfigStore StoreWith(params string[] logicalNames)
		{
			IviConfigStore store = new IviConfigStoreClass();
			foreach (string name in logicalNames)
			{
				IviSession session = new IviSessionClass { Name = name + "Session" };
				store.Sessions.Add(session);
				store.LogicalNames.Add(new IviLogicalNameClass { Name = name, Description = "old", Session = session });
			}
			return store;
		}

		[Fact]
		public void ARenameAndANewDescriptionLandInTheLogicalName()
		{
			IviConfigStore store = StoreWith("MyDmm", "MyScope");
			IviLogicalName logicalName = store.LogicalNames["MyDmm"];
			using (IviLogicalNameEditorDialog dialog = new IviLogicalNameEditorDialog(store, logicalName))
			{
				Assert.Equal(DialogResult.OK, TestSupport.ShowAndClickOk(dialog, () =>
				{
					// The name box must start with the current name before it is overwritten.
					Assert.Equal("MyDmm", TestSupport.Find<TextBox>(dialog, "m_nameTextBox").Text);
					TestSupport.Type(dialog, "m_nameTextBox", "BenchDmm");
					TestSupport.Type(dialog, "m_descTextBox", "the bench multimeter");
				}));
			}
			// Finding the original object under the new key shows the rename changed the stored
			// entry itself rather than adding a replacement.
			Assert.Same(logicalName, store.LogicalNames["BenchDmm"]);
			Assert.Equal("the bench multimeter", logicalName.Description);
			Assert.Equal("MyDmmSession", logicalName.Session.Name);
		}

		/// <summary>
		/// "MyScope" is the store's second logical name, so this case tests a duplicate name.
		/// </summary>
		[Theory]
		[InlineData("")]
		[InlineData("MyScope")]
		public void AnEmptyOrTakenNameKeepsTheDialogOpenAndChangesNothing(string name)
		{
			IviConfigStore store = StoreWith("MyDmm", "MyScope");
			IviLogicalName logicalName = store.LogicalNames["MyDmm"];
			using (IviLogicalNameEditorDialog dialog = new IviLogicalNameEditorDialog(store, logicalName))
			{
				// None means the OK click did not close the dialog, and ShowAndClickOk then closes
				// it itself.
				Assert.Equal(DialogResult.None, TestSupport.ShowAndClickOk(dialog, () =>
				{
					TestSupport.Type(dialog, "m_nameTextBox", name);
					TestSupport.Type(dialog, "m_descTextBox", "new");
				}));
			}
			Assert.Equal("MyDmm", logicalName.Name);
			Assert.Equal("old", logicalName.Description);
		}
	}
}
