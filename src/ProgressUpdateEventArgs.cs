using System;

namespace Agilent.TMFramework.InstrumentIO
{
	/// <summary>
	/// Handles the progress events of instrument discovery and identification.
	/// </summary>
	public delegate void ProgressUpdateEventHandler(object sender, ProgressUpdateEventArgs e);

	/// <summary>
	/// A progress message with the share of the work done so far, from 0 to 100.
	/// </summary>
	public class ProgressUpdateEventArgs : EventArgs
	{
		private string m_message;
		private int m_percentComplete;

		public ProgressUpdateEventArgs(string message, int percentComplete)
		{
			m_message = message;
			m_percentComplete = percentComplete;
		}

		public string Message
		{
			get { return m_message; }
		}

		public int PercentComplete
		{
			get { return m_percentComplete; }
		}
	}
}
