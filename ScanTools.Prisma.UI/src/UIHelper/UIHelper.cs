using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Renvivik.ScanTools.Prisma.UIHelper
{
    /// <summary>One way out of a scan error, as the dialog offers it: a button that runs Action.</summary>
    public class ErrorAction
    {
        public string Name { get; set; }
        public Action Action { get; set; }
        public string Text { get; set; }
        public string ToolTip { get; set; }
    }

    /// <summary>What the scan error dialog shows; the dialog sets CloseAction, which closes it.</summary>
    public class ScanErrorDialogViewModel
    {
        public string Info { get; set; }
        public IList<ErrorAction> Actions { get; set; }
        public Action CloseAction { get; set; }
    }

    public static class UIHelper
    {
        /// <summary>Shows the scan error dialog and returns once it is closed.</summary>
        public static void ShowDialog(ScanErrorDialogViewModel viewModel)
        {
            using (var dialog = new ScanErrorDialog(viewModel))
            {
                dialog.ShowDialog();
            }
        }
    }

    /// <summary>The error text and one button per action; choosing one runs its action and closes the dialog.</summary>
    internal sealed class ScanErrorDialog : Form
    {
        internal readonly ScanErrorDialogViewModel ViewModel;

        internal ScanErrorDialog(ScanErrorDialogViewModel viewModel)
        {
            ViewModel = viewModel;
            Text = "Scan error";
            ClientSize = new Size(640, 420);
            StartPosition = FormStartPosition.CenterScreen;
            var info = new TextBox { Multiline = true, ReadOnly = true, TabStop = false, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, Text = viewModel.Info };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
            var toolTip = new ToolTip();
            foreach (ErrorAction action in viewModel.Actions)
            {
                var button = new Button { Text = action.Text, AutoSize = true, Tag = action };
                toolTip.SetToolTip(button, action.ToolTip);
                button.Click += delegate
                {
                    action.Action?.Invoke();
                    Close();
                };
                buttons.Controls.Add(button);
            }
            Controls.Add(info);
            Controls.Add(buttons);
            // A scanner button may close the dialog from the engine's thread, or after it has gone.
            viewModel.CloseAction = delegate
            {
                if (IsDisposed)
                    return;
                if (InvokeRequired)
                    BeginInvoke((Action)Close);
                else
                    Close();
            };
        }
    }
}
