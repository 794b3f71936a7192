/*
 * Builds a small always-on-top "Edit Logo" window with a "Logo Path" label, a wide text box for
 * the path and a Save button. The constructor creates every control through InitializeComponent,
 * which also hooks the form's Load handler and the button's Click handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using clsPRIRATORScannerBLL.Classes;
using clsPRIRATORScannerBLL.Repository;
using clsPRIRATORScannerBLL.Interface;
using clsPRIRATORScannerDomainModel.Model;

namespace winPRIRATORScannerDesktopApplication.Forms
{
    public class frmContestEditLogo : Form
    {
        public frmContestEditLogo()
        {
            InitializeComponent();
        }
        private void frmContestEditLogo_Load(object sender, EventArgs e)
        {
        }
        private void bnSave_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Layout is suspended while the three controls are placed and added. The tab order puts
        /// the path box first (0) and Save second (1).
        /// </summary>
        private void InitializeComponent()
        {
            this.bnSave = new System.Windows.Forms.Button();
            this.lbLogoPath = new System.Windows.Forms.Label();
            this.tbLogoPath = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // bnSave
            // 
            this.bnSave.Location = new System.Drawing.Point(488, 50);
            this.bnSave.Name = "bnSave";
            this.bnSave.Size = new System.Drawing.Size(107, 25);
            this.bnSave.TabIndex = 1;
            this.bnSave.Text = "Save";
            this.bnSave.UseVisualStyleBackColor = true;
            this.bnSave.Click += new System.EventHandler(this.bnSave_Click);
            // 
            // lbLogoPath
            // 
            this.lbLogoPath.AutoSize = true;
            this.lbLogoPath.Location = new System.Drawing.Point(10, 27);
            this.lbLogoPath.Name = "lbLogoPath";
            this.lbLogoPath.Size = new System.Drawing.Size(56, 13);
            this.lbLogoPath.TabIndex = 132;
            this.lbLogoPath.Text = "Logo Path";
            // 
            // tbLogoPath
            // 
            this.tbLogoPath.Location = new System.Drawing.Point(86, 24);
            this.tbLogoPath.Name = "tbLogoPath";
            this.tbLogoPath.Size = new System.Drawing.Size(509, 20);
            this.tbLogoPath.TabIndex = 0;
            // 
            // frmContestEditLogo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(616, 99);
            this.Controls.Add(this.bnSave);
            this.Controls.Add(this.lbLogoPath);
            this.Controls.Add(this.tbLogoPath);
            this.Name = "frmContestEditLogo";
            this.Text = "Edit Logo";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmContestEditLogo_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components = null;
        private Button bnSave;
        private Label lbLogoPath;
        private TextBox tbLogoPath;
    }
}
