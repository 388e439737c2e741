/*
 * Looks up localized strings and objects by key from a resource set embedded in the assembly that
 * holds this class, named after its namespace plus ".Res". Each key constant's value is the same
 * text as its name, so callers pass SR.SomeKey to GetString or GetObject. Every static accessor
 * goes through GetLoader, which builds one shared instance on the first lookup, and that
 * instance's ResourceManager serves all later calls. The formatting overloads fetch the raw text
 * first and only then apply string.Format.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace Agilent.TMFramework.InstrumentIO.Configuration
{
/// <summary>
/// Its constructor is private, so the only instance is the one GetLoader creates and keeps in
/// s_loader.
/// </summary>
internal sealed class SR
{
	/// <summary>
	/// The string value, not the constant's name, is what gets matched against the resource entry.
	/// Renaming a constant is harmless, but changing its value makes lookups for it return null.
	/// </summary>
	internal const string NodeText_RootNewConfig = "NodeText_RootNewConfig";
	internal const string NodeText_RootMasterConfig = "NodeText_RootMasterConfig";
	internal const string NodeText_RootNonMasterConfig = "NodeText_RootNonMasterConfig";
	internal const string NodeText_NonVisaAddress = "NodeText_NonVisaAddress";

	internal const string IviCsEx_MasterStoreNotFound = "IviCsEx_MasterStoreNotFound";
	internal const string IviCsEx_LoadFailed = "IviCsEx_LoadFailed";
	internal const string IviCsEx_SaveFailed = "IviCsEx_SaveFailed";

	
	internal const string ProductName = "ProductName";
	
	internal const string ConfigStoreChanged_Text = "ConfigStoreChanged_Text";
	internal const string ConfigStoreChanged_ChangesWillBeLost = "ConfigStoreChanged_ChangesWillBeLost";
	internal const string ConfigStoreChanged_MasterNoteText = "ConfigStoreChanged_MasterNoteText";

	internal const string CtxMnu_InstrProperties = "CtxMnu_InstrProperties";
    internal const string CtxMnu_SessionProperties_DirectIO = "CtxMnu_SessionProperties_DirectIO";
    internal const string CtxMnu_SessionProperties_Driver = "CtxMnu_SessionProperties_Driver";
	internal const string CtxMnu_Delete = "CtxMnu_Delete";
	internal const string CtxMnu_AddInstrument = "CtxMnu_AddInstrument";

	internal const string DirectIOSessionEditorDialogTitle = "DirectIOSessionEditorDialogTitle";
	internal const string VxipnpSessionEditorDialogTitle = "VxipnpSessionEditorDialogTitle";
	internal const string xxSessionEditorDialogTitle = "xxSessionEditorDialogTitle";

	internal const string LogicalNameHasNoSession = "LogicalNameHasNoSession";

	internal const string IviHwAssetEditorDlg_Add = "IviHwAssetEditorDlg_Add";
	internal const string IviHwAssetEditorDlg_Edit = "IviHwAssetEditorDlg_Edit";
	internal const string IviHwAssetEditor_NameEmpty = "IviHwAssetEditor_NameEmpty";
	internal const string IviHwAssetEditor_NameExists = "IviHwAssetEditor_NameExists";
	internal const string IviHwAssetEditor_AddressEmpty = "IviHwAssetEditor_AddressEmpty";
	internal const string IviHwAssetEditor_AddressInvalid = "IviHwAssetEditor_AddressInvalid";

	/// <summary>
	/// These keys are separate from the IviHwAssetEditor_AddressInvalid key above, so each is
	/// looked up as its own resource entry.
	/// </summary>
	internal const string IviHwAssetEditor_AddressInvalid_WarningTitle = "IviHwAssetEditor_AddressInvalid_WarningTitle";
	internal const string IviHwAssetEditor_AddressInvalid_Create = "IviHwAssetEditor_AddressInvalid_Create";
	internal const string IviHwAssetEditor_AddressInvalid_Modify = "IviHwAssetEditor_AddressInvalid_Modify";

	internal const string DefaultHwAssetName = "DefaultHwAssetName";
	internal const string Default_Description = "Default_Description";

	internal const string HwAssetDataCompDescription = "HwAssetDataCompDescription";

	internal const string VisaLanInterfaceNodeInfo = "VisaLanInterfaceNodeInfo";
	internal const string GpibVxiInterfaceNodeExtraInfo = "GpibVxiInterfaceNodeExtraInfo";

	internal const string HwAssetEditor_NameEmpty = "HwAssetEditor_NameEmpty";
	internal const string HwAssetEditor_NameExists = "HwAssetEditor_NameExists";

	internal const string IdnDlg_MoreInfoClosed = "IdnDlg_MoreInfoClosed";
	internal const string IdnDlg_MoreInfoOpened = "IdnDlg_MoreInfoOpened";

	internal const string Discovery_None = "Discovery_None";

	internal const string Details_CSPath = "Details_CSPath";
	internal const string Details_CSVendor = "Details_CSVendor";
	internal const string Details_CSRev = "Details_CSRev";	//	Revision
	internal const string Details_Name = "Details_Name";
	internal const string Details_Desc = "Details_Desc";
	internal const string Details_IoRsrcDesc = "Details_IoRsrcDesc";
	internal const string Details_ConnStatus = "Details_ConnStatus";

	internal const string Details_ConnStatus_Unknown = "Details_ConnStatus_Unknown";
	internal const string Details_ConnStatus_NotConnected = "Details_ConnStatus_NotConnected";
	internal const string Details_ConnStatus_Connected = "Details_ConnStatus_Connected";
	internal const string Details_ConnStatus_Identified = "Details_ConnStatus_Identified";
	internal const string Details_ConnStatus_FailedToIdentify = "Details_ConnStatus_FailedToIdentify";

	internal const string Details_InterfaceType = "Details_InterfaceType";
	internal const string Details_InterfaceNumber = "Details_InterfaceNumber";

	internal const string Details_LogName_Name = "Details_LogName_Name";
	internal const string Details_LogName_Desc = "Details_LogName_Desc";
	internal const string Details_LogName_Session = "Details_LogName_Session";
	internal const string Details_LogName_SwModule = "Details_LogName_SwModule";

	/// <summary>
	/// Each Discovery_Details key below is passed to the same lookups as every other key here, so
	/// each needs a matching entry in the resource set.
	/// </summary>
	internal const string Discovery_Unknown = "Discovery_Unknown";
	//RemoteInterfaceType
	internal const string Discovery_DetailsRemoteInterfaceType = "Discovery_DetailsRemoteInterfaceType";
	//IPAddress
	internal const string Discovery_DetailsIpAddress = "Discovery_DetailsIpAddress";
	//PrimaryAddress
	internal const string Discovery_DetailsPrimaryAddress = "Discovery_DetailsPrimaryAddress";
	//VXI Class Other
	internal const string Discovery_DetailsVxiClassOther = "Discovery_DetailsVxiClassOther";
	//MainframeLogicalAddress
	internal const string Discovery_DetailsMainframeLogicalAddress = "Discovery_DetailsMainframeLogicalAddress";
	//VXI Class Extended
	internal const string Discovery_DetailsVxiClassExtended = "Discovery_DetailsVxiClassExtended";
	//VXI Class Memory
	internal const string Discovery_DetailsVxiClassMemory = "Discovery_DetailsVxiClassMemory";
	//ManfName
	internal const string Discovery_DetailsManfName = "Discovery_DetailsManfName";
	//ModelName
	internal const string Discovery_DetailsModelName = "Discovery_DetailsModelName";
	//ModelDesc
	internal const string Discovery_DetailsModelDesc = "Discovery_DetailsModelDesc";
	//UsrDeviceClass
	internal const string Discovery_DetailsDeviceClass = "Discovery_DetailsDeviceClass";
	//VXI Class Register
	internal const string Discovery_DetailsVxiClassRegister = "Discovery_DetailsVxiClassRegister";
	internal const string Discovery_DetailsHostname = "Discovery_DetailsHostname";
//USB
	internal const string Discovery_DetailsUsbSerialNumber = "Discovery_DetailsUsbSerialNumber";
//USB
	internal const string Discovery_DetailsUsbInterfaceNumber = "Discovery_DetailsUsbInterfaceNumber";
	internal const string Discovery_ExpandedResourceName = "Discovery_ExpandedResourceName";
	internal const string Discovery_DetailsVxiClassMessage = "Discovery_DetailsVxiClassMessage";
	//Interface Protocol
	internal const string Discovery_DetailsInterfaceProtocol = "Discovery_DetailsInterfaceProtocol";
	//Secondary Address
	internal const string Discovery_DetailsSecondaryAddress = "Discovery_DetailsSecondaryAddress";
	//IDN
	internal const string Discovery_DetailsIdnResponse = "Discovery_DetailsIdnResponse";
	//Device Name
	internal const string Discovery_DetailsDeviceName = "Discovery_DetailsDeviceName";
	//Logical Address
	internal const string Discovery_DetailsLogicalAddress = "Discovery_DetailsLogicalAddress";
	internal const string Discovery_DetailsResource = "Discovery_DetailsResource";
	//VXI Slot
	internal const string Discovery_DetailsSlotNumber = "Discovery_DetailsSlotNumber";

	internal const string Ivi_SharedComponentsNotFound = "Ivi_SharedComponentsNotFound";

	/// <summary>
	/// Created once in the constructor and never reassigned, so every lookup reuses the same
	/// manager and whatever resource sets it has already loaded.
	/// </summary>
	private ResourceManager m_rm;
	/// <summary>
	/// Stays null until the first lookup, then holds the single instance for the lifetime of the
	/// process.
	/// </summary>
	private static SR s_loader;

	private SR()
	{
		Type type = GetType();
		// With the namespace shown, the base name is
		// "Agilent.TMFramework.InstrumentIO.Configuration.Res". Moving this class to another
		// namespace changes the base name and so changes which resources are found.
		string baseName = type.Namespace + ".Res";
		// The manager searches the assembly that defines this class, and culture-specific
		// satellites of it, for the resources under the base name.
		m_rm = new ResourceManager(baseName, type.Module.Assembly);
	}

	/// <summary>
	/// The outer null check skips the lock once the instance exists. The inner check stops a second
	/// thread, which also saw null before the first one finished, from building another instance.
	/// </summary>
	private static SR GetLoader()
	{
		if (s_loader == null)
		{
			lock (typeof(SR))
			{
				if (s_loader == null)
				{
					s_loader = new SR();
				}
			}
		}
		return s_loader;
	}

	internal static string GetString(string name)
	{
		// A null culture makes the ResourceManager use the current UI culture.
		return GetString((CultureInfo)null, name);
	}

	/// <summary>
	/// When no extra arguments are given, args is an empty array, so the text comes back
	/// unformatted.
	/// </summary>
	internal static string GetString(string name, params object[] args)
	{
		return GetString((CultureInfo)null, name, args);
	}

	internal static string GetString(CultureInfo culture, string name)
	{
		SR loader = GetLoader();
		if (loader == null)
		{
			return null;
		}
		// If no entry with this name exists, ResourceManager.GetString returns null, and that null
		// reaches the caller.
		return loader.m_rm.GetString(name, culture);
	}

	internal static string GetString(CultureInfo culture, string name, params object[] args)
	{
		// A missing key returns null here before string.Format is reached, so Format never sees a
		// null format string.
		string text = GetString(culture, name);
		if (text == null)
		{
			return null;
		}
		// Formatting happens only when there are arguments. Text containing literal braces is
		// therefore returned unchanged when there are no arguments, but those braces must be
		// doubled in the resource if arguments are passed.
		if (args != null && args.Length > 0)
		{
			// The same culture picks both the resource and the number and date formatting. For
			// example, text "Found {0} devices" with args {3} becomes "Found 3 devices". A null
			// culture formats with the current culture.
			text = string.Format(culture, text, args);
		}
		return text;
	}

	internal static object GetObject(string name)
	{
		return GetObject((CultureInfo)null, name);
	}

	/// <summary>
	/// Use this for resources that are not strings. The culture rule and the null return on a
	/// missing name match GetString; ResourceManager.GetObject returns null when no entry has that
	/// name.
	/// </summary>
	internal static object GetObject(CultureInfo culture, string name)
	{
		SR loader = GetLoader();
		if (loader == null)
		{
			return null;
		}
		return loader.m_rm.GetObject(name, culture);
	}
}

}
