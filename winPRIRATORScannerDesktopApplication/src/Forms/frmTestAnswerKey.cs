/*
 * Lets a user view and edit the answer key of the test whose ID is held in
 * clsVariables.intTest_TestID. On load, unless clsVariables.boolTestAnswerKey_KeyAdd is set,
 * AnswerKey_Load first inserts one blank answer per question when the test has none, then binds
 * the stored answers to the grid and builds its columns. Each row's Update button saves that one
 * answer after a confirmation. Save All checks that the row count matches the test's question
 * count, then adds or updates every row depending on NewAnswerKey and closes the form. All data
 * access goes through IBusinessLayer, and each handler logs failures and shows a message instead
 * of throwing.
 */
using clsPRIRATORScannerBLL.Classes;
using clsPRIRATORScannerBLL.Interface;
using clsPRIRATORScannerBLL.Repository;
using clsPRIRATORScannerDomainModel.Model;
using System;
using System.Linq;
using System.Windows.Forms;

namespace winPRIRATORScannerDesktopApplication.Forms
{
    public partial class frmTestAnswerKey : Form
    {

        /// <summary>
        /// Shared data-access object for the update and save handlers; FormClosing sets it to null,
        /// so those handlers depend on running before the form starts closing.
        /// </summary>
        private IBusinessLayer businessLayer = new BuinessLayer();
        private clsLogging cls = new clsLogging();
        private clsFunctions fnc = new clsFunctions();
        /// <summary>
        /// Set by the caller before the form is shown; true makes Save All insert every row as a
        /// new answer record, false makes it update existing records looked up by their hidden
        /// AnswerKeyID.
        /// </summary>
        public Boolean NewAnswerKey;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gbAnswerKey;
        private System.Windows.Forms.DataGridView dgvAnswerKey;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column12;
        private System.Windows.Forms.Button bnCancel;
        private System.Windows.Forms.Button bnSave_AnswerKey;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lbEditAnswerKey;

        public frmTestAnswerKey()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Drops the form's references to its helper objects when the form closes; any failure is
        /// logged with its stack trace and reported to the user, and the close still goes ahead.
        /// </summary>
        private void frmTestAnswerKey_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                cls = null;
                businessLayer = null;
                fnc = null;
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error disposing the Test page.  Error = " + ex.StackTrace.ToString());
                MessageBox.Show("There was an error disposing the Test page. Contact support.", "Error disposing Test Page", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Fills the grid for the current test ID. If the test has no stored answers, it first
        /// inserts one blank, active answer per question, numbered from 1, so a 3-question test
        /// gets rows for questions 1, 2 and 3. A test ID of 0 stops here with a message and leaves
        /// the grid as it was.
        /// </summary>
        private void AnswerKey_Load()
        {

            try
            {
                // Uses its own business-layer instance, separate from the form's field.
                IBusinessLayer businessLayer = new BuinessLayer();

                if (businessLayer.GetAnswersByTestID(clsVariables.intTest_TestID).Count() == 0)
                {
                    if (clsVariables.intTest_TestID == 0)
                    {
                        MessageBox.Show("Save test before adding an answer key.", "Error Saving test before adding answer key", MessageBoxButtons.OK);
                        return;
                    }
                    // The loop runs while i < NumberOfQuestions + 1, so it covers 1 through
                    // NumberOfQuestions inclusive; a count of 0 inserts nothing.
                    int NumberOfQuestions = businessLayer.GetTestQuestionNumbers(clsVariables.intTest_TestID).NumberOfQuestions;
                    for (int i = 1; i < Convert.ToInt32(NumberOfQuestions) + 1; i++)
                    {
                        tblAnswerKey tblAnswerKey = new tblAnswerKey();
                        tblAnswerKey.TestID = clsVariables.intTest_TestID;
                        tblAnswerKey.QuestionNumber = i;
                        tblAnswerKey.Answer = "";
                        tblAnswerKey.Active = true;
                        tblAnswerKey.CreatedDate = DateTime.Now;
                        tblAnswerKey.ModifiedBy = clsVariables.strUsername;
                        tblAnswerKey.ModifiedDate = DateTime.Now;
                        tblAnswerKey.EntityState = EntityState.Added;
                        businessLayer.AddAnswerKey(tblAnswerKey);
                    }
                }

                dgvAnswerKey.CurrentCell = null; // Mono's Columns.Clear throws while a button cell is current
                // Removes the designer's Question#/Answer columns and any columns from an earlier
                // load, so reloading after a cancelled update does not duplicate columns.
                dgvAnswerKey.Columns.Clear();
                var bsAnswers = new BindingSource();
                bsAnswers.DataSource = businessLayer.GetAnswersByTestID(clsVariables.intTest_TestID);
                // Turned off so the grid shows only the columns added below, not one column per
                // property of the answer records.
                dgvAnswerKey.AutoGenerateColumns = false;
                dgvAnswerKey.DataSource = bsAnswers;

                // Column order matters: 0 is the question number, 1 the answer, 2 the Update
                // button, then hidden 3 AnswerKeyID and 4 TestID. The Tab handler treats index 2
                // as the last column of a row, and the update and save code read cells by these
                // Name values.
                DataGridViewTextBoxColumn col3 = new DataGridViewTextBoxColumn();
                col3.HeaderText = "Question #";
                col3.DataPropertyName = "QuestionNumber";
                col3.ReadOnly = true;
                col3.Name = "QuestionNumber";
                dgvAnswerKey.Columns.Add(col3);

                col3 = new DataGridViewTextBoxColumn();
                col3.HeaderText = "Answer";
                col3.DataPropertyName = "Answer";
                col3.Name = "Answer";
                dgvAnswerKey.Columns.Add(col3);

                // The button column has no Name; clicks on it are recognised by the HeaderText
                // "Update" in dgvAnswerKey_CellContentClick.
                DataGridViewButtonColumn buttonColumn = new DataGridViewButtonColumn();
                buttonColumn.HeaderText = "Update";
                buttonColumn.Text = "Update";
                buttonColumn.UseColumnTextForButtonValue = true;
                dgvAnswerKey.Columns.Add(buttonColumn);

                // Hidden but bound, so each row carries the record key that the update and save
                // paths use to fetch the stored answer.
                col3 = new DataGridViewTextBoxColumn();
                col3.HeaderText = "AnswerKeyID";
                col3.DataPropertyName = "AnswerKeyID";
                col3.ReadOnly = true;
                col3.Name = "AnswerKeyID";
                col3.Visible = false;
                dgvAnswerKey.Columns.Add(col3);

                col3 = new DataGridViewTextBoxColumn();
                col3.HeaderText = "TestID";
                col3.DataPropertyName = "TestID";
                col3.ReadOnly = true;
                col3.Name = "TestID";
                col3.Visible = false;
                dgvAnswerKey.Columns.Add(col3);

            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error loading grid view.  Error = " + ex.StackTrace.ToString());
                MessageBox.Show("There was an error loading grid view.  Contact support.", "Error Loading grid view", MessageBoxButtons.OK);
            }

        }

        /// <summary>
        /// Saves only the current row's answer. It reloads the stored record by the row's hidden
        /// AnswerKeyID, copies the edited answer onto it and marks it Changed, then asks for
        /// confirmation.
        /// </summary>
        private void bnAnswerUpdate_Click()
        {
            try
            {
                DataGridViewRow row = dgvAnswerKey.CurrentRow;
                tblAnswerKey myAnswerKey = businessLayer.GetAnswerByID(Convert.ToInt32(fnc.strConvertNullToString(row.Cells["AnswerKeyID"].Value)));
                myAnswerKey.Answer = fnc.strConvertNullToString(row.Cells["Answer"].Value);
                myAnswerKey.ModifiedBy = clsVariables.strUsername;
                myAnswerKey.ModifiedDate = DateTime.Now;
                myAnswerKey.EntityState = EntityState.Changed;

                DialogResult dr = MessageBox.Show("Are you sure you want to update the answer to question  " + fnc.strConvertNullToString(row.Cells["QuestionNumber"].Value) + " to " + fnc.strConvertNullToString(row.Cells["Answer"].Value), "", MessageBoxButtons.OKCancel);
                // Only OK writes the change; on Cancel the grid is rebuilt from storage, which
                // discards the text the user typed into that row.
                if (dr == DialogResult.OK)
                {
                    businessLayer.UpdateAnswerKey(myAnswerKey);
                }
                else
                {
                    AnswerKey_Load();
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error updating answers.  Error = " + ex.StackTrace.ToString());
                MessageBox.Show("There was an error updating answers.  Contact support.", "Error Updating Answers", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Save All first requires the grid's row count to equal the test's NumberOfQuestions, so 9
        /// rows for a 10-question test beeps and shows a message without saving. Because
        /// AllowUserToAddRows is false, Rows.Count holds only real answer rows, with no blank
        /// new-row entry.
        /// </summary>
        private void bnSave_AnswerKey_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvAnswerKey.Rows.Count > businessLayer.GetTestQuestionNumbers(clsVariables.intTest_TestID).NumberOfQuestions)
                {
                    System.Media.SystemSounds.Beep.Play();
                    MessageBox.Show("You entered more than the number of questions(" + businessLayer.GetTestQuestionNumbers(clsVariables.intTest_TestID).NumberOfQuestions.ToString() + ") in this test.  Please Review");
                    return;
                }
                if (dgvAnswerKey.Rows.Count < businessLayer.GetTestQuestionNumbers(clsVariables.intTest_TestID).NumberOfQuestions)
                {
                    System.Media.SystemSounds.Beep.Play();
                    MessageBox.Show("You entered fewer answers than the number of questions(" + businessLayer.GetTestQuestionNumbers(clsVariables.intTest_TestID).NumberOfQuestions.ToString() + ") in this test.  Please Review");
                    return;
                }
                // A new key creates a fresh Added record per row from its question number and
                // answer; otherwise each row's stored record is fetched by AnswerKeyID and updated
                // in place.
                if (NewAnswerKey == true)
                {
                    foreach (DataGridViewRow dr in dgvAnswerKey.Rows)
                    {
                        tblAnswerKey myAnswerKey = new tblAnswerKey();
                        myAnswerKey.TestID = clsVariables.intTest_TestID;
                        myAnswerKey.QuestionNumber = Convert.ToInt32(fnc.strConvertNullToString(dr.Cells["QuestionNumber"].Value));
                        myAnswerKey.Answer = fnc.strConvertNullToString(dr.Cells["Answer"].Value);
                        myAnswerKey.Active = true;
                        myAnswerKey.CreatedDate = DateTime.Now;
                        myAnswerKey.ModifiedBy = clsVariables.strUsername;
                        myAnswerKey.ModifiedDate = DateTime.Now;
                        myAnswerKey.EntityState = EntityState.Added;
                        businessLayer.AddAnswerKey(myAnswerKey);
                    }
                    MessageBox.Show("Your answer key were imported");

                }
                else
                {
                    foreach (DataGridViewRow dr in dgvAnswerKey.Rows)
                    {
                        tblAnswerKey myAnswerKey = businessLayer.GetAnswerByID(Convert.ToInt32(fnc.strConvertNullToString(dr.Cells["AnswerKeyID"].Value)));
                        myAnswerKey.Answer = fnc.strConvertNullToString(dr.Cells["Answer"].Value);
                        myAnswerKey.ModifiedBy = clsVariables.strUsername;
                        myAnswerKey.ModifiedDate = DateTime.Now;
                        myAnswerKey.EntityState = EntityState.Changed;
                        businessLayer.UpdateAnswerKey(myAnswerKey);
                    }
                    MessageBox.Show("Your answer key were updated");
                }

                // Reached only after every row was written; an exception part-way through is
                // logged and the form stays open.
                this.Close();
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an Error saving answers.  Error = " + ex.StackTrace.ToString());
                MessageBox.Show("There was an error saving answers.  Contact support.", "Error Loading Saving Answers", MessageBoxButtons.OK);
            }

        }

        private void bnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error closing.  Error = " + ex.StackTrace.ToString());
                MessageBox.Show("There was an error closing.  Contact support.", "Error closing", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// When clsVariables.boolTestAnswerKey_KeyAdd is true nothing is loaded, so the grid keeps
        /// the two designer columns with no data; otherwise AnswerKey_Load builds the bound grid.
        /// </summary>
        private void frmTestAnswerKey_Load(object sender, EventArgs e)
        {
            try
            {
                if (clsVariables.boolTestAnswerKey_KeyAdd == true)
                {

                }
                else
                {
                    AnswerKey_Load();
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error Answer Key Load.  Error = " + ex.StackTrace.ToString());
                MessageBox.Show("There was an error on answer key load. Contact support.", "Error on Answer Key Load", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Dispatches grid clicks by the clicked column's header text; only the Update button
        /// column triggers an action, and clicks in other columns do nothing.
        /// </summary>
        private void dgvAnswerKey_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string ColumnName = dgvAnswerKey.Columns[e.ColumnIndex].HeaderText;
                switch (ColumnName)
                {
                    case ("Update"):
                        {

                            bnAnswerUpdate_Click();
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error loading answer key.  Error = " + ex.StackTrace.ToString());
                MessageBox.Show("There was an error loading the answer key.  Contact support.", "Error Loading answer key", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Replaces the grid's own Tab handling. Tab moves one column right, and from column 2, the
        /// Update button, it wraps to column 0 of the next row, so hidden columns 3 and 4 are never
        /// entered. For example row 4 column 1 goes to row 4 column 2, then to row 5 column 0; at
        /// column 2 of the last row Tab does nothing.
        /// </summary>
        private void dgvAnswerKey_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Tab)
                {
                    // Suppressing the key press keeps the grid from also applying its default Tab
                    // move after the custom one.
                    e.SuppressKeyPress = true;
                    int columnIndex = dgvAnswerKey.CurrentCell.ColumnIndex;
                    int rowIndex = dgvAnswerKey.CurrentCell.RowIndex;

                    if (columnIndex == 2)
                    {
                        if (rowIndex + 1 < dgvAnswerKey.Rows.Count)
                            dgvAnswerKey.CurrentCell = dgvAnswerKey[0, rowIndex + 1];
                    }
                    else
                        dgvAnswerKey.CurrentCell = dgvAnswerKey[columnIndex + 1, rowIndex];
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error.  Error = " + ex.StackTrace.ToString());
                MessageBox.Show("There was an error.  Contact support.", "Error Loading answerkey_KeyDown", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Disposes the designer-created components before the base form's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the group box, grid, buttons and labels, and wires the grid's click and key
        /// handlers and the form's Load and FormClosing events; the grid columns created here are
        /// placeholders that AnswerKey_Load replaces.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbAnswerKey = new System.Windows.Forms.GroupBox();
            this.dgvAnswerKey = new System.Windows.Forms.DataGridView();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bnCancel = new System.Windows.Forms.Button();
            this.bnSave_AnswerKey = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.lbEditAnswerKey = new System.Windows.Forms.Label();
            this.gbAnswerKey.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAnswerKey)).BeginInit();
            this.SuspendLayout();
            // 
            // gbAnswerKey
            // 
            this.gbAnswerKey.Controls.Add(this.dgvAnswerKey);
            this.gbAnswerKey.Controls.Add(this.bnCancel);
            this.gbAnswerKey.Controls.Add(this.bnSave_AnswerKey);
            this.gbAnswerKey.Controls.Add(this.label7);
            this.gbAnswerKey.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbAnswerKey.Location = new System.Drawing.Point(12, 30);
            this.gbAnswerKey.Name = "gbAnswerKey";
            this.gbAnswerKey.Size = new System.Drawing.Size(467, 434);
            this.gbAnswerKey.TabIndex = 3;
            this.gbAnswerKey.TabStop = false;
            this.gbAnswerKey.Text = "Answer Key";
            // 
            // dgvAnswerKey
            // 
            this.dgvAnswerKey.AllowUserToAddRows = false;
            this.dgvAnswerKey.AllowUserToDeleteRows = false;
            this.dgvAnswerKey.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAnswerKey.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column11,
            this.Column12});
            this.dgvAnswerKey.Location = new System.Drawing.Point(27, 49);
            this.dgvAnswerKey.Name = "dgvAnswerKey";
            this.dgvAnswerKey.Size = new System.Drawing.Size(409, 306);
            this.dgvAnswerKey.TabIndex = 0;
            this.dgvAnswerKey.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAnswerKey_CellContentClick);
            this.dgvAnswerKey.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvAnswerKey_KeyDown);
            // 
            // Column11
            // 
            this.Column11.HeaderText = "Question#";
            this.Column11.Name = "Column11";
            // 
            // Column12
            // 
            this.Column12.HeaderText = "Answer";
            this.Column12.Name = "Column12";
            // 
            // bnCancel
            // 
            this.bnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnCancel.Location = new System.Drawing.Point(330, 373);
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.Size = new System.Drawing.Size(106, 39);
            this.bnCancel.TabIndex = 2;
            this.bnCancel.Text = "Cancel";
            this.bnCancel.UseVisualStyleBackColor = true;
            this.bnCancel.Click += new System.EventHandler(this.bnCancel_Click);
            // 
            // bnSave_AnswerKey
            // 
            this.bnSave_AnswerKey.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnSave_AnswerKey.Location = new System.Drawing.Point(206, 373);
            this.bnSave_AnswerKey.Name = "bnSave_AnswerKey";
            this.bnSave_AnswerKey.Size = new System.Drawing.Size(106, 39);
            this.bnSave_AnswerKey.TabIndex = 1;
            this.bnSave_AnswerKey.Text = "Save All";
            this.bnSave_AnswerKey.UseVisualStyleBackColor = true;
            this.bnSave_AnswerKey.Click += new System.EventHandler(this.bnSave_AnswerKey_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(16, 20);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(101, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Update Answer Key";
            // 
            // lbEditAnswerKey
            // 
            this.lbEditAnswerKey.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbEditAnswerKey.AutoSize = true;
            this.lbEditAnswerKey.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbEditAnswerKey.Location = new System.Drawing.Point(131, 6);
            this.lbEditAnswerKey.Name = "lbEditAnswerKey";
            this.lbEditAnswerKey.Size = new System.Drawing.Size(163, 24);
            this.lbEditAnswerKey.TabIndex = 148;
            this.lbEditAnswerKey.Text = "Edit Answer Key";
            this.lbEditAnswerKey.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // frmTestAnswerKey
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(491, 499);
            this.Controls.Add(this.lbEditAnswerKey);
            this.Controls.Add(this.gbAnswerKey);
            this.Name = "frmTestAnswerKey";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edit Answer Key";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTestAnswerKey_FormClosing);
            this.Load += new System.EventHandler(this.frmTestAnswerKey_Load);
            this.gbAnswerKey.ResumeLayout(false);
            this.gbAnswerKey.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAnswerKey)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
