namespace winPRIRATORScannerDesktopApplication.Forms
{
    partial class frmRooms
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.button1 = new System.Windows.Forms.Button();
            this.bnAddNew = new System.Windows.Forms.Button();
            this.dgvRooms = new System.Windows.Forms.DataGridView();
            this.bnShowAll = new System.Windows.Forms.Button();
            this.lbSearch = new System.Windows.Forms.Label();
            this.bnSearch = new System.Windows.Forms.Button();
            this.tbSearch = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRooms)).BeginInit();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button1.Location = new System.Drawing.Point(637, 35);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(97, 30);
            this.button1.TabIndex = 3;
            this.button1.Text = "Assign all Seats";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            // 
            // bnAddNew
            // 
            this.bnAddNew.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.bnAddNew.Location = new System.Drawing.Point(472, 35);
            this.bnAddNew.Name = "bnAddNew";
            this.bnAddNew.Size = new System.Drawing.Size(97, 31);
            this.bnAddNew.TabIndex = 4;
            this.bnAddNew.Text = "Add New";
            this.bnAddNew.UseVisualStyleBackColor = true;
            this.bnAddNew.Click += new System.EventHandler(this.bnAddNew_Click);
            // 
            // dgvRooms
            // 
            this.dgvRooms.AllowUserToAddRows = false;
            this.dgvRooms.AllowUserToDeleteRows = false;
            this.dgvRooms.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvRooms.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRooms.Location = new System.Drawing.Point(12, 71);
            this.dgvRooms.Name = "dgvRooms";
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Gray;
            this.dgvRooms.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvRooms.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRooms.Size = new System.Drawing.Size(722, 238);
            this.dgvRooms.TabIndex = 5;
            this.dgvRooms.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvRooms_CellContentClick);
            // 
            // bnShowAll
            // 
            this.bnShowAll.Location = new System.Drawing.Point(359, 35);
            this.bnShowAll.Name = "bnShowAll";
            this.bnShowAll.Size = new System.Drawing.Size(107, 31);
            this.bnShowAll.TabIndex = 2;
            this.bnShowAll.Text = "Show All";
            this.bnShowAll.UseVisualStyleBackColor = true;
            this.bnShowAll.Click += new System.EventHandler(this.bnShowAll_Click);
            // 
            // lbSearch
            // 
            this.lbSearch.AutoSize = true;
            this.lbSearch.Location = new System.Drawing.Point(13, 48);
            this.lbSearch.Name = "lbSearch";
            this.lbSearch.Size = new System.Drawing.Size(41, 13);
            this.lbSearch.TabIndex = 145;
            this.lbSearch.Text = "Search";
            // 
            // bnSearch
            // 
            this.bnSearch.Location = new System.Drawing.Point(246, 35);
            this.bnSearch.Name = "bnSearch";
            this.bnSearch.Size = new System.Drawing.Size(107, 31);
            this.bnSearch.TabIndex = 1;
            this.bnSearch.Text = "Search";
            this.bnSearch.UseVisualStyleBackColor = true;
            this.bnSearch.Click += new System.EventHandler(this.bnSearch_Click);
            // 
            // tbSearch
            // 
            this.tbSearch.Location = new System.Drawing.Point(60, 41);
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.Size = new System.Drawing.Size(180, 20);
            this.tbSearch.TabIndex = 0;
            this.tbSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSearch_KeyPress);
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(290, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(119, 24);
            this.label2.TabIndex = 146;
            this.label2.Text = "Room Page";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // frmRooms
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(746, 313);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.bnShowAll);
            this.Controls.Add(this.lbSearch);
            this.Controls.Add(this.bnSearch);
            this.Controls.Add(this.tbSearch);
            this.Controls.Add(this.dgvRooms);
            this.Controls.Add(this.bnAddNew);
            this.Controls.Add(this.button1);
            this.Name = "frmRooms";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PRIRATOR";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmRooms_FormClosing);
            this.Load += new System.EventHandler(this.frmRooms_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRooms)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button bnAddNew;
        private System.Windows.Forms.DataGridView dgvRooms;
        private System.Windows.Forms.Button bnShowAll;
        private System.Windows.Forms.Label lbSearch;
        private System.Windows.Forms.Button bnSearch;
        public System.Windows.Forms.TextBox tbSearch;
        private System.Windows.Forms.Label label2;
    }
}
