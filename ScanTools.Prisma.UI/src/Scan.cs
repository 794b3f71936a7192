using System.Diagnostics;
using Renvivik.ScanTools.Prisma.Runtime;

namespace Renvivik.ScanTools.Prisma.UI
{
	/// <summary>
	/// This class is used when ScanWithUI methods are called on the ScanEngine,
	/// and will provide pop up dialogs to scan operators for specific events.
	/// </summary>
	public class Scan
	{
		/// <summary>
		/// Handler for ScanError; the sender must be a ScanEngine, since the cast result is used
		/// without a null check.
		/// </summary>
		private void ShowDialog(object sender, ScanErrorEventArgs e)
		{
			if (!(sender as ScanEngine).WasScanErrorResolved())
			{
				Trace.WriteLine("UI.Scan about to call ShowDialog...");
				(sender as ScanEngine).ShowDialog(e);
				Trace.WriteLine("UI.Scan after call ShowDialog...");
			}
		}

		public Scan(ScanEngine scanEngine)
		{
			Trace.WriteLine("UI.Scan ctor");
			// The ScanError handler is attached only for the span of a session, so errors raised
			// outside a session show no dialog.
			scanEngine.SessionInit += delegate(object sender, SessionInitEventArgs e)
			{
				scanEngine.ScanError += ShowDialog;
			};
			scanEngine.SessionComplete += delegate(object sender, SessionCompleteEventArgs e)
			{
				scanEngine.ScanError -= ShowDialog;
			};
		}
	}
}
