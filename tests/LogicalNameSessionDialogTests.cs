/*
 * These tests drive the three session dialogs (direct I/O, IVI-C and VXIplug&play) against an
 * in-memory IVI configuration store that the constructor fills. Each test opens a dialog through
 * Open and works its controls through TestSupport inside the callback given to ShowAndClickOk. It
 * then checks what reached the logical name and its session. DialogResult.OK means the dialog
 * accepted the edits, and DialogResult.None means clicking OK left it open.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Agilent.TMFramework.InternalUtils;
using Ivi.ConfigServer.Interop;
using Xunit;

namespace Agilent.TMFramework.InstrumentIO.Configuration.Tests
{
	public class LogicalNameSessionDialogTests
	{
		/// <summary>
		/// xUnit builds a new instance for every test, so each test gets its own store and changes
		/// never carry over.
		/// </summary>
		private readonly IviConfigStore m_store = new IviConfigStoreClass();
		private readonly IviLogicalName m_logicalName;
		private readonly IviSession m_session;

		/// <summary>
		/// Two hardware assets share one descriptor, so only their names tell them apart. Two
		/// software modules have a Prefix and two do not, and TheSessionsDriverGivesItsKind shows
		/// that a prefix makes a session IVI-C while no prefix makes it VXIplug&amp;play. The
		/// session starts with no software module, so by default it is Direct I/O. The logical name
		/// shares the session's name "MyDmm" and its description "old".
		/// </summary>
		public LogicalNameSessionDialogTests()
		{
			foreach (string name in new[] { "Dmm", "Scope" })
				m_store.HardwareAssets.Add(new IviHardwareAssetClass { Name = name, IOResourceDescriptor = "GPIB0::22::INSTR" });
			m_store.SoftwareModules.Add(new IviSoftwareModuleClass { Name = "ag3440x", Prefix = "ag3440x" });
			m_store.SoftwareModules.Add(new IviSoftwareModuleClass { Name = "hp34401a" });
			m_store.SoftwareModules.Add(new IviSoftwareModuleClass { Name = "ag34410", Prefix = "ag34410" });
			m_store.SoftwareModules.Add(new IviSoftwareModuleClass { Name = "hp34970a" });
			m_session = new IviDriverSessionClass { Name = "MyDmm", Description = "old", HardwareAsset = m_store.HardwareAssets["Dmm"] };
			m_store.Sessions.Add(m_session);
			m_logicalName = new IviLogicalNameClass { Name = "MyDmm", Description = "old", Session = m_session };
			m_store.LogicalNames.Add(m_logicalName);
		}

		/// <summary>
		/// Any kind other than "direct-io" or "ivi-c", including "vxipnp", opens the
		/// VXIplug&amp;play dialog.
		/// </summary>
		private Form Open(string kind)
		{
			Form dialog;
			if (kind == "direct-io")
				dialog = new DirectIoLogicalNameSessionDialog(m_store, m_logicalName);
			else if (kind == "ivi-c")
				dialog = new IviCLogicalNameSessionDialog(m_store, m_logicalName);
			else
				dialog = new VxipnpLogicalNameSessionDialog(m_store, m_logicalName);
			return dialog;
		}

		private static void Pick(Form dialog, string comboBoxName, string item)
		{
			TestSupport.Find<ComboBox>(dialog, comboBoxName).SelectedItem = item;
		}

		[Theory]
		[InlineData("direct-io", null, null)]
		[InlineData("ivi-c", "ag3440x", "ag34410")]
		[InlineData("vxipnp", "hp34401a", "hp34970a")]
		public void EditsLandInTheLogicalNameAndItsSession(string kind, string oldDriver, string driver)
		{
			// This runs before Open so the dialog starts with this driver already set on the
			// session.
			if (oldDriver != null)
				m_session.SoftwareModule = m_store.SoftwareModules[oldDriver];
			using (Form dialog = Open(kind))
			{
				Assert.Equal(DialogResult.OK, TestSupport.ShowAndClickOk(dialog, () =>
				{
					// The instrument preselected in the dialog comes from the session's hardware
					// asset.
					Assert.Equal("Dmm", TestSupport.Find<ComboBox>(dialog, "m_instrumentComboBox").SelectedItem);
					TestSupport.Type(dialog, "m_nameTextBox", "BenchDmm");
					TestSupport.Type(dialog, "m_descTextBox", "new");
					Pick(dialog, "m_instrumentComboBox", "Scope");
					if (driver != null)
					{
						ComboBox drivers = TestSupport.Find<ComboBox>(dialog, "m_driverComboBox");
						Assert.Equal(new object[] { oldDriver, driver }, drivers.Items.Cast<object>());
						Assert.Equal(oldDriver, drivers.SelectedItem);
						drivers.SelectedItem = driver;
					}
				}));
			}
			Assert.Equal("BenchDmm", m_logicalName.Name);
			Assert.Equal("new", m_logicalName.Description);
			// Assert.Same checks that the existing session was edited in place rather than
			// replaced with a new object.
			Assert.Same(m_session, m_logicalName.Session);
			Assert.Equal("BenchDmm", m_session.Name);
			Assert.Equal("new", m_session.Description);
			Assert.Same(m_store.HardwareAssets["Scope"], m_session.HardwareAsset);
			if (driver != null)
				Assert.Same(m_store.SoftwareModules[driver], m_session.SoftwareModule);
		}

		[Theory]
		[InlineData("direct-io", false)]
		[InlineData("ivi-c", false)]
		[InlineData("vxipnp", true)]
		public void AnEmptyNameOrNoInstrumentKeepsTheDialogOpenAndChangesNothing(string kind, bool emptyName)
		{
			if (!emptyName)
				m_session.HardwareAsset = null;
			using (Form dialog = Open(kind))
			{
				Assert.Equal(DialogResult.None, TestSupport.ShowAndClickOk(dialog, () =>
				{
					if (emptyName)
						TestSupport.Type(dialog, "m_nameTextBox", "");
					Assert.Equal(emptyName ? "Dmm" : null, TestSupport.Find<ComboBox>(dialog, "m_instrumentComboBox").SelectedItem);
					TestSupport.Type(dialog, "m_descTextBox", "new");
				}));
			}
			// The description was typed but is still "old", so a refused OK writes nothing to
			// either object.
			Assert.Equal("MyDmm", m_logicalName.Name);
			Assert.Equal("old", m_logicalName.Description);
			Assert.Equal("old", m_session.Description);
		}

		[Theory]
		[InlineData("Spare")]
		[InlineData("Bench")]
		public void ANameTakenByASessionOrALogicalNameAloneKeepsTheDialogOpen(string name)
		{
			IviSession benchSession = new IviSessionClass { Name = "BenchSession" };
			m_store.Sessions.Add(new IviSessionClass { Name = "Spare" });
			m_store.Sessions.Add(benchSession);
			m_store.LogicalNames.Add(new IviLogicalNameClass { Name = "Bench", Session = benchSession });
			using (Form dialog = Open("direct-io"))
				Assert.Equal(DialogResult.None, TestSupport.ShowAndClickOk(dialog, () => TestSupport.Type(dialog, "m_nameTextBox", name)));
			Assert.Equal("MyDmm", m_logicalName.Name);
			Assert.Equal("MyDmm", m_session.Name);
		}

		[Fact]
		public void TheIviCDialogNamesItsDriverTypeAndRefusesALogicalNameWithNoSession()
		{
			m_session.SoftwareModule = m_store.SoftwareModules["ag3440x"];
			using (Form dialog = Open("ivi-c"))
				Assert.Equal("IVI-C Session Properties - MyDmm", dialog.Text);

			m_logicalName.Session = null;
			// The constructor itself throws, so no dialog exists that would need disposing.
			IviInvalidItemException e = Assert.Throws<IviInvalidItemException>(() => new IviCLogicalNameSessionDialog(m_store, m_logicalName));
			Assert.Equal("The logical name 'MyDmm' has no session.", e.Message);
		}

		[Theory]
		[InlineData(null, "Direct I/O")]
		[InlineData("ag3440x", "IVI-C")]
		[InlineData("hp34401a", "VXIplug&play")]
		public void TheSessionsDriverGivesItsKind(string driver, string kind)
		{
			m_session.SoftwareModule = driver != null ? m_store.SoftwareModules[driver] : null;

			// The fixture gives these results: no module gives "Direct I/O", ag3440x (which has a
			// prefix) gives "IVI-C", and hp34401a (which has none) gives "VXIplug&play".
			Assert.Equal(kind, ConfigStoreUtils.SessionDriverTypeString(ConfigStoreUtils.SessionDriverTypeOf(m_logicalName)));
		}
	}
}
