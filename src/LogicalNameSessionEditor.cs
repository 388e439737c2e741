using System;
using System.Drawing;
using System.Windows.Forms;
using Agilent.TMFramework.InstrumentIO.Configuration;
using Ivi.ConfigServer.Interop;

namespace Agilent.TMToolkit.Utils
{
	/// <summary>
	/// Panel for a logical name together with its session: the name and description (kept equal in
	/// the session), the session's instrument and, where the kind of session has one, its driver.
	/// Setup must run first.
	/// </summary>
	internal abstract class LogicalNameSessionEditor : System.Windows.Forms.UserControl
	{
		private IviLogicalNameEditor m_logicalNameEditor;
		private Label m_instrumentLabel;
		private ComboBox m_instrumentComboBox;
		private Label m_driverLabel;
		private ComboBox m_driverComboBox;
		private ErrorProvider m_errorProvider;

		private IviConfigStore m_configStore;
		private IviSession m_session;
		private readonly bool m_hasDriver;

		protected LogicalNameSessionEditor(bool hasDriver)
		{
			m_hasDriver = hasDriver;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			m_logicalNameEditor = new IviLogicalNameEditor();
			m_instrumentLabel = new Label();
			m_instrumentComboBox = new ComboBox();
			m_driverLabel = new Label();
			m_driverComboBox = new ComboBox();
			m_errorProvider = new ErrorProvider();
			SuspendLayout();

			m_logicalNameEditor.Location = new Point(0, 0);
			m_logicalNameEditor.Name = "m_logicalNameEditor";
			m_logicalNameEditor.TabIndex = 0;

			m_instrumentLabel.Location = new Point(8, 76);
			m_instrumentLabel.Name = "m_instrumentLabel";
			m_instrumentLabel.Size = new Size(88, 16);
			m_instrumentLabel.Text = SR.GetString("SessionEditor_Instrument");

			m_instrumentComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			m_instrumentComboBox.Location = new Point(104, 72);
			m_instrumentComboBox.Name = "m_instrumentComboBox";
			m_instrumentComboBox.Size = new Size(264, 21);
			m_instrumentComboBox.TabIndex = 1;

			m_driverLabel.Location = new Point(8, 108);
			m_driverLabel.Name = "m_driverLabel";
			m_driverLabel.Size = new Size(88, 16);
			m_driverLabel.Text = SR.GetString("SessionEditor_Driver");
			m_driverLabel.Visible = m_hasDriver;

			m_driverComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			m_driverComboBox.Location = new Point(104, 104);
			m_driverComboBox.Name = "m_driverComboBox";
			m_driverComboBox.Size = new Size(264, 21);
			m_driverComboBox.TabIndex = 2;
			m_driverComboBox.Visible = m_hasDriver;

			Controls.AddRange(new Control[] {
				m_logicalNameEditor, m_instrumentLabel, m_instrumentComboBox, m_driverLabel, m_driverComboBox});
			Size = new Size(376, 136);
			ResumeLayout(false);
		}

		/// <summary>
		/// Whether a software module of the store is one this kind of session can use as driver.
		/// </summary>
		protected virtual bool IsDriver(IviSoftwareModule softwareModule)
		{
			return false;
		}

		[CLSCompliant(false)]
		public void Setup(IviConfigStore configStore, IviLogicalName logicalName)
		{
			// The name editor checks both arguments for null.
			m_logicalNameEditor.Setup(configStore, logicalName, true);
			m_configStore = configStore;
			m_session = logicalName.Session;

			m_instrumentComboBox.Items.Clear();
			foreach (IviHardwareAsset hardwareAsset in configStore.HardwareAssets)
				m_instrumentComboBox.Items.Add(hardwareAsset.Name);
			if (m_session.HardwareAsset != null)
				m_instrumentComboBox.SelectedItem = m_session.HardwareAsset.Name;

			m_driverComboBox.Items.Clear();
			foreach (IviSoftwareModule softwareModule in configStore.SoftwareModules)
			{
				if (IsDriver(softwareModule))
					m_driverComboBox.Items.Add(softwareModule.Name);
			}
			if (m_session.SoftwareModule != null)
				m_driverComboBox.SelectedItem = m_session.SoftwareModule.Name;
		}

		/// <summary>
		/// Checks the name, and that an instrument (and a driver) is picked; marks what fails.
		/// </summary>
		public bool ValidateValues()
		{
			if (m_configStore == null)
				throw new InvalidOperationException("Must call Setup() first");

			bool nameOK = m_logicalNameEditor.ValidateValues();
			bool instrumentOK = CheckPicked(m_instrumentComboBox, "SessionEditor_NoInstrument");
			bool driverOK = !m_hasDriver || CheckPicked(m_driverComboBox, "SessionEditor_NoDriver");
			return nameOK && instrumentOK && driverOK;
		}

		private bool CheckPicked(ComboBox comboBox, string errorKey)
		{
			if (comboBox.SelectedIndex < 0)
			{
				m_errorProvider.SetError(comboBox, SR.GetString(errorKey));
				m_errorProvider.SetIconAlignment(comboBox, ErrorIconAlignment.MiddleLeft);
				return false;
			}
			m_errorProvider.SetError(comboBox, string.Empty);
			return true;
		}

		/// <summary>
		/// Writes the picks into the session and the name and description into the logical name
		/// and its session, and hands both back. ValidateValues must have passed.
		/// </summary>
		[CLSCompliant(false)]
		public void Accept(ref IviLogicalName logicalName, ref IviSession session)
		{
			if (m_configStore == null)
				throw new InvalidOperationException("Must call Setup() first");

			m_session.HardwareAsset = m_configStore.HardwareAssets[(string)m_instrumentComboBox.SelectedItem];
			if (m_hasDriver)
				m_session.SoftwareModule = m_configStore.SoftwareModules[(string)m_driverComboBox.SelectedItem];

			logicalName = m_logicalNameEditor.Accept();
			session = m_session;
		}
	}

	/// <summary>
	/// Editor for a logical name whose session talks to its instrument directly, with no driver.
	/// </summary>
	internal class DirectIOLogicalNameSessionEditor : LogicalNameSessionEditor
	{
		public DirectIOLogicalNameSessionEditor() : base(false)
		{
		}
	}

	/// <summary>
	/// Editor for a logical name whose session uses a VXIplug&amp;play driver: a software module
	/// with no IVI-C prefix.
	/// </summary>
	internal class VxipnpLogicalNameSessionEditor : LogicalNameSessionEditor
	{
		public VxipnpLogicalNameSessionEditor() : base(true)
		{
		}

		protected override bool IsDriver(IviSoftwareModule softwareModule)
		{
			return string.IsNullOrEmpty(softwareModule.Prefix);
		}
	}

	/// <summary>
	/// Editor for a logical name whose session uses an IVI-C driver: a software module with a
	/// prefix.
	/// </summary>
	internal class IviCLogicalNameSessionEditor : LogicalNameSessionEditor
	{
		public IviCLogicalNameSessionEditor() : base(true)
		{
		}

		protected override bool IsDriver(IviSoftwareModule softwareModule)
		{
			return !string.IsNullOrEmpty(softwareModule.Prefix);
		}

		[CLSCompliant(false)]
		public void Accept(ref IviLogicalName logicalName, ref IIviDriverSession session)
		{
			IviSession acceptedSession = null;
			Accept(ref logicalName, ref acceptedSession);
			session = acceptedSession as IIviDriverSession;
		}
	}
}
