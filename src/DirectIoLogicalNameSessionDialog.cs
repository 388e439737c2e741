/*
 * A modal form that lets the user edit the direct IO session of one IVI logical name through an
 * embedded editor control. The constructor checks its arguments, sets the title, stores the config
 * store, the logical name and that name's current session, and then hands the store and name to
 * the editor's Setup. Clicking OK runs the editor's validation and keeps the dialog open on
 * failure; otherwise it calls Accept and closes with OK. Cancel closes through its designer-set
 * DialogResult.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Agilent.TMToolkit.Utils;
using Ivi.ConfigServer.Interop;

namespace Agilent.TMFramework.InstrumentIO.Configuration 
{
	/// <summary>
	/// Summary description for DirectIoLogicalNameSessionDialog.
	/// </summary>
	internal class DirectIoLogicalNameSessionDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button m_okButton;
		private System.Windows.Forms.Button m_cancelButton;
		private System.ComponentModel.Container components = null;
		private Agilent.TMToolkit.Utils.DirectIOLogicalNameSessionEditor m_directIOLogicalNameSessionEditor;

		private IviConfigStore m_configStore;
		private IviLogicalName m_iviLogicalName;
		private IviSession m_iviSession;

		[System.CLSCompliant(false)]
		public DirectIoLogicalNameSessionDialog(IviConfigStore configStore, IviLogicalName logicalName)
		{
			if (configStore == null)
				throw new ArgumentNullException("configStore");
			if (logicalName == null)
				throw new ArgumentNullException("logicalName");

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			string formTitlePattern = SR.GetString("DirectIOSessionEditorDialogTitle");
			// The title comes from a resource pattern that is formatted with the logical name's
			// Name.
			Text = String.Format(formTitlePattern, logicalName.Name);
			m_configStore = configStore;
			m_iviLogicalName = logicalName;
			// The session is read once here, and the IviSession property returns this value.
			m_iviSession = m_iviLogicalName.Session;
            // Setup has to come after InitializeComponent, because the editor control is only
            // created there.
            m_directIOLogicalNameSessionEditor.Setup(m_configStore, m_iviLogicalName);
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
		
		[System.CLSCompliant(false)]
		public IviSession IviSession
		{
			get { return m_iviSession; }
		}
		
		[System.CLSCompliant(false)]
		public IviLogicalName IviLogicalName
		{
			get { return m_iviLogicalName; }
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DirectIoLogicalNameSessionDialog));
			this.m_okButton = new System.Windows.Forms.Button();
			this.m_cancelButton = new System.Windows.Forms.Button();
			this.m_directIOLogicalNameSessionEditor = new Agilent.TMToolkit.Utils.DirectIOLogicalNameSessionEditor();
			this.SuspendLayout();
			// 
			// m_okButton
			// 
			this.m_okButton.AccessibleDescription = ((string)(resources.GetObject("m_okButton.AccessibleDescription")));
			this.m_okButton.AccessibleName = ((string)(resources.GetObject("m_okButton.AccessibleName")));
			this.m_okButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_okButton.Anchor")));
			this.m_okButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_okButton.BackgroundImage")));
			this.m_okButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_okButton.Dock")));
			this.m_okButton.Enabled = ((bool)(resources.GetObject("m_okButton.Enabled")));
			this.m_okButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_okButton.FlatStyle")));
			this.m_okButton.Font = ((System.Drawing.Font)(resources.GetObject("m_okButton.Font")));
			this.m_okButton.Image = ((System.Drawing.Image)(resources.GetObject("m_okButton.Image")));
			this.m_okButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_okButton.ImageAlign")));
			this.m_okButton.ImageIndex = ((int)(resources.GetObject("m_okButton.ImageIndex")));
			this.m_okButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_okButton.ImeMode")));
			this.m_okButton.Location = ((System.Drawing.Point)(resources.GetObject("m_okButton.Location")));
			this.m_okButton.Name = "m_okButton";
			this.m_okButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_okButton.RightToLeft")));
			this.m_okButton.Size = ((System.Drawing.Size)(resources.GetObject("m_okButton.Size")));
			this.m_okButton.TabIndex = ((int)(resources.GetObject("m_okButton.TabIndex")));
			this.m_okButton.Text = resources.GetString("m_okButton.Text");
			this.m_okButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_okButton.TextAlign")));
			this.m_okButton.Visible = ((bool)(resources.GetObject("m_okButton.Visible")));
			this.m_okButton.Click += new System.EventHandler(this.m_okButton_Click);
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.AccessibleDescription = ((string)(resources.GetObject("m_cancelButton.AccessibleDescription")));
			this.m_cancelButton.AccessibleName = ((string)(resources.GetObject("m_cancelButton.AccessibleName")));
			this.m_cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_cancelButton.Anchor")));
			this.m_cancelButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_cancelButton.BackgroundImage")));
			this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cancelButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_cancelButton.Dock")));
			this.m_cancelButton.Enabled = ((bool)(resources.GetObject("m_cancelButton.Enabled")));
			this.m_cancelButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_cancelButton.FlatStyle")));
			this.m_cancelButton.Font = ((System.Drawing.Font)(resources.GetObject("m_cancelButton.Font")));
			this.m_cancelButton.Image = ((System.Drawing.Image)(resources.GetObject("m_cancelButton.Image")));
			this.m_cancelButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_cancelButton.ImageAlign")));
			this.m_cancelButton.ImageIndex = ((int)(resources.GetObject("m_cancelButton.ImageIndex")));
			this.m_cancelButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_cancelButton.ImeMode")));
			this.m_cancelButton.Location = ((System.Drawing.Point)(resources.GetObject("m_cancelButton.Location")));
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_cancelButton.RightToLeft")));
			this.m_cancelButton.Size = ((System.Drawing.Size)(resources.GetObject("m_cancelButton.Size")));
			this.m_cancelButton.TabIndex = ((int)(resources.GetObject("m_cancelButton.TabIndex")));
			this.m_cancelButton.Text = resources.GetString("m_cancelButton.Text");
			this.m_cancelButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_cancelButton.TextAlign")));
			this.m_cancelButton.Visible = ((bool)(resources.GetObject("m_cancelButton.Visible")));
			// 
			// m_directIOLogicalNameSessionEditor
			// 
			this.m_directIOLogicalNameSessionEditor.AccessibleDescription = ((string)(resources.GetObject("m_directIOLogicalNameSessionEditor.AccessibleDescription")));
			this.m_directIOLogicalNameSessionEditor.AccessibleName = ((string)(resources.GetObject("m_directIOLogicalNameSessionEditor.AccessibleName")));
			this.m_directIOLogicalNameSessionEditor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_directIOLogicalNameSessionEditor.Anchor")));
			this.m_directIOLogicalNameSessionEditor.AutoScroll = ((bool)(resources.GetObject("m_directIOLogicalNameSessionEditor.AutoScroll")));
			this.m_directIOLogicalNameSessionEditor.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_directIOLogicalNameSessionEditor.AutoScrollMargin")));
			this.m_directIOLogicalNameSessionEditor.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_directIOLogicalNameSessionEditor.AutoScrollMinSize")));
			this.m_directIOLogicalNameSessionEditor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_directIOLogicalNameSessionEditor.BackgroundImage")));
			this.m_directIOLogicalNameSessionEditor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_directIOLogicalNameSessionEditor.Dock")));
			this.m_directIOLogicalNameSessionEditor.Enabled = ((bool)(resources.GetObject("m_directIOLogicalNameSessionEditor.Enabled")));
			this.m_directIOLogicalNameSessionEditor.Font = ((System.Drawing.Font)(resources.GetObject("m_directIOLogicalNameSessionEditor.Font")));
			this.m_directIOLogicalNameSessionEditor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_directIOLogicalNameSessionEditor.ImeMode")));
			this.m_directIOLogicalNameSessionEditor.Location = ((System.Drawing.Point)(resources.GetObject("m_directIOLogicalNameSessionEditor.Location")));
			this.m_directIOLogicalNameSessionEditor.Name = "m_directIOLogicalNameSessionEditor";
			this.m_directIOLogicalNameSessionEditor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_directIOLogicalNameSessionEditor.RightToLeft")));
			this.m_directIOLogicalNameSessionEditor.Size = ((System.Drawing.Size)(resources.GetObject("m_directIOLogicalNameSessionEditor.Size")));
			this.m_directIOLogicalNameSessionEditor.TabIndex = ((int)(resources.GetObject("m_directIOLogicalNameSessionEditor.TabIndex")));
			this.m_directIOLogicalNameSessionEditor.Visible = ((bool)(resources.GetObject("m_directIOLogicalNameSessionEditor.Visible")));
			// 
			// DirectIoLogicalNameSessionDialog
			// 
			this.AcceptButton = this.m_okButton;
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.m_cancelButton;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.m_directIOLogicalNameSessionEditor);
			this.Controls.Add(this.m_cancelButton);
			this.Controls.Add(this.m_okButton);
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "DirectIoLogicalNameSessionDialog";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.ResumeLayout(false);

		}
		#endregion

		private void m_okButton_Click(object sender, System.EventArgs e)
		{
			bool valid = m_directIOLogicalNameSessionEditor.ValidateValues();
			if(!valid)
			{
				// The OK button sets no DialogResult of its own (under Mono that would close the
				// dialog whatever this handler does), so with None the dialog stays open for correction.
				DialogResult = DialogResult.None;
				return;
			}
			IviLogicalName lname = null;
			IviSession sess = null;
			// Accept is given null references, and whatever it writes back stays in these locals.
			m_directIOLogicalNameSessionEditor.Accept(ref lname, ref sess);
			// Setting DialogResult on a modal form closes it.
			DialogResult = DialogResult.OK;
		}
	}
}
