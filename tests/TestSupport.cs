using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

// The instruments file is named by a process-wide variable, and the dialogs share one UI thread.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Agilent.TMFramework.InstrumentIO.Configuration.Tests
{
	internal static class TestSupport
	{
		/// <summary>Points the VISA stand-in at a file holding these instrument lines.</summary>
		public static void UseInstruments(params string[] lines)
		{
			string path = Path.Combine(Path.GetTempPath(), "visa-instruments-" + Guid.NewGuid().ToString("N") + ".txt");
			File.WriteAllLines(path, lines);
			Environment.SetEnvironmentVariable("VISA_STANDIN_INSTRUMENTS", path);
		}
	}
}
