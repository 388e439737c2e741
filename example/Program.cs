/*
 * Reads a job from the command line, detects instruments through VisaDiscovery, prints each
 * instrument's details, then runs the job. Detection runs first and always: the identify job and
 * the store jobs both work on the detected instruments. The vxi job prints VXI database entries.
 * Identify asks the checked instruments for an identity reply. The other jobs build a fresh
 * in-memory IVI configuration store from the detected instruments, open one editor dialog on it,
 * and print what the store holds once the dialog closes. The exit code is 2 for bad arguments and
 * 0 otherwise.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using Agilent.TMFramework.InstrumentIO;
using Agilent.TMFramework.InstrumentIO.Configuration;
using Ivi.ConfigServer.Interop;

namespace Example
{
	/// <summary>
	/// Plays the part of the program that hosts the library: detects the instruments, then runs
	/// the job that its argument names.
	/// </summary>
	internal static class Program
	{
		private const string Usage =
			"usage: Example.exe identify | add-asset | edit-asset | logical-name | direct-io | ivi-c | vxipnp\n" +
			"       Example.exe vxi MANUFID [MODELID]\n" +
			"The VISA stand-in reads its instruments from the file named by VISA_STANDIN_INSTRUMENTS.";

		[STAThread]
		private static int Main(string[] args)
		{
			// With no argument the job is empty, which matches neither form and leads to the usage
			// text.
			string job = args.Length > 0 ? args[0] : string.Empty;
			// The listed jobs take no further argument, so "identify x" is rejected by the check
			// below.
			bool known = Array.IndexOf(new[] { "identify", "add-asset", "edit-asset", "logical-name", "direct-io", "ivi-c", "vxipnp" }, job) >= 0;
			int manufId = 0, modelId = 0;
			// The vxi job takes a maker id and an optional model id, which is parsed only when a
			// third argument exists; "vxi 7 12" gives 7 and 12, while "vxi abc" fails TryParse and
			// is rejected.
			bool vxi = job == "vxi" && (args.Length == 2 || args.Length == 3) && int.TryParse(args[1], out manufId)
				&& (args.Length == 2 || int.TryParse(args[2], out modelId));
			if (!(known && args.Length == 1) && !vxi)
			{
				Console.Error.WriteLine(Usage);
				return 2;
			}

			using (VisaDiscovery discovery = new VisaDiscovery())
			{
				discovery.Progress += (sender, e) => Console.WriteLine("{0,3}% {1}", e.PercentComplete, e.Message);
				// The pattern is passed to DetectInstruments as it stands, and the returned array
				// feeds every job below.
				InstrResource[] instruments = discovery.DetectInstruments("?*");
				foreach (InstrResource instrument in instruments)
				{
					Console.WriteLine(instrument.ResourceName);
					NameValueCollection details = VisaDiscovery.GetInstrResourceDetails(instrument);
					foreach (string name in details.AllKeys)
						Console.WriteLine("    {0}: {1}", name, details[name]);
				}

				// The model id goes on only when it was typed, so a missing one reaches PrintVxi
				// as null rather than as 0.
				if (vxi)
					PrintVxi(manufId, args.Length == 3 ? modelId : (int?)null);
				else if (job == "identify")
					Identify(discovery, instruments);
				else
					EditStore(job, instruments);
			}
			return 0;
		}

		private static void Identify(VisaDiscovery discovery, InstrResource[] instruments)
		{
			string[] addresses = Array.ConvertAll(instruments, instrument => instrument.ResourceName);
			// Every address starts out checked.
			bool[] selected = Array.ConvertAll(addresses, address => true);
			using (SelectAddressesToIdnDialog dialog = new SelectAddressesToIdnDialog(addresses, selected))
			{
				// Cancelling returns without asking any instrument.
				if (dialog.ShowDialog() != DialogResult.OK)
					return;
				selected = dialog.SelectedAddresses;
			}
			// An empty name is passed over, so only the checked addresses are asked.
			string[] toIdentify = new string[addresses.Length];
			for (int i = 0; i < addresses.Length; i++)
				toIdentify[i] = selected[i] ? addresses[i] : string.Empty;
			// The replies line up with the addresses by index, and an empty reply is printed as
			// "(no reply)".
			string[] replies = discovery.IdentifyIntruments(toIdentify);
			for (int i = 0; i < addresses.Length; i++)
			{
				if (selected[i])
					Console.WriteLine("{0}: {1}", addresses[i], replies[i].Length > 0 ? replies[i] : "(no reply)");
			}
		}

		private static void EditStore(string job, InstrResource[] instruments)
		{
			IviConfigStore store = new IviConfigStoreClass();
			if (job == "add-asset")
			{
				// With no instrument detected, the asset dialog still opens, with an empty
				// address.
				string address = instruments.Length > 0 ? instruments[0].ResourceName : string.Empty;
				using (IviHardwareAssetEditorDialog dialog = new IviHardwareAssetEditorDialog(store, address))
					dialog.ShowDialog();
				PrintAssets(store);
				return;
			}

			// Assets are named Instrument1, Instrument2 and so on in detection order, so no name
			// is taken twice and Add accepts each one.
			for (int i = 0; i < instruments.Length; i++)
				store.HardwareAssets.Add(new IviHardwareAssetClass { Name = "Instrument" + (i + 1), IOResourceDescriptor = instruments[i].ResourceName });
			// This check must stay ahead of the lookup below, because the store's indexer throws
			// when no item has the name.
			if (instruments.Length == 0)
			{
				Console.WriteLine("No instrument detected.");
				return;
			}
			IviHardwareAsset firstAsset = store.HardwareAssets["Instrument1"];
			if (job == "edit-asset")
			{
				using (IviHardwareAssetEditorDialog dialog = new IviHardwareAssetEditorDialog(store, firstAsset))
					dialog.ShowDialog();
				PrintAssets(store);
				return;
			}

			// Only the ivi-c job gives its module a prefix, which is what ConfigStoreUtils takes
			// as an IVI-C driver; a module with no prefix counts as VXIplug&play, and a session
			// with no module counts as direct I/O.
			IviSession session = job == "ivi-c" ? new IviDriverSessionClass() : new IviSessionClass();
			session.Name = "MyInstrument";
			session.HardwareAsset = firstAsset;
			if (job == "ivi-c" || job == "vxipnp")
			{
				IviSoftwareModule driver = new IviSoftwareModuleClass { Name = job == "ivi-c" ? "ag3440x" : "hp34401a" };
				if (job == "ivi-c")
					driver.Prefix = "ag3440x";
				store.SoftwareModules.Add(driver);
				session.SoftwareModule = driver;
			}
			// The session and the logical name share the name "MyInstrument" without conflict,
			// because each collection checks only its own names.
			store.Sessions.Add(session);
			IviLogicalName logicalName = new IviLogicalNameClass { Name = "MyInstrument", Session = session };
			store.LogicalNames.Add(logicalName);

			// Only vxipnp reaches the final else, because the add-asset and edit-asset jobs have
			// already returned.
			Form editor;
			if (job == "logical-name")
				editor = new IviLogicalNameEditorDialog(store, logicalName);
			else if (job == "direct-io")
				editor = new DirectIoLogicalNameSessionDialog(store, logicalName);
			else if (job == "ivi-c")
				editor = new IviCLogicalNameSessionDialog(store, logicalName);
			else
				editor = new VxipnpLogicalNameSessionDialog(store, logicalName);
			using (editor)
				editor.ShowDialog();

			// The listing runs whether the dialog was accepted or cancelled, so it shows whatever
			// the dialog left in the store.
			foreach (IviLogicalName name in store.LogicalNames)
			{
				Console.WriteLine("logical name {0} ({1}): session {2} ({3}), instrument {4}, driver {5}", name.Name, name.Description,
					name.Session.Name, name.Session.Description, name.Session.HardwareAsset.Name,
					name.Session.SoftwareModule != null ? name.Session.SoftwareModule.Name : "none");
			}
		}

		private static void PrintAssets(IviConfigStore store)
		{
			foreach (IviHardwareAsset asset in store.HardwareAssets)
				Console.WriteLine("asset {0} ({1}) at {2}", asset.Name, asset.Description, asset.IOResourceDescriptor);
		}

		private static void PrintVxi(int manufId, int? modelId)
		{
			Console.WriteLine("maker {0}: {1} ({2})", manufId, VxiDeviceDatabase.GetManufacturerName(manufId), VxiDeviceDatabase.GetManufacturerAbbr(manufId));
			int[] modelIds = VxiDeviceDatabase.GetModelIds(manufId);
			string[] modelNames = VxiDeviceDatabase.GetModelNames(manufId);
			for (int i = 0; i < modelIds.Length; i++)
				Console.WriteLine("    model {0}: {1}", modelIds[i], modelNames[i]);
			if (modelId.HasValue)
			{
				VxiDeviceInfo device = VxiDeviceDatabase.GetVxiDeviceInfo(manufId, modelId.Value);
				// A model id with no database entry is printed as unknown.
				Console.WriteLine(device != null ? string.Format("model {0}: {1}, {2}", modelId, device.Name, device.Description)
					: string.Format("model {0}: unknown", modelId));
			}
		}
	}
}
