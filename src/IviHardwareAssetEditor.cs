/*
 * A WinForms user control that edits the name, description and I/O resource address of a hardware
 * asset in an IVI configuration store. A caller first calls one Setup overload: either with an
 * existing asset, whose fields fill the text boxes, or with only the store, in which case a unique
 * default name, a formatted description and a default address are proposed. ValidateValues then
 * checks the name and address and marks failures with the error provider. Accept copies the text
 * box values into the edited asset or a newly created one and returns it. Both ValidateValues and
 * Accept throw InvalidOperationException until Setup has stored a configuration store.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;

using System.Windows.Forms;

using Agilent.TMFramework.InternalUtils;
using Agilent.TMFramework.InstrumentIO;

namespace Agilent.TMFramework.InstrumentIO.Configuration
{
	/// <summary>
	/// Editor for the name, description and address of an IVI hardware asset.
	/// </summary>
	internal class IviHardwareAssetEditor : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        private System.Windows.Forms.TextBox m_addressTextBox;
        private System.Windows.Forms.TextBox m_descTextBox;
        private System.Windows.Forms.TextBox m_nameTextBox;
        private System.Windows.Forms.Label m_addressLabel;
        private System.Windows.Forms.Label m_descLabel;
        private System.Windows.Forms.Label m_nameLabel;
        private System.Windows.Forms.ErrorProvider m_errorProvider;
        /// <summary>
        /// Stays null until a Setup overload runs, so ValidateValues and Accept use it to tell
        /// whether setup has happened.
        /// </summary>
        private Ivi.ConfigServer.Interop.IviConfigStore m_configStore = null;
		private Ivi.ConfigServer.Interop.IviHardwareAsset m_hardwareAsset = null;
		/// <summary>
		/// True only after the existing-asset overload of Setup. It decides whether Accept builds a
		/// new asset, whether an unchanged existing name passes validation, and which guidance text
		/// is shown for a bad address.
		/// </summary>
		private bool m_editingExistingHwAsset = false;

		public IviHardwareAssetEditor()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(IviHardwareAssetEditor));
            this.m_addressTextBox = new System.Windows.Forms.TextBox();
            this.m_descTextBox = new System.Windows.Forms.TextBox();
            this.m_nameTextBox = new System.Windows.Forms.TextBox();
            this.m_addressLabel = new System.Windows.Forms.Label();
            this.m_descLabel = new System.Windows.Forms.Label();
            this.m_nameLabel = new System.Windows.Forms.Label();
            this.m_errorProvider = new System.Windows.Forms.ErrorProvider();
            this.SuspendLayout();
            // 
            // m_addressTextBox
            // 
            this.m_addressTextBox.AccessibleDescription = ((string)(resources.GetObject("m_addressTextBox.AccessibleDescription")));
            this.m_addressTextBox.AccessibleName = ((string)(resources.GetObject("m_addressTextBox.AccessibleName")));
            this.m_addressTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_addressTextBox.Anchor")));
            this.m_addressTextBox.AutoSize = ((bool)(resources.GetObject("m_addressTextBox.AutoSize")));
            this.m_addressTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_addressTextBox.BackgroundImage")));
            this.m_addressTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_addressTextBox.Dock")));
            this.m_addressTextBox.Enabled = ((bool)(resources.GetObject("m_addressTextBox.Enabled")));
            this.m_errorProvider.SetError(this.m_addressTextBox, resources.GetString("m_addressTextBox.Error"));
            this.m_addressTextBox.Font = ((System.Drawing.Font)(resources.GetObject("m_addressTextBox.Font")));
            this.m_errorProvider.SetIconAlignment(this.m_addressTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_addressTextBox.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_addressTextBox, ((int)(resources.GetObject("m_addressTextBox.IconPadding"))));
            this.m_addressTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_addressTextBox.ImeMode")));
            this.m_addressTextBox.Location = ((System.Drawing.Point)(resources.GetObject("m_addressTextBox.Location")));
            this.m_addressTextBox.MaxLength = ((int)(resources.GetObject("m_addressTextBox.MaxLength")));
            this.m_addressTextBox.Multiline = ((bool)(resources.GetObject("m_addressTextBox.Multiline")));
            this.m_addressTextBox.Name = "m_addressTextBox";
            this.m_addressTextBox.PasswordChar = ((char)(resources.GetObject("m_addressTextBox.PasswordChar")));
            this.m_addressTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_addressTextBox.RightToLeft")));
            this.m_addressTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_addressTextBox.ScrollBars")));
            this.m_addressTextBox.Size = ((System.Drawing.Size)(resources.GetObject("m_addressTextBox.Size")));
            this.m_addressTextBox.TabIndex = ((int)(resources.GetObject("m_addressTextBox.TabIndex")));
            this.m_addressTextBox.Text = resources.GetString("m_addressTextBox.Text");
            this.m_addressTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_addressTextBox.TextAlign")));
            this.m_addressTextBox.Visible = ((bool)(resources.GetObject("m_addressTextBox.Visible")));
            this.m_addressTextBox.WordWrap = ((bool)(resources.GetObject("m_addressTextBox.WordWrap")));
            // 
            // m_descTextBox
            // 
            this.m_descTextBox.AccessibleDescription = ((string)(resources.GetObject("m_descTextBox.AccessibleDescription")));
            this.m_descTextBox.AccessibleName = ((string)(resources.GetObject("m_descTextBox.AccessibleName")));
            this.m_descTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_descTextBox.Anchor")));
            this.m_descTextBox.AutoSize = ((bool)(resources.GetObject("m_descTextBox.AutoSize")));
            this.m_descTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_descTextBox.BackgroundImage")));
            this.m_descTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_descTextBox.Dock")));
            this.m_descTextBox.Enabled = ((bool)(resources.GetObject("m_descTextBox.Enabled")));
            this.m_errorProvider.SetError(this.m_descTextBox, resources.GetString("m_descTextBox.Error"));
            this.m_descTextBox.Font = ((System.Drawing.Font)(resources.GetObject("m_descTextBox.Font")));
            this.m_errorProvider.SetIconAlignment(this.m_descTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_descTextBox.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_descTextBox, ((int)(resources.GetObject("m_descTextBox.IconPadding"))));
            this.m_descTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_descTextBox.ImeMode")));
            this.m_descTextBox.Location = ((System.Drawing.Point)(resources.GetObject("m_descTextBox.Location")));
            this.m_descTextBox.MaxLength = ((int)(resources.GetObject("m_descTextBox.MaxLength")));
            this.m_descTextBox.Multiline = ((bool)(resources.GetObject("m_descTextBox.Multiline")));
            this.m_descTextBox.Name = "m_descTextBox";
            this.m_descTextBox.PasswordChar = ((char)(resources.GetObject("m_descTextBox.PasswordChar")));
            this.m_descTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_descTextBox.RightToLeft")));
            this.m_descTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_descTextBox.ScrollBars")));
            this.m_descTextBox.Size = ((System.Drawing.Size)(resources.GetObject("m_descTextBox.Size")));
            this.m_descTextBox.TabIndex = ((int)(resources.GetObject("m_descTextBox.TabIndex")));
            this.m_descTextBox.Text = resources.GetString("m_descTextBox.Text");
            this.m_descTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_descTextBox.TextAlign")));
            this.m_descTextBox.Visible = ((bool)(resources.GetObject("m_descTextBox.Visible")));
            this.m_descTextBox.WordWrap = ((bool)(resources.GetObject("m_descTextBox.WordWrap")));
            // 
            // m_nameTextBox
            // 
            this.m_nameTextBox.AccessibleDescription = ((string)(resources.GetObject("m_nameTextBox.AccessibleDescription")));
            this.m_nameTextBox.AccessibleName = ((string)(resources.GetObject("m_nameTextBox.AccessibleName")));
            this.m_nameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_nameTextBox.Anchor")));
            this.m_nameTextBox.AutoSize = ((bool)(resources.GetObject("m_nameTextBox.AutoSize")));
            this.m_nameTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_nameTextBox.BackgroundImage")));
            this.m_nameTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_nameTextBox.Dock")));
            this.m_nameTextBox.Enabled = ((bool)(resources.GetObject("m_nameTextBox.Enabled")));
            this.m_errorProvider.SetError(this.m_nameTextBox, resources.GetString("m_nameTextBox.Error"));
            this.m_nameTextBox.Font = ((System.Drawing.Font)(resources.GetObject("m_nameTextBox.Font")));
            this.m_errorProvider.SetIconAlignment(this.m_nameTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_nameTextBox.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_nameTextBox, ((int)(resources.GetObject("m_nameTextBox.IconPadding"))));
            this.m_nameTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_nameTextBox.ImeMode")));
            this.m_nameTextBox.Location = ((System.Drawing.Point)(resources.GetObject("m_nameTextBox.Location")));
            this.m_nameTextBox.MaxLength = ((int)(resources.GetObject("m_nameTextBox.MaxLength")));
            this.m_nameTextBox.Multiline = ((bool)(resources.GetObject("m_nameTextBox.Multiline")));
            this.m_nameTextBox.Name = "m_nameTextBox";
            this.m_nameTextBox.PasswordChar = ((char)(resources.GetObject("m_nameTextBox.PasswordChar")));
            this.m_nameTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_nameTextBox.RightToLeft")));
            this.m_nameTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_nameTextBox.ScrollBars")));
            this.m_nameTextBox.Size = ((System.Drawing.Size)(resources.GetObject("m_nameTextBox.Size")));
            this.m_nameTextBox.TabIndex = ((int)(resources.GetObject("m_nameTextBox.TabIndex")));
            this.m_nameTextBox.Text = resources.GetString("m_nameTextBox.Text");
            this.m_nameTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_nameTextBox.TextAlign")));
            this.m_nameTextBox.Visible = ((bool)(resources.GetObject("m_nameTextBox.Visible")));
            this.m_nameTextBox.WordWrap = ((bool)(resources.GetObject("m_nameTextBox.WordWrap")));
            // 
            // m_addressLabel
            // 
            this.m_addressLabel.AccessibleDescription = ((string)(resources.GetObject("m_addressLabel.AccessibleDescription")));
            this.m_addressLabel.AccessibleName = ((string)(resources.GetObject("m_addressLabel.AccessibleName")));
            this.m_addressLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_addressLabel.Anchor")));
            this.m_addressLabel.AutoSize = ((bool)(resources.GetObject("m_addressLabel.AutoSize")));
            this.m_addressLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_addressLabel.Dock")));
            this.m_addressLabel.Enabled = ((bool)(resources.GetObject("m_addressLabel.Enabled")));
            this.m_errorProvider.SetError(this.m_addressLabel, resources.GetString("m_addressLabel.Error"));
            this.m_addressLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_addressLabel.Font")));
            this.m_errorProvider.SetIconAlignment(this.m_addressLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_addressLabel.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_addressLabel, ((int)(resources.GetObject("m_addressLabel.IconPadding"))));
            this.m_addressLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_addressLabel.Image")));
            this.m_addressLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_addressLabel.ImageAlign")));
            this.m_addressLabel.ImageIndex = ((int)(resources.GetObject("m_addressLabel.ImageIndex")));
            this.m_addressLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_addressLabel.ImeMode")));
            this.m_addressLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_addressLabel.Location")));
            this.m_addressLabel.Name = "m_addressLabel";
            this.m_addressLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_addressLabel.RightToLeft")));
            this.m_addressLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_addressLabel.Size")));
            this.m_addressLabel.TabIndex = ((int)(resources.GetObject("m_addressLabel.TabIndex")));
            this.m_addressLabel.Text = resources.GetString("m_addressLabel.Text");
            this.m_addressLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_addressLabel.TextAlign")));
            this.m_addressLabel.Visible = ((bool)(resources.GetObject("m_addressLabel.Visible")));
            // 
            // m_descLabel
            // 
            this.m_descLabel.AccessibleDescription = ((string)(resources.GetObject("m_descLabel.AccessibleDescription")));
            this.m_descLabel.AccessibleName = ((string)(resources.GetObject("m_descLabel.AccessibleName")));
            this.m_descLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_descLabel.Anchor")));
            this.m_descLabel.AutoSize = ((bool)(resources.GetObject("m_descLabel.AutoSize")));
            this.m_descLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_descLabel.Dock")));
            this.m_descLabel.Enabled = ((bool)(resources.GetObject("m_descLabel.Enabled")));
            this.m_errorProvider.SetError(this.m_descLabel, resources.GetString("m_descLabel.Error"));
            this.m_descLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_descLabel.Font")));
            this.m_errorProvider.SetIconAlignment(this.m_descLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_descLabel.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_descLabel, ((int)(resources.GetObject("m_descLabel.IconPadding"))));
            this.m_descLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_descLabel.Image")));
            this.m_descLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_descLabel.ImageAlign")));
            this.m_descLabel.ImageIndex = ((int)(resources.GetObject("m_descLabel.ImageIndex")));
            this.m_descLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_descLabel.ImeMode")));
            this.m_descLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_descLabel.Location")));
            this.m_descLabel.Name = "m_descLabel";
            this.m_descLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_descLabel.RightToLeft")));
            this.m_descLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_descLabel.Size")));
            this.m_descLabel.TabIndex = ((int)(resources.GetObject("m_descLabel.TabIndex")));
            this.m_descLabel.Text = resources.GetString("m_descLabel.Text");
            this.m_descLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_descLabel.TextAlign")));
            this.m_descLabel.Visible = ((bool)(resources.GetObject("m_descLabel.Visible")));
            // 
            // m_nameLabel
            // 
            this.m_nameLabel.AccessibleDescription = ((string)(resources.GetObject("m_nameLabel.AccessibleDescription")));
            this.m_nameLabel.AccessibleName = ((string)(resources.GetObject("m_nameLabel.AccessibleName")));
            this.m_nameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_nameLabel.Anchor")));
            this.m_nameLabel.AutoSize = ((bool)(resources.GetObject("m_nameLabel.AutoSize")));
            this.m_nameLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_nameLabel.Dock")));
            this.m_nameLabel.Enabled = ((bool)(resources.GetObject("m_nameLabel.Enabled")));
            this.m_errorProvider.SetError(this.m_nameLabel, resources.GetString("m_nameLabel.Error"));
            this.m_nameLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_nameLabel.Font")));
            this.m_errorProvider.SetIconAlignment(this.m_nameLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_nameLabel.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_nameLabel, ((int)(resources.GetObject("m_nameLabel.IconPadding"))));
            this.m_nameLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_nameLabel.Image")));
            this.m_nameLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_nameLabel.ImageAlign")));
            this.m_nameLabel.ImageIndex = ((int)(resources.GetObject("m_nameLabel.ImageIndex")));
            this.m_nameLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_nameLabel.ImeMode")));
            this.m_nameLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_nameLabel.Location")));
            this.m_nameLabel.Name = "m_nameLabel";
            this.m_nameLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_nameLabel.RightToLeft")));
            this.m_nameLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_nameLabel.Size")));
            this.m_nameLabel.TabIndex = ((int)(resources.GetObject("m_nameLabel.TabIndex")));
            this.m_nameLabel.Text = resources.GetString("m_nameLabel.Text");
            this.m_nameLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_nameLabel.TextAlign")));
            this.m_nameLabel.Visible = ((bool)(resources.GetObject("m_nameLabel.Visible")));
            // 
            // m_errorProvider
            // 
            this.m_errorProvider.DataMember = null;
            this.m_errorProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("m_errorProvider.Icon")));
            // 
            // IviHardwareAssetEditor
            // 
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.m_addressTextBox,
                                                                          this.m_descTextBox,
                                                                          this.m_nameTextBox,
                                                                          this.m_addressLabel,
                                                                          this.m_descLabel,
                                                                          this.m_nameLabel});
            this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.m_errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.m_errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "IviHardwareAssetEditor";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
            this.Visible = ((bool)(resources.GetObject("$this.Visible")));
            this.ResumeLayout(false);

        }
		#endregion

		//===============================
		// IVI Configuration Store Setup
		//===============================
		[CLSCompliant(false)]
		public void Setup(Ivi.ConfigServer.Interop.IviConfigStore configStore, Ivi.ConfigServer.Interop.IviHardwareAsset hardwareAsset)
		{
			if (configStore == null)
				throw new ArgumentNullException("configStore");
			if (hardwareAsset == null)
				throw new ArgumentNullException("hardwareAsset");

			m_configStore = configStore;
			m_hardwareAsset = hardwareAsset;
			// Accept will change this same asset object rather than a copy it makes.
			m_editingExistingHwAsset = true;

			m_nameTextBox.Text = m_hardwareAsset.Name;
			m_descTextBox.Text = m_hardwareAsset.Description;
			m_addressTextBox.Text = m_hardwareAsset.IOResourceDescriptor;
		}
		[CLSCompliant(false)]
		public void Setup(Ivi.ConfigServer.Interop.IviConfigStore configStore, string defaultValueBase, string defaultResourceName)
		{
            if (configStore == null)
				throw new ArgumentNullException("configStore");

			m_configStore = configStore;
			m_editingExistingHwAsset = false;
			m_hardwareAsset = null;

			// With the fallback base, the generated name is "instrument" if that name is free,
			// else "instrument #1", "instrument #2" and so on.
			if (defaultValueBase == null || defaultValueBase == String.Empty)
				defaultValueBase = "instrument";
			string uniqueName = GenerateUniqueHwAssetName(m_configStore, defaultValueBase);
            // The resource text is used as a format string, with the unique name as its single
            // argument.
            string uniqueDesc = string.Format(SR.GetString("Default_Description"), uniqueName);
			m_nameTextBox.Text = uniqueName;
			m_descTextBox.Text = uniqueDesc;
			if (defaultResourceName == null || defaultResourceName == String.Empty)
				defaultResourceName = "GPIB0::22";
			m_addressTextBox.Text = defaultResourceName;
		}
		[CLSCompliant(false)]
		public void Setup(Ivi.ConfigServer.Interop.IviConfigStore configStore, string defaultValueBase)
		{
			// The three-argument overload would also substitute this address for an empty one.
			this.Setup(configStore, defaultValueBase, "GPIB0::22");
		}
		[CLSCompliant(false)]
		public void Setup(Ivi.ConfigServer.Interop.IviConfigStore configStore)
		{
			// The empty base makes the main overload fall back to "instrument".
			this.Setup(configStore, String.Empty);
		}

		[CLSCompliant(false)]
		public Ivi.ConfigServer.Interop.IviHardwareAsset Accept()
		{
			if (m_configStore == null)
				throw new InvalidOperationException("Must call Setup() first");

			if (m_editingExistingHwAsset == false)	// creating a new hardware asset
			{
				// In create mode each call builds a fresh object, so two calls to Accept return
				// two distinct assets.
				m_hardwareAsset = new Ivi.ConfigServer.Interop.IviHardwareAssetClass();
			}

			if (m_nameTextBox.Text != m_hardwareAsset.Name)	// EITHER CREATING (m_hardwareAsset.Name == "") OR RENAMING
			{
				m_hardwareAsset.Name = m_nameTextBox.Text;
			}

			m_hardwareAsset.Description = m_descTextBox.Text;
			// Accept does not call ValidateValues, so any checking must happen before this method
			// is called.
			m_hardwareAsset.IOResourceDescriptor = m_addressTextBox.Text;

			return m_hardwareAsset;
		}

		public bool ValidateValues()
		{
			if (m_configStore == null)
				throw new InvalidOperationException("Must call Setup() first");

			bool nameCheckOK = true;
			string errMsg = String.Empty;

			string name = m_nameTextBox.Text;
			if (name.Length == 0)
			{
				nameCheckOK = false;
				errMsg = SR.GetString("IviHwAssetEditor_NameEmpty");
			}
			else
			{
				// check if hardware name specified by user already exists in the Configuration Store
				if (this.NameExists(name))
				{
					// hardware name already exists in the Configuration Store
					// Special rule: allow user to edit an existing IviHwAsset and not change its name
					//   (otherwise, he would not be able to edit an existing IviHwAsset)
					if (	(m_editingExistingHwAsset == false)
							|| (m_hardwareAsset.Name != name)	)
					{
						nameCheckOK = false;
						errMsg = String.Format(SR.GetString("IviHwAssetEditor_NameExists"), name);
					}
				}
			}
			if (nameCheckOK == false)
			{
				m_errorProvider.SetError(m_nameTextBox, errMsg);
				m_errorProvider.SetIconAlignment(m_nameTextBox, ErrorIconAlignment.MiddleLeft);
			}
			else
			{
				m_errorProvider.SetError(m_nameTextBox, String.Empty);
			}

			bool addressCheckOK = true;
			bool continueDueToInvalidAddress = true;

			string address = m_addressTextBox.Text;
			// Only an empty address sets addressCheckOK to false. A syntactically invalid address
			// instead asks the user to confirm it.
			if (address.Length == 0)
			{
				addressCheckOK = false;
				errMsg = SR.GetString("IviHwAssetEditor_AddressEmpty");
			}
			else
			{
				bool validViAddr = false;
				try
				{
					// An exception thrown by the syntax check counts the same as an invalid
					// address.
					validViAddr = Agilent.TMFramework.InstrumentIO.VisaResourceName.IsValid(address);
				}
				catch { validViAddr = false; }

				if (!validViAddr)
				{
					string guidanceMsg = null;
					if (m_editingExistingHwAsset)
						guidanceMsg = SR.GetString("IviHwAssetEditor_AddressInvalid_Modify");
					else
						guidanceMsg = SR.GetString("IviHwAssetEditor_AddressInvalid_Create");

					errMsg = String.Format(SR.GetString("IviHwAssetEditor_AddressInvalid"), address, guidanceMsg);

					string title = SR.GetString("IviHwAssetEditor_AddressInvalid_WarningTitle");
					// Yes keeps the address and lets validation pass. No makes ValidateValues
					// return false without putting an error icon on the address box.
					DialogResult result = MessageBox.Show(errMsg, title, MessageBoxButtons.YesNo);
					if (result == DialogResult.No)
					{
						continueDueToInvalidAddress = false;
					}
				}
			}

			if (addressCheckOK == false)
			{
				m_errorProvider.SetError(m_addressTextBox, errMsg);
				m_errorProvider.SetIconAlignment(m_addressTextBox, ErrorIconAlignment.MiddleLeft);
			}
			else
			{
				m_errorProvider.SetError(m_addressTextBox, String.Empty);
			}

			// The result is true only when the name passed, the address is non-empty and the user
			// did not answer No.
			if (nameCheckOK && addressCheckOK)
			{
				if (continueDueToInvalidAddress)
					return true;
				else
					return false;
			}
			else
				return false;
		}

		private bool NameExists(string name)
		{
			bool nameExists = true;
			try
			{
				// The indexer lookup throws when no asset has this name. Any exception, whatever
				// its cause, is therefore read as the name being free.
				Ivi.ConfigServer.Interop.IviHardwareAsset hwAsset = m_configStore.HardwareAssets[name];
			}
			catch
			{
				nameExists = false;
			}
			return nameExists;
		}

		/// <summary>
		/// Generate a name which can be used to create a new Hardware Asset in Configuration
		///   Store. This name is based on the given default base, and it
		///   ensures there is no name conflict in the IVI Configuration Store.
		/// </summary>
		private string GenerateUniqueHwAssetName(Ivi.ConfigServer.Interop.IviConfigStore configStore, string defaultBase)
		{
			// Example: if "instrument" and "instrument #1" already exist, the loop tries
			// "instrument", then "instrument #1", then returns "instrument #2". The suffix
			// numbering starts at 1 only after the bare base is taken.
			string candidateName = defaultBase;
			int candidateSuffix = 1;

			while (true)
			{
				bool nameIsFree;
				nameIsFree = false;
				// check if hardware asset exists in the Configuration Store
				try
				{
					Ivi.ConfigServer.Interop.IviHardwareAsset hwAsset = configStore.HardwareAssets[candidateName];
				}

				catch
				{
					// A lookup that throws marks the candidate free, so the loop stops at the
					// first name the store cannot find.
					nameIsFree = true;
				}

				if (nameIsFree == true)
					break;

				// prepare new candidate (instrument #1, instrument #2, etc.)
				candidateName = defaultBase + " #" + candidateSuffix;
				candidateSuffix++;
			}

			return candidateName;
		}
	}
}
