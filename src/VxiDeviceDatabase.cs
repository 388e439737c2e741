using System;
using System.Diagnostics;
using System.Xml;
using System.IO;
using System.Reflection;
using Agilent.TMFramework.InstrumentIO;

namespace Agilent.TMFramework.InstrumentIO.Configuration
{
	/// <summary><para>Provides a collection of ids, names, and abbreviations for
	/// VXI manufacturers, and provides a collection of ids, names, and descriptions
	/// for VXI devices.</para></summary>
	/// <remarks>This class provides a collection of ids, names, and abbreviations for
	/// VXI manufacturers, and provides a collection of ids, names, and descriptions
	/// from a database for vxi devices.</remarks>
	public class VxiDeviceDatabase
	{
		private static VxiManufacturerInfoCollection s_vxiManufInfos;
		
		/// <summary>
		/// Runs once, before the first call to any lookup. Every lookup then reads the same
		/// collection, which is never rebuilt afterwards.
		/// </summary>
		static VxiDeviceDatabase()
		{
			//Get the database xml from the assembly.
			string namespaceString = typeof(VxiDeviceDatabase).Namespace;
			// The embedded resource must keep this exact name, for example
			// "Agilent.TMFramework.InstrumentIO.Configuration.VxiDatabase.xml". Moving the class
			// to another namespace changes the name it looks for.
			string resourceName = namespaceString + ".VxiDatabase.xml";
			// GetManifestResourceStream returns null when no resource has that name. The load then
			// fails inside BuildVxiDatabase and the database is left empty.
			using (Stream resourceStream =  Assembly.GetAssembly(typeof(VxiDeviceDatabase)).GetManifestResourceStream(resourceName))
				s_vxiManufInfos = BuildVxiDatabase(resourceStream);
		}
		
		
		/// <summary>Gets a device information object matching a given manufacturer and model id</summary>
		/// <param name="manufId">The manufacturer id of the device being queried for</param>
		/// <param name="modelId">The model name of the device being queried for.</param>
		/// <returns>VxiDeviceInfo</returns>
		/// <example>
		/// <code>
		/// using Agilent.TMFramework.InstrumentIO;
		/// using System;
		/// 
		/// public class DeviceSample
		/// {
		/// 
		/// 	public static int Main()
		/// 	{
		/// 		int manufId = 4;
		/// 		int modelId = 30302;
		/// 
		/// 		VxiDeviceInfo deviceInfo = VxiDeviceDatabase.GetVxiDeviceInfo(manufId, modelId);
		/// 
		/// 		Console.WriteLine("Device Name: " + deviceInfo.Name);
		/// 		Console.WriteLine("Device Description: " + deviceInfo.Description);
		/// 		return 0;
		/// 	}
		/// }
		/// </code>
		/// <para>This example passes a manufacturer id and model id to GetVxiDeviceInfo and it returns
		/// the name and description of the device to the console.</para>
		/// </example>
		public static VxiDeviceInfo GetVxiDeviceInfo(int manufId, int modelId)
		{
			// Both lookups are delegated to the collection classes. What an unknown manufacturer
			// id or model id returns is decided there.
			VxiDeviceInfoCollection vxiDeviceInfos = s_vxiManufInfos.GetDevices(manufId);
			return vxiDeviceInfos.GetDeviceInfo(modelId);
		}
		
		/// <summary>Gets a manufacturer information object matching a given manufacturer id</summary>
		/// <param name="manufId">The manufacturer id of the manufacturer information being queried</param>
		/// <returns>VxiManufacturerInfo</returns>
		/// <example>
		/// <code>
		/// using Agilent.TMFramework.InstrumentIO;
		/// using System;
		/// 
		/// public class ManufSample
		/// {
		/// 	
		/// 	public static int Main()
		/// 	{
		/// 		int manufId = 4;
		/// 	
		/// 		VxiManufacturerInfo manufInfo = VxiDeviceDatabase.GetManufacturerInfo(manufId);
		/// 
		/// 		Console.WriteLine("Manufacturer Name: " + manufInfo.Name);
		/// 		Console.WriteLine("Manufacturer Abbreviation: " + manufInfo.Abbreviation);
		/// 		return 0;
		/// 	}
		/// }
		/// </code>
		/// <para>This example passes a manufacturer id to GetManufacturerInfo and returns the name and
		/// abbreviation of the manufacturer to the console.</para>
		/// </example>
		public static VxiManufacturerInfo GetManufacturerInfo(int manufId)
		{
			return s_vxiManufInfos.GetManufacturerInfo(manufId);
		}
		
		/// <summary>Gets the manufacturer name given a manufacturer id</summary>
		/// <param name="manufacturerId">The manufacturer id of the manufacturer</param>
		/// <returns>string</returns>
		/// <example>
		/// <code>
		/// using Agilent.TMFramework.InstrumentIO;
		/// using System;
		/// 
		/// public class ManufSample
		/// {
		/// 
		/// 	public static int Main()
		/// 	{
		/// 		int manufId = 4;
		/// 
		/// 		String manufName = VxiDeviceDatabase.GetManufacturerName(manufId);
		/// 
		/// 		Console.WriteLine("Manufacturer Name: " + manufName);
		/// 		return 0;
		/// 	}
		/// }
		/// </code>
		/// <para>This example passes a manufacturer id to GetManufacturerName and
		/// returns the name to the console.</para>
		/// </example>
		public static string GetManufacturerName(int manufacturerId)
		{
			return s_vxiManufInfos.GetManufacturerName(manufacturerId);
		}

		/// <summary>Gets the manufacturer abbreviation given a manufacturer id</summary>
		/// <param name="manufacturerId">The manufacturer id of the manufacturer</param>
		/// <returns>string</returns>
		/// <example>
		/// <code>
		/// using Agilent.TMFramework.InstrumentIO;
		/// using System;
		/// 
		/// public class ManufSample
		/// {
		/// 	
		/// 	public static int Main()
		/// 	{
		/// 		int manufId = 4;
		/// 	
		/// 		String manufAbbr = VxiDeviceDatabase.GetManufacturerAbbr(manufId);
		/// 
		/// 		Console.WriteLine("Manufacturer Abbreviation: " + manufAbbr);
		/// 		return 0;
		/// 	}
		/// }
		/// </code>
		/// <para>This example passes a manufacturer id to GetManufacturerAbbr and returns the
		/// abbreviation of the manufacturer to the console.</para>
		/// </example>
		public static string GetManufacturerAbbr(int manufacturerId)
		{
			return s_vxiManufInfos.GetManufacturerAbbreviation(manufacturerId);
		}
		
		/// <summary>Gets the manufacturer abbreviation given a manufacturer name</summary>
		/// <param name="manufacturerName">The manufacturer name of the manufacturer</param>
		/// <returns>string</returns>
		/// <example>
		/// <code>
		/// using Agilent.TMFramework.InstrumentIO;
		/// using System;
		/// 
		/// public class ManufSample
		/// {
		/// 	
		/// 	public static int Main()
		/// 	{
		/// 		string manufName = "Agilent Technologies";
		/// 	
		/// 		String manufAbbr = VxiDeviceDatabase.GetManufacturerAbbr(manufName);
		/// 
		/// 		Console.WriteLine("Manufacturer Abbreviation: " + manufAbbr);
		/// 		return 0;
		/// 	}
		/// }
		/// </code>
		/// <para>This example passes a manufacturer name to GetManufacturerAbbr and returns the
		/// abbreviation of the manufacturer to the console.</para>
		/// </example>
		public static string GetManufacturerAbbr(string manufacturerName)
		{
			return s_vxiManufInfos.GetManufacturerAbbreviation(manufacturerName);
		}
		
		/// <summary>Gets an array of model Ids for a manufacturer given a manufacturer id</summary>
		/// <param name="manufacturerId">The manufacturer id of the manufacturer models are being queried for.</param>
		/// <returns>Integer[]</returns>
		/// <example>
		/// <code>
		/// using Agilent.TMFramework.InstrumentIO;
		/// using System;
		/// 
		/// public class ModelSample
		/// {
		/// 
		/// 	public static int Main()
		/// 	{
		/// 		int manufId = 4;
		/// 
		/// 		int[] modelIds = VxiDeviceDatabase.GetModelIds(manufId);
		/// 
		/// 		for (int i = 0; i != modelIds.Length; i++)
		/// 		{
		/// 			Console.WriteLine("Model Id: " + modelIds[i]);
		/// 		}
		/// 
		/// 		return 0;
		/// 	}
		/// }
		/// </code>
		/// <para>This example passes a manufacturer id to GetModelIds, returns the model ids
		/// to the console, and prints them.</para>
		/// </example>
		public static int[] GetModelIds(int manufacturerId)
		{
			return s_vxiManufInfos.GetModelIds(manufacturerId);
		}
		
		/// <summary>Gets a string array of device names for a manufacturer given a manufacturer id</summary>
		/// <param name="manufacturerId">The manufacturer id of the manufacturer device names are being queried for</param>
		/// <returns>String[]</returns>
		/// <example>
		/// <code>
		/// using Agilent.TMFramework.InstrumentIO;
		/// using System;
		/// 
		/// public class ModelSample
		/// {
		/// 	
		/// 	public static int Main()
		/// 	{
		/// 		int manufId = 4;
		/// 	
		/// 		String[] modelNames = VxiDeviceDatabase.GetModelNames(manufId);
		/// 
		/// 		for (int i = 0; i != modelNames.Length; i++)
		/// 		{
		/// 			Console.WriteLine("Model Names: " + modelNames[i]);
		/// 		}
		/// 		return 0;
		/// 	}
		/// }
		/// </code>
		/// <para>This example passes a manufacturer id to GetModelNames, returns the model names
		/// to the console, and prints them.</para>
		/// </example>
		public static string[] GetModelNames(int manufacturerId)
		{
			return s_vxiManufInfos.GetModelNames(manufacturerId);
		}
		
		/// <summary>Returns an array of all manufacturer ids in the database.</summary>
		/// <returns>Integer[]</returns>
		/// <example>
		/// <code>
		/// using Agilent.TMFramework.InstrumentIO;
		/// using System;
		/// 
		/// public class ManufSample
		/// {
		/// 
		/// 	public static int Main()
		/// 	{
		/// 		int[] ids = VxiDeviceDatabase.GetManufacturerIds();
		/// 
		/// 		for (int i = 0; i != ids.Length; i++)
		/// 		{
		/// 			Console.WriteLine("Manufacturer Ids: " + ids[i]);
		/// 		}
		/// 		return 0;
		/// 	}
		/// }
		/// </code>
		/// <para>This example calls GetManufacturerIds, returns the ids to the console, and
		/// prints them.</para>
		/// </example>
		public static int[] GetManufacturerIds()
		{
			return s_vxiManufInfos.GetManufacturerIds();
		}
		
		/// <summary>Returns an array of all manufacturer names in the database.</summary>
		/// <returns>String[]</returns>
		/// <example>
		/// <code>
		/// using Agilent.TMFramework.InstrumentIO;
		/// using System;
		/// 
		/// public class ModelSample
		/// {
		/// 
		/// 	public static int Main()
		/// 	{
		/// 		string[] names = VxiDeviceDatabase.GetManufacturerNames();
		/// 
		/// 		for (int i = 0; i != names.Length; i++)
		/// 		{
		/// 			Console.WriteLine("Manufacturer Names: " + names[i]);
		/// 		}
		/// 		return 0;
		/// 	}
		/// }
		/// </code>
		/// <para>This example calls GetManufacturerNames, returns the names to the console, and
		/// prints them.</para>
		/// </example>
		public static string[] GetManufacturerNames()
		{
			return s_vxiManufInfos.GetManufacturerNames();
		}

		/// <summary>
		/// Builds the manufacturer collection from the embedded XML. Each "Manufacturer" element
		/// becomes one manufacturer, and each of its child elements becomes one device of that
		/// manufacturer.
		/// </summary>
		private static VxiManufacturerInfoCollection BuildVxiDatabase(Stream xmlstream)
		{
			VxiManufacturerInfoCollection manufInfos = new VxiManufacturerInfoCollection();
			// Any exception during loading is written to the trace and not thrown. The caller then
			// gets only the manufacturers added before the failure, or an empty collection, and
			// never an exception.
			try
			{
				XmlDocument doc = new XmlDocument();
				// With no resolver, external DTDs and entities referenced by the document are not
				// fetched.
				doc.XmlResolver = null;
				doc.Load(xmlstream);

				// This finds Manufacturer elements at any depth in the document, not only directly
				// under the root.
				XmlNodeList manufNodeList = doc.GetElementsByTagName("Manufacturer");

				foreach (XmlElement manufNode in manufNodeList)
				{
					// An attribute that is missing stays an empty string. The constructors then
					// turn an empty or non-numeric id into the number 0.
					string id = string.Empty;
					string name = string.Empty;
					string abbr = string.Empty;
					
					XmlAttributeCollection manufAttrs = manufNode.Attributes;
					foreach (XmlAttribute manufAttr in manufAttrs)
					{
						// Attribute names are matched without regard to case, so "ManufId" and
						// "manufid" both count. Unknown attributes are ignored. If an attribute
						// repeats under different casing, the last one read wins.
						switch (manufAttr.Name.ToLower())
						{
							case "manufid":
								id = manufAttr.Value;
								break;
							case "name":
								name = manufAttr.Value;
								break;
							case "abbr":
								abbr = manufAttr.Value;
								break;
						}
					}
					
					VxiManufacturerInfo manufInfo = new VxiManufacturerInfo(id, name, abbr);

					XmlNodeList deviceNodes = manufNode.ChildNodes;
					// Every child node is cast to XmlElement. A comment or whitespace node here
					// throws, which ends the whole load at this manufacturer.
					foreach (XmlElement deviceNode in deviceNodes)
					{
						string modelId = string.Empty;
						string deviceName = string.Empty;
						string description = string.Empty;
						
						XmlAttributeCollection devAttrs = deviceNode.Attributes;
						foreach (XmlAttribute devAttr in devAttrs)
						{
							switch (devAttr.Name.ToLower())
							{
								case "modelid":
									modelId = devAttr.Value;
									break;
								case "name":
									deviceName = devAttr.Value;
									break;
								case "description":
									description = devAttr.Value;
									break;
							}
						}
									
						VxiDeviceInfo devInfo = new VxiDeviceInfo(modelId, deviceName, description);
						// Each device keeps its own copy of the manufacturer's string id and name,
						// so a device can report its maker without a back reference.
						devInfo.ManufacturerId = id;
						devInfo.ManufacturerName = name;
							
						manufInfo.VxiDevices.Add(devInfo);

					}//foreach device node
					
					// A manufacturer is added only after all of its devices have been read. A
					// failure part way through its devices drops that manufacturer entirely.
					manufInfos.Add(manufInfo);
					
				}//foreach manufacturer node
				
			}//try
			catch (Exception e)
			{
				Trace.WriteLine("BuildVxiDatabase: " + e);
			}

			return manufInfos;
		}
	}//End VxiDeviceDatabase
}//End namespace
