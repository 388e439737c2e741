/*
 * Shows a modal dialog that edits the session settings of one IVI logical name through an embedded
 * VxipnpLogicalNameSessionEditor. The constructor checks its arguments, builds the controls,
 * titles the window with the logical name and hands the config store and logical name to the
 * editor. OK validates the editor, commits it through Accept and closes with DialogResult.OK,
 * while invalid input keeps the dialog open.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Agilent.TMFramework.InstrumentIO.Configuration;
using Ivi.ConfigServer.Interop;
using Agilent.TMToolkit.Utils;
using System.Text;

namespace Agilent.TMFramework.InstrumentIO.Configuration
{
	/// <summary>
	/// Summary description for VxipnpLogicalNameSessionDialog.
	/// </summary>
	internal class VxipnpLogicalNameSessionDialog : System.Windows.Forms.Form
	{
		#region constructor, dispose
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Both arguments are required; either being null throws ArgumentNullException before any
		/// control is created.
		/// </summary>
		[CLSCompliant(false)]
		public VxipnpLogicalNameSessionDialog(IviConfigStore configStore, IviLogicalName logicalName)
		{
			if (configStore == null)
				throw new ArgumentNullException("configStore");
			if (logicalName == null)
				throw new ArgumentNullException("logicalName");

			// Must run before Text is set, because InitializeComponent assigns the resource title
			// that the formatted title then replaces.
			InitializeComponent();

			// set dialog title
            string dialogTitleFormatString = SR.GetString("VxipnpSessionEditorDialogTitle");
            // The resource string is expected to hold a {0} placeholder, which receives the
            // logical name.
            Text = String.Format(dialogTitleFormatString, logicalName.Name);

			m_configStore = configStore;
			m_iviLogicalName = logicalName;
			// Read once here; the IviSession property returns this reference rather than reading
			// the logical name again.
			m_iviSession = m_iviLogicalName.Session;

			// The editor control is created inside InitializeComponent, so this call has to stay
			// after it.
			m_vxipnpLogicalNameSessionEditor.Setup(m_configStore, m_iviLogicalName);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(VxipnpLogicalNameSessionDialog));
            this.m_okButton = new System.Windows.Forms.Button();
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.m_vxipnpLogicalNameSessionEditor = new Agilent.TMToolkit.Utils.VxipnpLogicalNameSessionEditor();
            this.SuspendLayout();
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
            // m_vxipnpLogicalNameSessionEditor
            // 
            this.m_vxipnpLogicalNameSessionEditor.AccessibleDescription = ((string)(resources.GetObject("m_vxipnpLogicalNameSessionEditor.AccessibleDescription")));
            this.m_vxipnpLogicalNameSessionEditor.AccessibleName = ((string)(resources.GetObject("m_vxipnpLogicalNameSessionEditor.AccessibleName")));
            this.m_vxipnpLogicalNameSessionEditor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_vxipnpLogicalNameSessionEditor.Anchor")));
            this.m_vxipnpLogicalNameSessionEditor.AutoScroll = ((bool)(resources.GetObject("m_vxipnpLogicalNameSessionEditor.AutoScroll")));
            this.m_vxipnpLogicalNameSessionEditor.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_vxipnpLogicalNameSessionEditor.AutoScrollMargin")));
            this.m_vxipnpLogicalNameSessionEditor.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_vxipnpLogicalNameSessionEditor.AutoScrollMinSize")));
            this.m_vxipnpLogicalNameSessionEditor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_vxipnpLogicalNameSessionEditor.BackgroundImage")));
            this.m_vxipnpLogicalNameSessionEditor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_vxipnpLogicalNameSessionEditor.Dock")));
            this.m_vxipnpLogicalNameSessionEditor.Enabled = ((bool)(resources.GetObject("m_vxipnpLogicalNameSessionEditor.Enabled")));
            this.m_vxipnpLogicalNameSessionEditor.Font = ((System.Drawing.Font)(resources.GetObject("m_vxipnpLogicalNameSessionEditor.Font")));
            this.m_vxipnpLogicalNameSessionEditor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_vxipnpLogicalNameSessionEditor.ImeMode")));
            this.m_vxipnpLogicalNameSessionEditor.Location = ((System.Drawing.Point)(resources.GetObject("m_vxipnpLogicalNameSessionEditor.Location")));
            this.m_vxipnpLogicalNameSessionEditor.Name = "m_vxipnpLogicalNameSessionEditor";
            this.m_vxipnpLogicalNameSessionEditor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_vxipnpLogicalNameSessionEditor.RightToLeft")));
            this.m_vxipnpLogicalNameSessionEditor.Size = ((System.Drawing.Size)(resources.GetObject("m_vxipnpLogicalNameSessionEditor.Size")));
            this.m_vxipnpLogicalNameSessionEditor.TabIndex = ((int)(resources.GetObject("m_vxipnpLogicalNameSessionEditor.TabIndex")));
            this.m_vxipnpLogicalNameSessionEditor.Visible = ((bool)(resources.GetObject("m_vxipnpLogicalNameSessionEditor.Visible")));
            // 
            // VxipnpLogicalNameSessionDialog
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
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.m_vxipnpLogicalNameSessionEditor,
            this.m_cancelButton,
            this.m_okButton});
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
            this.Name = "VxipnpLogicalNameSessionDialog";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Visible = ((bool)(resources.GetObject("$this.Visible")));
            this.ResumeLayout(false);
        }
		#endregion

		/// <summary>
		/// Cancel closes through its button's DialogResult alone, so only this handler reaches
		/// Accept.
		/// </summary>
		private void m_okButton_Click(object sender, System.EventArgs e)
		{
			// validate values of editor
            bool acceptValues = m_vxipnpLogicalNameSessionEditor.ValidateValues();
			// if values are not to the point, don't let dialog close
			if (acceptValues == false)
			{
				// The OK button sets no DialogResult of its own (under Mono that would close the
				// dialog whatever this handler does), so with None the dialog stays open for correction.
				DialogResult = DialogResult.None; 
                return;
            }

            IviLogicalName dummyIviLogicalName = null;
            IviSession dummyIviSession = null;
            // Accept gets null references rather than the stored logical name and session; the
            // editor works on what Setup gave it.
            m_vxipnpLogicalNameSessionEditor.Accept(ref dummyIviLogicalName, ref dummyIviSession);
            // Setting DialogResult on a modal form closes it, and ShowDialog returns this value.
            DialogResult = DialogResult.OK;
		}

		#region public properties
        /// <summary>
        /// Gets the <see cref="IviSession"/> instance of the logical name edited in this dialog.
        /// </summary>
        [CLSCompliant(false)]
        public IviSession IviSession
        {
            get
            {
                return m_iviSession;
            }
        }

        /// <summary>
        /// Gets the <see cref="IviLogicalName"/> instance edited in this dialog.
        /// </summary>
        [CLSCompliant(false)]
        public IviLogicalName IviLogicalName
		{
			get
			{
				return m_iviLogicalName;
			}
		}
        #endregion

        #region member variables
        /// <summary>
        /// The buttons and editor are created in InitializeComponent; the last three fields are set
        /// only in the constructor.
        /// </summary>
        private Button m_okButton;
		private Button m_cancelButton;
        private VxipnpLogicalNameSessionEditor m_vxipnpLogicalNameSessionEditor;
        private Ivi.ConfigServer.Interop.IviConfigStore m_configStore;
        private Ivi.ConfigServer.Interop.IviLogicalName m_iviLogicalName;
        private Ivi.ConfigServer.Interop.IviSession m_iviSession;
		#endregion
	}
}
