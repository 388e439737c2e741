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

		/// <summary>Finds a control of a dialog by the name its designer code gives it.</summary>
		public static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true)[0];
		}

		/// <summary>Types into a text box of the dialog.</summary>
		public static void Type(Control parent, string textBoxName, string text)
		{
			Find<TextBox>(parent, textBoxName).Text = text;
		}

		/// <summary>
		/// Shows the dialog modally, as a caller does; once it is up, runs fill and clicks OK.
		/// Gives the result the click closed the dialog with, or None when the dialog stayed open
		/// (it is then closed).
		/// </summary>
		public static DialogResult ShowAndClickOk(Form dialog, Action fill)
		{
			Exception failure = null;
			bool clicking = false, closedByClick = false;
			dialog.FormClosing += (sender, e) => closedByClick |= clicking;
			dialog.Shown += (sender, e) =>
			{
				try
				{
					fill();
					clicking = true;
					Find<Button>(dialog, "m_okButton").PerformClick();
				}
				catch (Exception ex)
				{
					failure = ex;
				}
				clicking = false;
				if (!closedByClick)
					dialog.BeginInvoke(new MethodInvoker(dialog.Close));
			};
			DialogResult result = dialog.ShowDialog();
			if (failure != null)
				throw new InvalidOperationException("Filling the dialog failed.", failure);
			return closedByClick ? result : DialogResult.None;
		}
	}
}
