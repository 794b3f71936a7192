/*
 * Turns a scan error event into a dialog. BuildInfo assembles a text report from the error list,
 * current document, last display field, expected sheet, recovery message and action tooltips.
 * BuildActions copies each scan error action into an ErrorAction for the view model. ShowDialog
 * returns early while the engine is in deferral or the error is already resolved. Otherwise it
 * hooks the scanner's hardware buttons to close the dialog and unhooks them once it closes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Renvivik.ScanTools.Prisma.ApplicationDefinition;
using Renvivik.ScanTools.Prisma.Runtime;
using Renvivik.ScanTools.Prisma.UIHelper;

namespace Renvivik.ScanTools.Prisma.UI
{
	/// <summary>
	/// Defines extensions to the ScanErrorEventArgs class
	/// </summary>
	public static class ScanErrorEventArgsExtensions
	{
		/// <summary>
		/// If reading the event args throws, the exception prompt and message are appended after
		/// whatever text was already built, so the dialog still gets a report.
		/// </summary>
		private static string BuildInfo(this ScanErrorEventArgs e)
		{
			StringBuilder info = new StringBuilder();

			try
			{
				info.AppendLine(Properties.Resources.Heading);
				foreach (ScanError error in e.Errors)
				{
					info.AppendLine("\t" + error.ToString());
					// An edit failure also lists each of its edit errors, tab-indented, as a block
					// below its own line.
					if (error is EditFailure)
					{
						StringBuilder error2 = new StringBuilder();
						foreach (EditError item in (error as EditFailure).EditErrors)
						{
							error2.AppendLine($"\t{item}");
						}
						info.AppendLine($"{error2}");
					}
				}
				info.AppendLine();
				info.AppendLine(Properties.Resources.AdditionalInfo);
				// A negative document number means there is no current document, so the definition
				// name is not read.
				if (e.Document.DocumentNumber >= 0)
				{
					info.AppendLine("\t" + Properties.Resources.CurrentDocument + "\t" + e.Document.Definition.Name);
				}
				else
				{
					info.AppendLine("\t" + Properties.Resources.CurrentDocument + "\t" + Properties.Resources.NoCurrentDocument);
				}
				// A blank or whitespace last display field shows only the label, with no quoted
				// value.
				if (string.IsNullOrWhiteSpace(e.LastDisplayField))
				{
					info.AppendLine("\t" + Properties.Resources.LastDisplayField);
				}
				else
				{
					info.AppendLine("\t" + Properties.Resources.LastDisplayField + "\t\t'" + e.LastDisplayField + "'");
				}
				info.AppendLine("\t" + Properties.Resources.ExpectingSheet + "\t\t" + e.ExpectedSheetString);
				info.AppendLine();
				info.AppendLine(Properties.Resources.RecoveryInstructions);
				info.AppendLine("\t" + e.RecoveryMessage);
				info.AppendLine();
				info.AppendLine(Properties.Resources.Actions);
				foreach (ScanErrorAction action in e.Actions)
				{
					info.AppendLine("\t" + action.ToolTip);
				}
			}
			catch (Exception ex)
			{
				info.Append(Properties.Resources.ExceptionPrompt + " " + ex.Message);
				info.AppendLine();
			}

			return info.ToString();
		}

		/// <summary>
		/// An empty Actions list gives an empty list, so the dialog offers no actions.
		/// </summary>
		private static IList<ErrorAction> BuildActions(this ScanErrorEventArgs e)
		{
			List<ErrorAction> actions = new List<ErrorAction>();
			foreach (ScanErrorAction action in e.Actions)
			{
				actions.Add(new ErrorAction
				{
					Name = action.Name,
					Action = action.Action,
					Text = action.Text,
					ToolTip = action.ToolTip
				});
			}
			return actions;
		}

		public static void ShowDialog(this ScanEngine scanEngine, ScanErrorEventArgs e)
		{
			try
			{
				if (((Engine)scanEngine).InDeferral() || scanEngine.WasScanErrorResolved())
				{
					return;
				}
				ScanErrorDialogViewModel vm = new ScanErrorDialogViewModel
				{
					Info = e.BuildInfo(),
					Actions = e.BuildActions()
				};

				// Either hardware button closes the dialog; a scanner without a button simply gets
				// no handler for it. The handlers are removed once the dialog has closed.
				EventHandler close = delegate { vm.CloseAction(); };
				if (scanEngine.ActiveScanner.Button1 != null)
				{
                    scanEngine.ActiveScanner.Button1.Press += close;
                }

				if (scanEngine.ActiveScanner.Button2 != null)
				{
                    scanEngine.ActiveScanner.Button2.Press += close;
                }

				// The finally block removes the button handlers even if showing the dialog throws,
				// so later presses no longer reach this view model.
				try
				{
					Renvivik.ScanTools.Prisma.UIHelper.UIHelper.ShowDialog(vm);
				}
				finally
				{
					if (scanEngine.ActiveScanner.Button1 != null) scanEngine.ActiveScanner.Button1.Press -= close;
					if (scanEngine.ActiveScanner.Button2 != null) scanEngine.ActiveScanner.Button2.Press -= close;
				}
			}
			catch (Exception)
			{
				throw;
			}
		}
	}
}
