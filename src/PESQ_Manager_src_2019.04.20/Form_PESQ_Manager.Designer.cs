namespace PESQ_Manager
{
    partial class Form_PESQ_Manager
    {
        /// <summary>
        /// 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSave = new System.Windows.Forms.Button();
            this.btnLoad = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.txtSessionName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnStop = new System.Windows.Forms.Button();
            this.groupBox_Progress = new System.Windows.Forms.GroupBox();
            this.label_Progress = new System.Windows.Forms.Label();
            this.groupBox_Session_Table = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnAddRow = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.panel_Bottom = new System.Windows.Forms.Panel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.panel_progress = new System.Windows.Forms.Panel();
            this.panel_ProgressGroupBox = new System.Windows.Forms.Panel();
            this.panel_gridView = new System.Windows.Forms.Panel();
            this.panel_Session_Table_GroupBox = new System.Windows.Forms.Panel();
            this.panel_Session_Control = new System.Windows.Forms.Panel();
            this.groupBox_Progress.SuspendLayout();
            this.groupBox_Session_Table.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.panel_progress.SuspendLayout();
            this.panel_ProgressGroupBox.SuspendLayout();
            this.panel_gridView.SuspendLayout();
            this.panel_Session_Table_GroupBox.SuspendLayout();
            this.panel_Session_Control.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(376, 20);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(100, 27);
            this.btnSave.TabIndex = 9;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnLoad
            // 
            this.btnLoad.AutoSize = true;
            this.btnLoad.Location = new System.Drawing.Point(270, 20);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(100, 27);
            this.btnLoad.TabIndex = 8;
            this.btnLoad.Text = "Load";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(882, 12);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(70, 40);
            this.btnStart.TabIndex = 5;
            this.btnStart.Text = "Start";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // txtSessionName
            // 
            this.txtSessionName.AllowDrop = true;
            this.txtSessionName.Location = new System.Drawing.Point(6, 53);
            this.txtSessionName.Name = "txtSessionName";
            this.txtSessionName.Size = new System.Drawing.Size(870, 21);
            this.txtSessionName.TabIndex = 9;
            this.txtSessionName.Text = "Empty";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 30);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(253, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "PESQ Manager Session( .PESQ ) file path :";
            // 
            // btnStop
            // 
            this.btnStop.Location = new System.Drawing.Point(882, 53);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(70, 40);
            this.btnStop.TabIndex = 13;
            this.btnStop.Text = "Force\r\nClose";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // groupBox_Progress
            // 
            this.groupBox_Progress.AutoSize = true;
            this.groupBox_Progress.Controls.Add(this.label_Progress);
            this.groupBox_Progress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox_Progress.Location = new System.Drawing.Point(0, 0);
            this.groupBox_Progress.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
            this.groupBox_Progress.Name = "groupBox_Progress";
            this.groupBox_Progress.Size = new System.Drawing.Size(964, 46);
            this.groupBox_Progress.TabIndex = 14;
            this.groupBox_Progress.TabStop = false;
            this.groupBox_Progress.Text = "Progress";
            // 
            // label_Progress
            // 
            this.label_Progress.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label_Progress.AutoSize = true;
            this.label_Progress.Location = new System.Drawing.Point(415, 17);
            this.label_Progress.Name = "label_Progress";
            this.label_Progress.Size = new System.Drawing.Size(116, 12);
            this.label_Progress.TabIndex = 12;
            this.label_Progress.Text = "State  : Not working";
            // 
            // groupBox_Session_Table
            // 
            this.groupBox_Session_Table.AutoSize = true;
            this.groupBox_Session_Table.Controls.Add(this.panel2);
            this.groupBox_Session_Table.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox_Session_Table.Location = new System.Drawing.Point(0, 0);
            this.groupBox_Session_Table.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
            this.groupBox_Session_Table.Name = "groupBox_Session_Table";
            this.groupBox_Session_Table.Size = new System.Drawing.Size(964, 54);
            this.groupBox_Session_Table.TabIndex = 15;
            this.groupBox_Session_Table.TabStop = false;
            this.groupBox_Session_Table.Text = "Session Table";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnAddRow);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(3, 17);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(958, 34);
            this.panel2.TabIndex = 20;
            // 
            // btnAddRow
            // 
            this.btnAddRow.AutoSize = true;
            this.btnAddRow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAddRow.Location = new System.Drawing.Point(0, 0);
            this.btnAddRow.Name = "btnAddRow";
            this.btnAddRow.Size = new System.Drawing.Size(958, 34);
            this.btnAddRow.TabIndex = 18;
            this.btnAddRow.Text = " ▼  Add Row ▼";
            this.btnAddRow.UseVisualStyleBackColor = true;
            this.btnAddRow.Click += new System.EventHandler(this.btnAddRow_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowDrop = true;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(964, 477);
            this.dataGridView1.TabIndex = 17;
            this.dataGridView1.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.CellMouseDoubleClicked);
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView1_CellValueChanged);
            this.dataGridView1.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.CellRowsRemoved);
            this.dataGridView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.FileDragDrop);
            this.dataGridView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.FileDragEnter);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.btnSave);
            this.groupBox4.Controls.Add(this.txtSessionName);
            this.groupBox4.Controls.Add(this.btnStop);
            this.groupBox4.Controls.Add(this.btnLoad);
            this.groupBox4.Controls.Add(this.btnStart);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox4.Location = new System.Drawing.Point(0, 0);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(964, 99);
            this.groupBox4.TabIndex = 16;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Sessin Control";
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.AutoSize = true;
            this.panel_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_Bottom.Location = new System.Drawing.Point(0, 699);
            this.panel_Bottom.Name = "panel_Bottom";
            this.panel_Bottom.Size = new System.Drawing.Size(964, 0);
            this.panel_Bottom.TabIndex = 17;
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar1.Location = new System.Drawing.Point(0, 0);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(964, 23);
            this.progressBar1.TabIndex = 18;
            // 
            // panel_progress
            // 
            this.panel_progress.AutoSize = true;
            this.panel_progress.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel_progress.Controls.Add(this.progressBar1);
            this.panel_progress.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_progress.Location = new System.Drawing.Point(0, 676);
            this.panel_progress.Name = "panel_progress";
            this.panel_progress.Size = new System.Drawing.Size(964, 23);
            this.panel_progress.TabIndex = 18;
            // 
            // panel_ProgressGroupBox
            // 
            this.panel_ProgressGroupBox.AutoSize = true;
            this.panel_ProgressGroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel_ProgressGroupBox.Controls.Add(this.groupBox_Progress);
            this.panel_ProgressGroupBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_ProgressGroupBox.Location = new System.Drawing.Point(0, 630);
            this.panel_ProgressGroupBox.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.panel_ProgressGroupBox.Name = "panel_ProgressGroupBox";
            this.panel_ProgressGroupBox.Size = new System.Drawing.Size(964, 46);
            this.panel_ProgressGroupBox.TabIndex = 19;
            // 
            // panel_gridView
            // 
            this.panel_gridView.AutoSize = true;
            this.panel_gridView.Controls.Add(this.dataGridView1);
            this.panel_gridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_gridView.Location = new System.Drawing.Point(0, 153);
            this.panel_gridView.Name = "panel_gridView";
            this.panel_gridView.Size = new System.Drawing.Size(964, 477);
            this.panel_gridView.TabIndex = 21;
            // 
            // panel_Session_Table_GroupBox
            // 
            this.panel_Session_Table_GroupBox.AutoSize = true;
            this.panel_Session_Table_GroupBox.Controls.Add(this.groupBox_Session_Table);
            this.panel_Session_Table_GroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_Session_Table_GroupBox.Location = new System.Drawing.Point(0, 99);
            this.panel_Session_Table_GroupBox.Name = "panel_Session_Table_GroupBox";
            this.panel_Session_Table_GroupBox.Size = new System.Drawing.Size(964, 54);
            this.panel_Session_Table_GroupBox.TabIndex = 22;
            // 
            // panel_Session_Control
            // 
            this.panel_Session_Control.Controls.Add(this.groupBox4);
            this.panel_Session_Control.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_Session_Control.Location = new System.Drawing.Point(0, 0);
            this.panel_Session_Control.Name = "panel_Session_Control";
            this.panel_Session_Control.Size = new System.Drawing.Size(964, 99);
            this.panel_Session_Control.TabIndex = 23;
            // 
            // Form_PESQ_Manager
            // 
            this.AllowDrop = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(964, 699);
            this.Controls.Add(this.panel_gridView);
            this.Controls.Add(this.panel_ProgressGroupBox);
            this.Controls.Add(this.panel_progress);
            this.Controls.Add(this.panel_Bottom);
            this.Controls.Add(this.panel_Session_Table_GroupBox);
            this.Controls.Add(this.panel_Session_Control);
            this.Name = "Form_PESQ_Manager";
            this.Text = "PESQ Manager";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.groupBox_Progress.ResumeLayout(false);
            this.groupBox_Progress.PerformLayout();
            this.groupBox_Session_Table.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.panel_progress.ResumeLayout(false);
            this.panel_ProgressGroupBox.ResumeLayout(false);
            this.panel_ProgressGroupBox.PerformLayout();
            this.panel_gridView.ResumeLayout(false);
            this.panel_Session_Table_GroupBox.ResumeLayout(false);
            this.panel_Session_Table_GroupBox.PerformLayout();
            this.panel_Session_Control.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.TextBox txtSessionName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.GroupBox groupBox_Progress;
        private System.Windows.Forms.Label label_Progress;
        private System.Windows.Forms.GroupBox groupBox_Session_Table;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button btnAddRow;
        private System.Windows.Forms.Panel panel_Bottom;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Panel panel_progress;
        private System.Windows.Forms.Panel panel_ProgressGroupBox;
        private System.Windows.Forms.Panel panel_gridView;
        private System.Windows.Forms.Panel panel_Session_Table_GroupBox;
        private System.Windows.Forms.Panel panel_Session_Control;
        private System.Windows.Forms.Panel panel2;
    }
}
