/*
 * Single-field dialog that adds or renames a division of the current contest. The caller chooses
 * the mode through the public controls. Button text "Add" creates a new active division; any other
 * text loads the division whose ID is in tbDivisionName.Tag and saves the new name. A successful
 * save sets DialogResult to OK, which the caller checks before refreshing its grid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using clsPRIRATORScannerBLL.Classes;
using clsPRIRATORScannerBLL.Repository;
using clsPRIRATORScannerBLL.Interface;
using clsPRIRATORScannerDomainModel.Model;

namespace winPRIRATORScannerDesktopApplication.Forms
{
    public partial class frmDivisionEdit : Form
    {
        clsPRIRATORScannerBLL.Interface.IBusinessLayer businessLayer;
        clsPRIRATORScannerBLL.Classes.clsLogging cls;
        clsPRIRATORScannerBLL.Classes.clsFunctions fnc;
        public frmDivisionEdit()
        {
            InitializeComponent();
            this.businessLayer = new clsPRIRATORScannerBLL.Repository.BuinessLayer();
            this.cls = new clsPRIRATORScannerBLL.Classes.clsLogging();
            this.fnc = new clsPRIRATORScannerBLL.Classes.clsFunctions();
            components = null;
        }
        private void frmDivisionEdit_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Releases the service references when the dialog closes.
        /// </summary>
        private void frmDivisionEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            businessLayer = null;
            cls = null;
            fnc = null;
        }
        /// <summary>
        /// The dialog closes with OK once the division is saved; a missing name keeps it open.
        /// </summary>
        private void bnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                // Because the text is trimmed first, a name made only of spaces counts as missing.
                if (this.tbDivisionName.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Division name is required", "Missing Data");
                    // Setting None clears any result already set, so the dialog stays open for
                    // another try.
                    this.DialogResult = DialogResult.None;
                    return;
                }

                if (bnUpdate.Text == "Add")
                {
                    // Add mode builds a new record tied to the current contest, marked active and
                    // Added, with created and modified stamps taken from DateTime.Now.
                    tblDivision div = new tblDivision();
                    div.Active = true;
                    div.ContestID = clsVariables.intContestID;
                    div.Name = this.tbDivisionName.Text;

                    div.CreatedDate = DateTime.Now;
                    div.ModifiedBy = clsVariables.strUsername;
                    div.ModifiedDate = DateTime.Now;
                    div.EntityState = EntityState.Added;

                    this.businessLayer.AddtblDivision(div);

                    MessageBox.Show("Your division has been added. ");
                    // The box is cleared after adding; the OK result set after this branch then
                    // ends the dialog.
                    this.tbDivisionName.ResetText();
                }
                else
                {
                    // Edit mode converts the ID the caller stored as a string in Tag to an int. It
                    // reloads the record before overwriting its name, contest and Active flag.
                    tblDivision div = (tblDivision)businessLayer.GetDivisionByID(Convert.ToInt32(this.tbDivisionName.Tag));

                    div.Active = true;
                    div.ContestID = clsVariables.intContestID;
                    div.Name = this.tbDivisionName.Text;

                    div.ModifiedBy = clsVariables.strUsername;
                    div.ModifiedDate = DateTime.Now;
                    div.EntityState = EntityState.Modified;

                    this.businessLayer.UpdatetblDivision(div);

                    MessageBox.Show("Your division has been updated. ");
                    Close();
                }
                DialogResult = DialogResult.OK; // set once saved: Mono closes a modal form as soon as it is set
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error on division update click.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error on division update click.  Contact support.", "Error on Division Update Click", MessageBoxButtons.OK);
            }
        }
        private void InitializeComponent()
        {
            this.tbDivisionName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.bnUpdate = new System.Windows.Forms.Button();
            this.bnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tbDivisionName
            // 
            this.tbDivisionName.Location = new System.Drawing.Point(19, 26);
            this.tbDivisionName.MaxLength = 50;
            this.tbDivisionName.Name = "tbDivisionName";
            this.tbDivisionName.Size = new System.Drawing.Size(141, 20);
            this.tbDivisionName.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Division Name";
            // 
            // bnUpdate
            // 
            this.bnUpdate.Location = new System.Drawing.Point(173, 24);
            this.bnUpdate.Name = "bnUpdate";
            this.bnUpdate.Size = new System.Drawing.Size(75, 23);
            this.bnUpdate.TabIndex = 1;
            this.bnUpdate.Text = "Update";
            this.bnUpdate.UseVisualStyleBackColor = true;
            this.bnUpdate.Click += new System.EventHandler(this.bnUpdate_Click);
            // 
            // bnCancel
            // 
            this.bnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bnCancel.Location = new System.Drawing.Point(253, 24);
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.Size = new System.Drawing.Size(75, 23);
            this.bnCancel.TabIndex = 2;
            this.bnCancel.Text = "Cancel";
            this.bnCancel.UseVisualStyleBackColor = true;
            // 
            // frmDivisionEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(328, 50);
            this.Controls.Add(this.bnCancel);
            this.Controls.Add(this.bnUpdate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbDivisionName);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDivisionEdit";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Modify Division";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDivisionEdit_FormClosing);
            this.Load += new System.EventHandler(this.frmDivisionEdit_Load);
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
        private Label label1;
        /// <summary>
        /// These controls are public so frmDivisionAdd can fill in the name and ID before showing
        /// the dialog, and set bnUpdate's text to choose the mode.
        /// </summary>
        public TextBox tbDivisionName;
        public Button bnUpdate;
        public Button bnCancel;
    }
}
