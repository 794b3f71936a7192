namespace winPRIRATORScannerDesktopApplication.Forms
{
    partial class frmViewScores
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvViewTest = new System.Windows.Forms.DataGridView();
            this.dgvTestSelector = new System.Windows.Forms.DataGridView();
            this.dgvEssayView = new System.Windows.Forms.DataGridView();
            this.dgvSpeechView = new System.Windows.Forms.DataGridView();
            this.dgvInterviewView = new System.Windows.Forms.DataGridView();
            this.dgvObjectiveView = new System.Windows.Forms.DataGridView();
            this.button1 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvViewTest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTestSelector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEssayView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSpeechView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInterviewView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvObjectiveView)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvViewTest
            // 
            this.dgvViewTest.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvViewTest.Location = new System.Drawing.Point(23, 74);
            this.dgvViewTest.Name = "dgvViewTest";
            this.dgvViewTest.Size = new System.Drawing.Size(1069, 202);
            this.dgvViewTest.TabIndex = 0;
            this.dgvViewTest.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvViewScores_CellContentClick);
            // 
            // dgvTestSelector
            // 
            this.dgvTestSelector.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTestSelector.Location = new System.Drawing.Point(701, 12);
            this.dgvTestSelector.Name = "dgvTestSelector";
            this.dgvTestSelector.Size = new System.Drawing.Size(42, 31);
            this.dgvTestSelector.TabIndex = 1;
            // 
            // dgvEssayView
            // 
            this.dgvEssayView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEssayView.Location = new System.Drawing.Point(23, 194);
            this.dgvEssayView.Name = "dgvEssayView";
            this.dgvEssayView.Size = new System.Drawing.Size(1069, 100);
            this.dgvEssayView.TabIndex = 2;
            this.dgvEssayView.Visible = false;
            this.dgvEssayView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEssayView_CellContentClick);
            // 
            // dgvSpeechView
            // 
            this.dgvSpeechView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSpeechView.Location = new System.Drawing.Point(23, 315);
            this.dgvSpeechView.Name = "dgvSpeechView";
            this.dgvSpeechView.Size = new System.Drawing.Size(1069, 95);
            this.dgvSpeechView.TabIndex = 3;
            this.dgvSpeechView.Visible = false;
            this.dgvSpeechView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSpeechView_CellContentClick);
            // 
            // dgvInterviewView
            // 
            this.dgvInterviewView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvInterviewView.Location = new System.Drawing.Point(23, 431);
            this.dgvInterviewView.Name = "dgvInterviewView";
            this.dgvInterviewView.Size = new System.Drawing.Size(1069, 98);
            this.dgvInterviewView.TabIndex = 4;
            this.dgvInterviewView.Visible = false;
            this.dgvInterviewView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvInterviewView_CellContentClick);
            // 
            // dgvObjectiveView
            // 
            this.dgvObjectiveView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvObjectiveView.Location = new System.Drawing.Point(23, 74);
            this.dgvObjectiveView.Name = "dgvObjectiveView";
            this.dgvObjectiveView.Size = new System.Drawing.Size(1069, 103);
            this.dgvObjectiveView.TabIndex = 5;
            this.dgvObjectiveView.Visible = false;
            this.dgvObjectiveView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvObjectiveView_CellContentClick);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(461, 220);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(99, 35);
            this.button1.TabIndex = 6;
            this.button1.Text = "Done";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // frmViewScores
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1144, 600);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.dgvObjectiveView);
            this.Controls.Add(this.dgvInterviewView);
            this.Controls.Add(this.dgvSpeechView);
            this.Controls.Add(this.dgvEssayView);
            this.Controls.Add(this.dgvTestSelector);
            this.Controls.Add(this.dgvViewTest);
            this.Name = "frmViewScores";
            this.Text = "Edit Tests";
            this.Load += new System.EventHandler(this.frmViewScoresByJudge_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvViewTest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTestSelector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEssayView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSpeechView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInterviewView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvObjectiveView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.DataGridView dgvViewTest;
        public System.Windows.Forms.DataGridView dgvTestSelector;
        public System.Windows.Forms.DataGridView dgvEssayView;
        public System.Windows.Forms.DataGridView dgvSpeechView;
        public System.Windows.Forms.DataGridView dgvInterviewView;
        public System.Windows.Forms.DataGridView dgvObjectiveView;
        private System.Windows.Forms.Button button1;
    }
}
