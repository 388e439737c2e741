/*
 * Shows a form that edits the IVI session behind one logical name in an IVI configuration store,
 * with OK and Cancel buttons around an embedded session editor control. The constructor rejects
 * missing arguments or a logical name without a session, builds the window title from the name and
 * its driver type, then hands the store and name to the editor. On OK the editor validates its
 * values first, and only valid input is accepted and closes the dialog with OK; Cancel closes it
 * through the form's cancel button.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Ivi.ConfigServer.Interop;
using Agilent.TMFramework.InternalUtils;
using Agilent.TMToolkit.Utils;

namespace Agilent.TMFramework.InstrumentIO.Configuration{
	internal class IviCLogicalNameSessionDialog : System.Windows.Forms.Form{
    private System.ComponentModel.Container components = null;
    private Button m_okButton;
    private Button m_cancelButton;
    private IviCLogicalNameSessionEditor m_iviCLogicalNameSessionEditor;

    private IviConfigStore m_configStore = null;
    private IviLogicalName m_iviLogicalName = null;
    private IIviDriverSession m_iviSession = null;

    [CLSCompliant(false)]
    public IviCLogicalNameSessionDialog(IviConfigStore configStore, IviLogicalName logicalName){
      if (configStore == null)
        throw new ArgumentNullException("configStore");
      if (logicalName == null)
        throw new ArgumentNullException("logicalName");
      // A logical name without a session cannot be edited, so this fails before any controls are
      // built.
      if (logicalName.Session == null){
        string msg = string.Format( SR.GetString("LogicalNameHasNoSession"), logicalName.Name);
        throw new IviInvalidItemException(msg);
      }

      // InitializeComponent creates the editor control, so it must run before Setup is called
      // below.
      InitializeComponent();

      SessionDriverType type = ConfigStoreUtils.SessionDriverTypeOf(logicalName);
      string titlePattern = SR.GetString("xxSessionEditorDialogTitle");
      string typeString = ConfigStoreUtils.SessionDriverTypeString(type);

      // The title pattern takes the logical name as its first argument and the driver type text as
      // its second.
      Text = string.Format(titlePattern, logicalName.Name, typeString);

      m_configStore = configStore;
      m_iviLogicalName = logicalName;
      // The as cast yields null when the session is not an IIviDriverSession.
      m_iviSession = m_iviLogicalName.Session as IIviDriverSession;

      m_iviCLogicalNameSessionEditor.Setup(m_configStore, m_iviLogicalName);

    }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ){
			if( disposing ){
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(IviCLogicalNameSessionDialog));
      this.m_okButton = new System.Windows.Forms.Button();
      this.m_cancelButton = new System.Windows.Forms.Button();
      this.m_iviCLogicalNameSessionEditor = new Agilent.TMToolkit.Utils.IviCLogicalNameSessionEditor();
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
      // m_iviCLogicalNameSessionEditor
      // 
      this.m_iviCLogicalNameSessionEditor.AccessibleDescription = ((string)(resources.GetObject("m_iviCLogicalNameSessionEditor.AccessibleDescription")));
      this.m_iviCLogicalNameSessionEditor.AccessibleName = ((string)(resources.GetObject("m_iviCLogicalNameSessionEditor.AccessibleName")));
      this.m_iviCLogicalNameSessionEditor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_iviCLogicalNameSessionEditor.Anchor")));
      this.m_iviCLogicalNameSessionEditor.AutoScroll = ((bool)(resources.GetObject("m_iviCLogicalNameSessionEditor.AutoScroll")));
      this.m_iviCLogicalNameSessionEditor.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_iviCLogicalNameSessionEditor.AutoScrollMargin")));
      this.m_iviCLogicalNameSessionEditor.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_iviCLogicalNameSessionEditor.AutoScrollMinSize")));
      this.m_iviCLogicalNameSessionEditor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_iviCLogicalNameSessionEditor.BackgroundImage")));
      this.m_iviCLogicalNameSessionEditor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_iviCLogicalNameSessionEditor.Dock")));
      this.m_iviCLogicalNameSessionEditor.Enabled = ((bool)(resources.GetObject("m_iviCLogicalNameSessionEditor.Enabled")));
      this.m_iviCLogicalNameSessionEditor.Font = ((System.Drawing.Font)(resources.GetObject("m_iviCLogicalNameSessionEditor.Font")));
      this.m_iviCLogicalNameSessionEditor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_iviCLogicalNameSessionEditor.ImeMode")));
      this.m_iviCLogicalNameSessionEditor.Location = ((System.Drawing.Point)(resources.GetObject("m_iviCLogicalNameSessionEditor.Location")));
      this.m_iviCLogicalNameSessionEditor.Name = "m_iviCLogicalNameSessionEditor";
      this.m_iviCLogicalNameSessionEditor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_iviCLogicalNameSessionEditor.RightToLeft")));
      this.m_iviCLogicalNameSessionEditor.Size = ((System.Drawing.Size)(resources.GetObject("m_iviCLogicalNameSessionEditor.Size")));
      this.m_iviCLogicalNameSessionEditor.TabIndex = ((int)(resources.GetObject("m_iviCLogicalNameSessionEditor.TabIndex")));
      this.m_iviCLogicalNameSessionEditor.Visible = ((bool)(resources.GetObject("m_iviCLogicalNameSessionEditor.Visible")));
      // 
      // IviCLogicalNameSessionDialog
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
      this.Controls.Add(this.m_iviCLogicalNameSessionEditor);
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
      this.Name = "IviCLogicalNameSessionDialog";
      this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
      this.ShowInTaskbar = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
      this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
      this.Text = resources.GetString("$this.Text");
      this.Visible = ((bool)(resources.GetObject("$this.Visible")));
      this.ResumeLayout(false);

    }
    #endregion

    #region m_okbutton_click

    private void m_okButton_Click(object sender, System.EventArgs e) {
      bool valid = m_iviCLogicalNameSessionEditor.ValidateValues();
      if (!valid){
        // The OK button sets no DialogResult of its own (under Mono that would close the
        // dialog whatever this handler does), so with None the dialog stays open for correction.
        DialogResult = DialogResult.None;
        return; //User needs to correct input
      }

      IviLogicalName logicalName = null;
      IIviDriverSession session = null;

      // Accept is reached only after ValidateValues returned true.
      m_iviCLogicalNameSessionEditor.Accept(ref logicalName, ref session);

      // OK is set only here, so a caller that sees OK knows the editor's values passed validation.
      DialogResult = DialogResult.OK;
    }

    #endregion


    /// <summary>
    /// Returns the session captured in the constructor, not anything produced by Accept.
    /// </summary>
    [CLSCompliant(false)]
    public IviSession IviSession{
      get{ return m_iviSession; }
    }

    [CLSCompliant(false)]
    public IviLogicalName IviLogicalName{
      get{ return m_iviLogicalName; }
    }

  }
}
