/*
 * Shows the divisions of the current contest (clsVariables.intContestID) in a read-only grid with
 * Edit and Delete buttons on each row, plus an Add Division button. Load builds the grid through
 * dgvDivision_Databind, and each add, edit or delete that succeeds calls it again so the grid is
 * rebuilt from the business layer. Add and edit open frmDivisionEdit modally and refresh only when
 * it returns OK. Delete refuses a division that a team of the contest still references; otherwise
 * it marks the division inactive instead of removing the row. Each handler catches its own
 * exceptions, logs the stack trace and shows a message box.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using clsPRIRATORScannerBLL.Classes;
using clsPRIRATORScannerBLL.Repository;
using clsPRIRATORScannerBLL.Interface;
using clsPRIRATORScannerDomainModel.Model;
using winPRIRATORScannerDesktopApplication.Global;

namespace winPRIRATORScannerDesktopApplication.Forms
{
    public partial class frmDivisionAdd : Form
    {
        /// <summary>
        /// The business-layer, logging and helper objects are created once per form in the
        /// constructor and dropped again in FormClosing. fnc turns grid cell values into strings
        /// before they are parsed as IDs.
        /// </summary>
        clsPRIRATORScannerBLL.Interface.IBusinessLayer businessLayer;
        clsPRIRATORScannerBLL.Classes.clsLogging cls;
        clsPRIRATORScannerBLL.Classes.clsFunctions fnc;
        public frmDivisionAdd()
        {
            InitializeComponent();
            this.businessLayer = new clsPRIRATORScannerBLL.Repository.BuinessLayer();
            this.cls = new clsPRIRATORScannerBLL.Classes.clsLogging();
            this.fnc = new clsPRIRATORScannerBLL.Classes.clsFunctions();
            components = null;
        }
        private void frmDivisionAdd_Load(object sender, EventArgs e)
        {
            try
            {
                dgvDivision_Databind();
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error loading division grid view.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading division grid view.  Contact support.", "Error Loading division grid view", MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// Releases the form's service references when it closes; nothing here cancels the close.
        /// </summary>
        private void frmDivisionAdd_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                businessLayer = null;
                cls = null;
                fnc = null;
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error closing division add/edit page.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error closing the division add/edit page.  Contact support.", "Error Closing Division Add/Edit Page", MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// Rebuilds the grid from scratch on each call. Existing columns are cleared, a new
        /// BindingSource is loaded with GetDivisionByContestID for the current contest, and four
        /// columns are added in a fixed order: visible Name, hidden DivisionID, Edit button, Delete
        /// button. The edit and delete handlers read cells by the column Names "DivisionName" and
        /// "DivisionID". dgvDivision_CellContentClick switches on the HeaderTexts "Edit" and
        /// "Delete". Renaming any of these breaks those handlers.
        /// </summary>
        private void dgvDivision_Databind()
        {
            try
            {
                

                dgvDivision.CurrentCell = null; // Mono's Columns.Clear throws while a button cell is current
                // Clearing first keeps repeated calls from appending a second set of columns.
                dgvDivision.Columns.Clear();

                BindingSource bsDivision = new BindingSource();
                bsDivision.DataSource = this.businessLayer.GetDivisionByContestID(clsVariables.intContestID);

                // With AutoGenerateColumns off, only the columns added below appear; other
                // properties of the bound items are not shown.
                dgvDivision.AutoGenerateColumns = false;
                dgvDivision.DataSource = bsDivision;
                dgvDivision.ReadOnly = true;
                dgvDivision.AllowUserToDeleteRows = false;
                dgvDivision.AllowUserToAddRows = false;

                DataGridViewTextBoxColumn tbDivisionName = new DataGridViewTextBoxColumn();
                tbDivisionName.HeaderText = "Name";
                tbDivisionName.DataPropertyName = "Name";
                tbDivisionName.ReadOnly = true;
                tbDivisionName.Name = "DivisionName";

                this.dgvDivision.Columns.Add(tbDivisionName);


                // The variable is reused for a second column. DivisionID stays bound but
                // invisible, so a row's key can be read without showing it.
                tbDivisionName = new DataGridViewTextBoxColumn();
                tbDivisionName.HeaderText = "DivisionID";
                tbDivisionName.DataPropertyName = "DivisionID";
                tbDivisionName.Visible = false;
                tbDivisionName.Name = "DivisionID";

                this.dgvDivision.Columns.Add(tbDivisionName);

                DataGridViewButtonColumn buttonDivisionEdit = new DataGridViewButtonColumn();
                buttonDivisionEdit.HeaderText = "Edit";
                buttonDivisionEdit.Text = "Edit";
                // UseColumnTextForButtonValue makes every button cell in the column show the
                // column's Text instead of a bound value.
                buttonDivisionEdit.UseColumnTextForButtonValue = true;
                this.dgvDivision.Columns.Add(buttonDivisionEdit);

                DataGridViewButtonColumn buttonDivisionDelete = new DataGridViewButtonColumn();
                buttonDivisionDelete.HeaderText = "Delete";
                buttonDivisionDelete.Text = "Delete";
                buttonDivisionDelete.UseColumnTextForButtonValue = true;
                this.dgvDivision.Columns.Add(buttonDivisionDelete);
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error loading division gridview.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading division gridview.  Contact support.", "Error Loading division gridview.", MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// Routes a click by the clicked column's header text: "Edit" or "Delete" runs the matching
        /// handler. Clicks in the Name column match neither case and do nothing.
        /// </summary>
        private void dgvDivision_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string headerText = dgvDivision.Columns[e.ColumnIndex].HeaderText;

                // Check which button was clicked
                switch (headerText)
                {
                    case "Edit":
                        this.bnDivisionEdit_Click();
                        break;
                    case "Delete":
                        this.bnDivisionDelete_Click();
                        break;
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error on division cell click.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error on division cell clicke.  Contact support.", "Error Loading on division cell click", MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// Reads the row through dgvDivision.CurrentRow, not the event's row index. The division's
        /// name goes into the edit form's text box, and its ID, as a string, into that box's Tag;
        /// frmDivisionEdit parses the Tag back to load the record. The grid is rebuilt only when
        /// the dialog returns OK, so Cancel leaves it unchanged.
        /// </summary>
        private void bnDivisionEdit_Click()
        {
            try
            {
                frmDivisionEdit frm = new frmDivisionEdit();
                DataGridViewRow dgvRow = dgvDivision.CurrentRow;

                frm.tbDivisionName.Text = fnc.strConvertNullToString(dgvRow.Cells["DivisionName"].Value);
                frm.tbDivisionName.Tag = fnc.strConvertNullToString(dgvRow.Cells["DivisionID"].Value);

                DialogResult result = frm.ShowDialog();

                if (result == DialogResult.OK)
                {
                    dgvDivision_Databind();
                }

                frm.Dispose();
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error on division edit click.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error on division edit click.  Contact support.", "Error on Division Edit Click", MessageBoxButtons.OK);
            }
        }
        private void bnDivisionDelete_Click()
        {
            try
            {
                DataGridViewRow dgvRow = dgvDivision.CurrentRow;


                // Selects the contest's teams whose DivisionID equals this row's ID. The cell
                // value is turned into a string and then an int inside the filter, so the
                // conversion runs once per team when Count() enumerates the query.
                IEnumerable<tblTeam> teams = this.businessLayer.GetTeamByContestID(clsVariables.intContestID).Where(x => x.DivisionID.Equals(Convert.ToInt32(fnc.strConvertNullToString(dgvRow.Cells["DivisionID"].Value))));
                // Any matching team blocks the delete and returns before the confirmation dialog
                // appears.
                if (teams.Count() > 0)
                { 
                    MessageBox.Show("Division in use by an active team.  Division cannot be removed.");
                    return;
                }

                frmConfirmDelete confirmDelete = new frmConfirmDelete();
                // The ?. operator turns a null name into an empty part of the message instead of
                // an exception.
                confirmDelete.lbMessage.Text = "Are you sure you want to division " + dgvRow.Cells["DivisionName"].Value?.ToString() + "?";
                confirmDelete.Text = "Delete Division?";

                DialogResult result = confirmDelete.ShowDialog();

                if (result == DialogResult.OK)
                {
                    // The division is reloaded by ID and saved with Active set to false, so it is
                    // marked inactive instead of removed. The audit fields record who changed it
                    // and when, and EntityState is set to Modified before UpdatetblDivision is
                    // called.
                    tblDivision div = (tblDivision)this.businessLayer.GetDivisionByID(Convert.ToInt32(fnc.strConvertNullToString(dgvRow.Cells["DivisionID"].Value)));
                    div.Active = false;
                    
                    div.ModifiedBy = clsVariables.strUsername;
                    div.ModifiedDate = DateTime.Now;
                    div.EntityState = EntityState.Modified;
                    
                    this.businessLayer.UpdatetblDivision(div);

                    MessageBox.Show("Your division has been deleted. ");
                    // Rebinding reloads the grid from the business layer after the change.
                    dgvDivision_Databind();
                }
                
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error deleting division.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error deleting division.  Contact support.", "Error Deleting Division", MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// Setting the edit form's button text to "Add" is what switches frmDivisionEdit into
        /// creating a new division; without it the form takes its update path.
        /// </summary>
        private void bnAddDivision_Click(object sender, EventArgs e)
        {
            try
            {
                frmDivisionEdit frm = new frmDivisionEdit();
                frm.bnUpdate.Text = "Add";

                DialogResult result = frm.ShowDialog();

                if (result == DialogResult.OK)
                {
                    dgvDivision_Databind();
                }

                frm.Dispose();
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error on division click.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error on division click.  Contact support.", "Error on division click", MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// bnCancel's DialogResult of Cancel makes the Close button end the form when it is shown
        /// with ShowDialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvDivision = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.bnAddDivision = new System.Windows.Forms.Button();
            this.bnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDivision)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvDivision
            // 
            this.dgvDivision.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDivision.Location = new System.Drawing.Point(12, 88);
            this.dgvDivision.Name = "dgvDivision";
            this.dgvDivision.Size = new System.Drawing.Size(540, 163);
            this.dgvDivision.TabIndex = 2;
            this.dgvDivision.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDivision_CellContentClick);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(221, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(137, 24);
            this.label1.TabIndex = 142;
            this.label1.Text = "Division Page";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // bnAddDivision
            // 
            this.bnAddDivision.Location = new System.Drawing.Point(12, 49);
            this.bnAddDivision.Name = "bnAddDivision";
            this.bnAddDivision.Size = new System.Drawing.Size(103, 33);
            this.bnAddDivision.TabIndex = 0;
            this.bnAddDivision.Text = "Add Division";
            this.bnAddDivision.UseVisualStyleBackColor = true;
            this.bnAddDivision.Click += new System.EventHandler(this.bnAddDivision_Click);
            // 
            // bnCancel
            // 
            this.bnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bnCancel.Location = new System.Drawing.Point(460, 49);
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.Size = new System.Drawing.Size(92, 30);
            this.bnCancel.TabIndex = 1;
            this.bnCancel.Text = "Close";
            this.bnCancel.UseVisualStyleBackColor = true;
            // 
            // frmDivisionAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(558, 255);
            this.Controls.Add(this.bnCancel);
            this.Controls.Add(this.bnAddDivision);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgvDivision);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDivisionAdd";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Division Maintenance";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDivisionAdd_FormClosing);
            this.Load += new System.EventHandler(this.frmDivisionAdd_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDivision)).EndInit();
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
        /// <summary>
        /// Stays null for this form: InitializeComponent never assigns it and the constructor
        /// clears it, so Dispose only runs base.Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DataGridView dgvDivision;
        private Label label1;
        private Button bnAddDivision;
        private Button bnCancel;
    }
}
