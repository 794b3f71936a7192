/*
 * Declares a results window that holds no controls: the designer sets only its size and title and
 * wires a Load handler whose body is empty.
 */
using System;
using System.Windows.Forms;

namespace winPRIRATORScannerDesktopApplication.Forms.ScanForms
{
    public class frmScannedResults : Form
    {
        private System.ComponentModel.IContainer components = null;

        public frmScannedResults()
        {
            InitializeComponent();
        }

        private void frmScannedResults_Load(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // frmScannedResults
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(482, 443);
            this.Name = "frmScannedResults";
            this.Text = "frmScannedResults";
            this.Load += new System.EventHandler(this.frmScannedResults_Load);
            this.ResumeLayout(false);
        }
    }
}
