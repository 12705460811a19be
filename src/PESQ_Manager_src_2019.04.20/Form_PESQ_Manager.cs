/*
 * Keeps an editable list of PESQ measurement jobs, each made of a reference WAV path, a target WAV
 * path and a report text path, and runs them one by one through an external tool. The same jobs
 * are held twice, in mGlobalSession and in the grid, and the handlers keep them in step by index:
 * entry i is grid row i, and entry slot k is grid column k + 1, since column 0 holds the order
 * number. Paths change by typing, by dropping files, by double-clicking a column header for a
 * column-wide edit, or by loading a .PESQ session file, which Save writes in the same layout.
 * Start validates every path, locks the editing controls and detaches the grid handlers, then a
 * worker thread starts PESQ_Runtime.exe once per job and posts progress back with BeginInvoke.
 * When the loop ends, StopProcessThreadLoop(false) unlocks the controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Diagnostics;
using System.Threading;

namespace PESQ_Manager
{
    public partial class Form_PESQ_Manager : Form
    {
        /// <summary>
        /// Position of each path inside one mGlobalSession entry. The grid shows the same path one
        /// column to the right, which is why the code writes FILE_INDEX_x + 1 when it indexes
        /// cells.
        /// </summary>
        const int FILE_INDEX_REFERENCE = 0;
        const int FILE_INDEX_TARGET = 1;
        const int FILE_INDEX_REPORT = 2;
        /// <summary>
        /// Worker started by btnStart_Click. A new thread is created on each start and the field is
        /// only assigned here, never joined.
        /// </summary>
        private Thread mThreadLoop;
        /// <summary>
        /// Stop request flag. btnStop_Click sets it, and ProcessThreadLoop checks it only after the
        /// current external process has finished, so a running measurement is never cut short by
        /// the flag alone.
        /// </summary>
        private bool mIsThreadStop;

        /// <summary>
        /// Read by EditReference and EditTarget after the path editor dialog returns OK, as the
        /// text to find and the text to put in its place. Nothing in this class assigns them.
        /// </summary>
        public string SourceString { get; set; }
        public string TargetString { get; set; }

        //[0]Order , [1]Reference File Path, [2]Target File Path, [3]PESQ - report file path
        //MultiSession [Order][0] = [1][:]
        //MultiSession [Order][1] = [2][:] 
        //MultiSession [Order][2] = [3][:]
        private List<List<string>> mGlobalSession = new List<List<string>>();

        private DataGridViewButtonColumn buttonColumn = new DataGridViewButtonColumn();

        public Form_PESQ_Manager()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the four-column grid and seeds both the session list and the grid with one
        /// default job: two example WAV files under PESQ_Utils and a report file named after
        /// today's date in a PESQ_Measurement_Report folder. The folder and the empty report file
        /// are created if they are missing.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            this.Text = string.Format("PESQ_Manager (Released : {0})", "2019-04-19");
            mIsThreadStop = false;

            // Load runs on the thread that owns the form, so the direct assignment branch is the
            // one taken here.
            if (label_Progress.InvokeRequired)
            {
                label_Progress.BeginInvoke(new Action(() => label_Progress.Text = string.Format("State : On preparing")));
            }
            else
            {
                label_Progress.Text = string.Format("State : On preparing");
            }

            dataGridView1.AllowDrop = true;
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;//Mono: AllCells sizing fails while ColumnCount adds the columns
            // Four columns: order, reference, target and report, matching the three slots of a
            // session entry plus the order number.
            dataGridView1.ColumnCount = 4;
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dataGridView1.ColumnHeadersVisible = true;
            dataGridView1.AllowUserToAddRows = true;
            dataGridView1.AllowUserToDeleteRows = true;

            DataGridViewCellStyle headerCellStyle = new DataGridViewCellStyle();
            headerCellStyle.BackColor = Color.Beige;
            headerCellStyle.Font = new Font("Verdana", 8, FontStyle.Bold);
            dataGridView1.ColumnHeadersDefaultCellStyle = headerCellStyle;
            dataGridView1.Columns[0].Name = "Order";
            // The order number is derived from row position by AddRow and refreshOrder, so users
            // may not type it.
            dataGridView1.Columns[0].ReadOnly = true;
            dataGridView1.Columns[1].Name = "Reference File (Double click this cell for edit)";
            dataGridView1.Columns[2].Name = "Target File (Double click this cell for edit)";
            dataGridView1.Columns[3].Name = "PESQ-Report File (Double click this cell for edit)";
            // The header height is fixed at 40 pixels because automatic sizing is turned off on
            // the line above.
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridView1.ColumnHeadersHeight = 40;
            dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.PaleVioletRed;

            // Sorting would reorder the grid rows while mGlobalSession keeps its order, breaking
            // the index match that every handler relies on.
            foreach (DataGridViewColumn column in this.dataGridView1.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            string defReferenceFileFullPath = Path.Combine(Application.StartupPath, "PESQ_Utils", "example_Reference.wav");
            string defTargetFileFullPath = Path.Combine(Application.StartupPath, "PESQ_Utils", "example_target.wav");
            // The report folder sits next to the executable, and the file name carries the current
            // date in year-month-day form.
            string defReportDirectoryFullPath = Path.Combine(Application.StartupPath, "PESQ_Measurement_Report");//we will attach yyyy-MM-dd
            string date = DateTime.Now.ToString("yyyy-MM-dd");
            string defReportFileFullPath = Path.Combine(defReportDirectoryFullPath, "PESQ-Report-" + date + ".txt");
            DirectoryInfo reportDirectoryInfo = new DirectoryInfo(defReportDirectoryFullPath);
            FileInfo reportFileFullPath = new FileInfo(defReportFileFullPath);

            // A failure to create the folder or the file is only shown in a message box; loading
            // continues and the default row is still added.
            if (!reportDirectoryInfo.Exists)
            {
                try
                {
                    reportDirectoryInfo.Create();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Exception : " + ex);
                }
            }
            if (!reportFileFullPath.Exists)
            {
                try
                {
                    // File.Create returns an open stream; closing it at once leaves an empty file
                    // and releases this process's handle on it.
                    File.Create(defReportFileFullPath).Close();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Exception : " + ex);
                }
            }

            //insert contents to globalsession.
            mGlobalSession.Add(new List<string>());
            // The list was just given its first entry here, so cnt - 1 addresses that new entry.
            int cnt = mGlobalSession.Count;
            mGlobalSession[cnt - 1].Add(defReferenceFileFullPath);
            mGlobalSession[cnt - 1].Add(defTargetFileFullPath);
            mGlobalSession[cnt - 1].Add(defReportFileFullPath);

            //insert contents to table.
            AddRow(defReferenceFileFullPath, defTargetFileFullPath, defReportFileFullPath);
            // These three lines colour the first row green no matter what AddRow decided from the
            // files on disk. Start still checks the real files through validation4Running.
            dataGridView1.Rows[0].Cells[FILE_INDEX_REFERENCE + 1].Style.BackColor = Color.GreenYellow;
            dataGridView1.Rows[0].Cells[FILE_INDEX_TARGET + 1].Style.BackColor = Color.GreenYellow;
            dataGridView1.Rows[0].Cells[FILE_INDEX_REPORT + 1 ].Style.BackColor = Color.GreenYellow;

            // Column widths are recalculated once all cells are filled, since the grid's automatic
            // sizing was switched off and on during setup.
            AutoSizeUpdateColumn();

            dataGridView1.AllowDrop = true;
        }

        /// <summary>
        /// Thin wrappers around the grid's resize calls. The row form is used after a single row
        /// changes; the column forms are used after a column-wide edit.
        /// </summary>
        private void AutoSizeUpdateRow(int RowIndex)
        {
            dataGridView1.AutoResizeRow(RowIndex);
        }
        private void AutoSizeUpdateColumn(int ColumnIndex)
        {
            dataGridView1.AutoResizeColumn(ColumnIndex);
        }

        /// <summary>
        /// Resizes all four columns in turn, one call for each fixed column index.
        /// </summary>
        private void AutoSizeUpdateColumn()
        {
            dataGridView1.AutoResizeColumn(0);
            dataGridView1.AutoResizeColumn(1);
            dataGridView1.AutoResizeColumn(2);
            dataGridView1.AutoResizeColumn(3);
        }

        /// <summary>
        /// Derives the order number from Rows.Count. That count includes the empty new-row
        /// placeholder at the bottom, so with N data rows it yields N + 1, which is both the
        /// 1-based number shown and, less one, the index at which Rows.Add inserts the row.
        /// </summary>
        private void AddRow(string reference, string target, string report)
        {
            int num = dataGridView1.Rows.Count;//order
            AddRow(num, reference, target, report);
        }
        /// <summary>
        /// Adds one grid row and colours each path cell: green when the file exists with the right
        /// extension, orange otherwise. The order argument must equal the new row's index plus one,
        /// since the colouring addresses row order - 1. mGlobalSession is not touched here; callers
        /// update it themselves.
        /// </summary>
        private void AddRow(int order, string reference, string target, string report)
        {
            List<string[]> rowList = new List<string[]>();
            string[] row = new string[] { Convert.ToString(order), reference, target, report };
            rowList.Add(row);

            foreach (string[] rowa in rowList)
            {
                dataGridView1.Rows.Add(rowa);
                // Reference and target must be existing .wav files, while the report must be an
                // existing .txt file.
                if ( ExistFile(reference) && IsThisWavFile(reference))
                {
                    dataGridView1.Rows[order - 1].Cells[FILE_INDEX_REFERENCE + 1].Style.BackColor = Color.GreenYellow;
                }
                else
                {
                    dataGridView1.Rows[order - 1].Cells[FILE_INDEX_REFERENCE + 1].Style.BackColor = Color.Orange;
                }
                if (ExistFile(target) && IsThisWavFile(target))
                {
                    dataGridView1.Rows[order - 1].Cells[FILE_INDEX_TARGET + 1].Style.BackColor = Color.GreenYellow;
                }
                else
                {
                    dataGridView1.Rows[order - 1].Cells[FILE_INDEX_TARGET + 1].Style.BackColor = Color.Orange;
                }
                if (ExistFile(report) && IsThisTxtFile(report))
                {
                    dataGridView1.Rows[order - 1].Cells[FILE_INDEX_REPORT + 1].Style.BackColor = Color.GreenYellow;
                }
                else
                {
                    dataGridView1.Rows[order - 1].Cells[FILE_INDEX_REPORT + 1].Style.BackColor = Color.Orange;
                }
            }
        }

        /// <summary>
        /// Ends a run. With byUser true it kills processes found by name; with byUser false it
        /// reports completion and unlocks the controls. It is called from both the UI thread and
        /// the worker thread, so every control access checks InvokeRequired.
        /// </summary>
        private void StopProcessThreadLoop(bool byUser)
        {
            mIsThreadStop = true;
            if (byUser)
            {
                // Collects mono-sgen processes whose /proc/<id>/cmdline names PESQ_Manager.exe,
                // which exists only on Linux, together with every process named PESQ_Manager. The
                // matched set can include this running instance, in which case the loop below ends
                // the application itself.
                Process[] processlist = Process.GetProcessesByName("mono-sgen").Where(p => File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains("PESQ_Manager.exe")).Concat(Process.GetProcessesByName("PESQ_Manager")).ToArray();//Mono names the other instances mono-sgen
                foreach (Process theprocess in processlist)
                {
                    theprocess.Kill();
                    // Each kill is followed by a wait, so the next process is only handled after
                    // the previous one has exited.
                    theprocess.WaitForExit();//prevent ghost process
                }
            }
            else
            {
                // Normal end: the worker reached the end of the job list without a stop request.
                if (label_Progress.InvokeRequired)
                {
                    label_Progress.BeginInvoke(new Action(() => label_Progress.Text = string.Format("State : Finished all PESQ measurements")));
                }
                else
                {
                    label_Progress.Text = string.Format("State : Finished all PESQ measurements");
                }
                if (InvokeRequired)
                {
                    BeginInvoke(new Action(() => setControls(true)));//the grid and its handlers belong to the UI thread
                }
                else
                {
                    setControls(true);
                }
            }
        }

        /// <summary>
        /// Locks or unlocks all editing while a run is in progress: the buttons, the session path
        /// box, row deletion, the grid event handlers and the editability of the path columns.
        /// </summary>
        private void setControls(bool onOff)
        {
            if (btnStart.InvokeRequired)
            {
                btnStart.BeginInvoke(new Action(() => btnStart.Enabled = onOff));
            }
            else
            {
                btnStart.Enabled = onOff;
            }

            if (btnLoad.InvokeRequired)
            {
                btnLoad.BeginInvoke(new Action(() => btnLoad.Enabled = onOff));
            }
            else
            {
                btnLoad.Enabled = onOff;
            }

            if (btnSave.InvokeRequired)
            {
                btnSave.BeginInvoke(new Action(() => btnSave.Enabled = onOff));
            }
            else
            {
                btnSave.Enabled = onOff;
            }

            if (btnAddRow.InvokeRequired)
            {
                btnAddRow.BeginInvoke(new Action(() => btnAddRow.Enabled = onOff));
            }
            else
            {
                btnAddRow.Enabled = onOff;
            }

            if (txtSessionName.InvokeRequired)
            {
                txtSessionName.BeginInvoke(new Action(() => txtSessionName.Enabled = onOff));
            }
            else
            {
                txtSessionName.Enabled = onOff;
            }


            if (onOff)
            {
                // The designer attaches these handlers once and the false branch removes them
                // once, so every setControls(false) must be followed by exactly one
                // setControls(true); a second true call would attach each handler twice, and it
                // would then run twice per event.
                dataGridView1.AllowUserToDeleteRows = true;
                this.dataGridView1.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.CellMouseDoubleClicked);
                this.dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(DataGridView1_CellValueChanged);
                this.dataGridView1.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.CellRowsRemoved);
                this.dataGridView1.DragDrop += new System.Windows.Forms.DragEventHandler(FileDragDrop);
                this.dataGridView1.DragEnter += new System.Windows.Forms.DragEventHandler(FileDragEnter);
                dataGridView1.Columns[0].ReadOnly = true;
                dataGridView1.Columns[1].ReadOnly = false;
                dataGridView1.Columns[2].ReadOnly = false;
                dataGridView1.Columns[3].ReadOnly = false;
            }
            else
            {
                // Detaching CellValueChanged and RowsRemoved means no grid edit can change
                // mGlobalSession while the worker is reading it.
                dataGridView1.AllowUserToDeleteRows = false;
                this.dataGridView1.CellMouseDoubleClick -= new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.CellMouseDoubleClicked);
                this.dataGridView1.CellValueChanged -= new DataGridViewCellEventHandler(DataGridView1_CellValueChanged);
                this.dataGridView1.RowsRemoved -= new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.CellRowsRemoved);
                this.dataGridView1.DragDrop -= new System.Windows.Forms.DragEventHandler(FileDragDrop);
                this.dataGridView1.DragEnter -= new System.Windows.Forms.DragEventHandler(FileDragEnter);
                // Column 0 is not touched here because it is always read-only.
                dataGridView1.Columns[1].ReadOnly = true;
                dataGridView1.Columns[2].ReadOnly = true;
                dataGridView1.Columns[3].ReadOnly = true;
            }


        }


        /// <summary>
        /// Returns true when any character has the Unicode category OtherLetter. That category
        /// covers Hangul syllables and also other scripts such as CJK ideographs and kana, so all
        /// of those are refused as well. An empty string returns false.
        /// </summary>
        public bool IsContainHangul(string s)
        {
            char[] arr = s.ToCharArray();
            foreach (char ch in arr)
            {
                UnicodeCategory uc = char.GetUnicodeCategory(ch);
                if (uc == UnicodeCategory.OtherLetter)//korean letter detected
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Raises the stop flag, then kills the matching processes at once instead of waiting for
        /// the worker to notice the flag.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            mIsThreadStop = true;
            StopProcessThreadLoop(true);
        }

        /// <summary>
        /// Starts a run only if every path in mGlobalSession passes validation4Running. The
        /// progress bar is scaled to the number of jobs, so each finished job advances it by one
        /// step.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            if (validation4Running())
            {
                setControls(false);
                // With an empty session list validation passes, cnt is 0, and the worker's loop
                // does no work before reporting that it has finished.
                int cnt = mGlobalSession.Count;
                if (label_Progress.InvokeRequired)
                {
                    label_Progress.BeginInvoke(new Action(() => label_Progress.Text = string.Format("State : Started")));
                }
                else
                {
                    label_Progress.Text = string.Format("State : Started");
                }
                
                if (progressBar1.InvokeRequired)
                {
                    progressBar1.BeginInvoke(new Action(() => progressBar1.Style = ProgressBarStyle.Continuous));
                    progressBar1.BeginInvoke(new Action(() => progressBar1.Minimum = 0));
                    progressBar1.BeginInvoke(new Action(() => progressBar1.Maximum = cnt));
                    progressBar1.BeginInvoke(new Action(() => progressBar1.Step = 1));
                    progressBar1.BeginInvoke(new Action(() => progressBar1.Value = 0));
                }
                else
                {
                    progressBar1.Style = ProgressBarStyle.Continuous;
                    progressBar1.Minimum = 0;
                    progressBar1.Maximum = cnt;
                    progressBar1.Step = 1;
                    progressBar1.Value = 0;
                }

                // The flag is cleared before the thread starts, so a stop request left over from
                // an earlier run cannot end this one.
                mIsThreadStop = false;
                // The thread is a foreground thread by default, so the process stays alive until
                // the loop returns, even after the window is closed.
                mThreadLoop = new Thread(new ThreadStart(() => ProcessThreadLoop()));
                mThreadLoop.Start();
            }
            else
            {
                MessageBox.Show("Can not Start measurement, Please Check if all cells are green.");
            }
        }
        
        /// <summary>
        /// Runs on the worker thread. For each job it starts PESQ_Runtime.exe with the job's three
        /// paths and waits for the tool to finish before moving on. The label and the progress bar
        /// are updated through BeginInvoke, and StopProcessThreadLoop(false) is called at the end.
        /// </summary>
        private void ProcessThreadLoop()
        {
            // The job count is read once. Editing is locked during the run, so the list is not
            // expected to change while this loop runs.
            int cnt = mGlobalSession.Count;
            //PESQ --- Start ---
            ProcessStartInfo p = new ProcessStartInfo();
            p.FileName = Path.Combine(Application.StartupPath, "PESQ_Utils", "PESQ_Runtime.exe");
            p.CreateNoWindow = true;
            // Redirecting standard output requires UseShellExecute to be false. CreateNoWindow
            // keeps the console tool from opening a window.
            p.RedirectStandardOutput = true;
            p.UseShellExecute = false;
            for (int sequenceIndex = 0; sequenceIndex < cnt; sequenceIndex++)
            {
                // The fixed option text comes first, then the reference, target and report paths,
                // each in double quotes so that paths containing spaces stay single arguments.
                p.Arguments = "+16000 +wb \"" + mGlobalSession[sequenceIndex][FILE_INDEX_REFERENCE] + "\"  \"" + mGlobalSession[sequenceIndex][FILE_INDEX_TARGET] + "\"  \"" + mGlobalSession[sequenceIndex][FILE_INDEX_REPORT] + "\"";
                Process process = Process.Start(p);
                // ReadToEnd blocks until the tool closes its output stream, which is what keeps
                // the jobs strictly one at a time. The text that is read is not used afterwards.
                string output = process.StandardOutput.ReadToEnd();
                //User part can break loop.
                if (mIsThreadStop)
                {
                    StopProcessThreadLoop(true);
                    return;
                }
                if (label_Progress.InvokeRequired)
                {
                    label_Progress.BeginInvoke(new Action(() => label_Progress.Text = string.Format("State : On working [ {0} / {1} ]", sequenceIndex + 1, cnt)));
                }
                else
                {
                    label_Progress.Text = string.Format("State : On working [ {0} / {1} ]", sequenceIndex + 1, cnt);
                }

                // Progress counts finished jobs, 1-based. For example, with 4 jobs the bar reads
                // 1, 2, 3 and then 4, and the value is capped at Maximum in case the two ever
                // differ.
                int newVal = sequenceIndex + 1;
                if (newVal > progressBar1.Maximum)
                    newVal = progressBar1.Maximum;

                if (progressBar1.InvokeRequired)
                {
                    progressBar1.BeginInvoke(new Action(() => progressBar1.Value = newVal));
                }
                else
                {
                    progressBar1.Value = newVal;
                }

                Thread.Sleep(5);
            }
            StopProcessThreadLoop(false);
        }

        /// <summary>
        /// Replaces the whole session with the contents of a chosen .PESQ text file. Header lines
        /// are skipped, every line that splits into exactly three comma-separated parts becomes a
        /// job, and any other line is ignored.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            string initialDirectory = Path.Combine(Application.StartupPath, "PESQ_Multi_Session");
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.InitialDirectory = initialDirectory;
            fileDialog.Title = "PESQ Manager Session file load";
            // Filter pairs are separated by '|': a .PESQ filter entry and an all-files entry.
            fileDialog.Filter = "PESQ 파일 (*.PESQ) | *.PESQ; | 모든 파일 (*.*) | *.*";
            DialogResult result = fileDialog.ShowDialog();
            try
            {
                if (result.Equals(DialogResult.OK))
                {
                    var fileFullName = fileDialog.FileName;// It returns with name extension
                    // The reader is closed only on the success path below.
                    StreamReader sr = new StreamReader(fileFullName);
                    string Line = "";
                    //Clear the data
                    dataGridView1.Rows.Clear();
                    // The grid is cleared before the list, so the RowsRemoved handler fired by
                    // Rows.Clear runs while the list still holds the old entries.
                    mGlobalSession.Clear();
                    while (Line != null)//Until it is empty
                    {
                        Line = sr.ReadLine();
                        if (Line != null)
                        {
                            // These three phrases appear in the header line that btnSave_Click
                            // writes, so a saved file loads back without that header being read as
                            // a job.
                            if (Line.Contains("Reference file list"))
                            {
                                continue;
                            }
                            else if (Line.Contains("Target file list"))
                            {
                                continue;
                            }
                            else if (Line.Contains("PESQ result file list"))
                            {
                                continue;
                            }
                            // The path text is split on every comma. For example,
                            // "a.wav,b.wav,r.txt" gives three parts and becomes one job, while a
                            // path that itself contains a comma gives more than three parts and
                            // that line is skipped.
                            string[] Splits = Line.Split(',');
                            if (Splits.Length == 3)
                            {
                                mGlobalSession.Add(new List<string>());
                                int cnt = mGlobalSession.Count;
                                mGlobalSession[cnt - 1].Add(Splits[FILE_INDEX_REFERENCE]);
                                mGlobalSession[cnt - 1].Add(Splits[FILE_INDEX_TARGET]);
                                mGlobalSession[cnt - 1].Add(Splits[FILE_INDEX_REPORT]);
                                AddRow(mGlobalSession[cnt - 1][FILE_INDEX_REFERENCE],
                                       mGlobalSession[cnt - 1][FILE_INDEX_TARGET],
                                       mGlobalSession[cnt - 1][FILE_INDEX_REPORT]);

                                // The new entry's index cnt - 1 is also its grid row index,
                                // because both lists were cleared together above.
                                AutoSizeUpdateRow(cnt - 1);
                            }
                        }
                    }
                    sr.Close();
                    // Load text box
                    if (txtSessionName.InvokeRequired)
                    {
                        txtSessionName.BeginInvoke(new Action(() => txtSessionName.Text = fileFullName));
                    }
                    else
                    {
                        txtSessionName.Text = fileFullName;
                    }

                    // If no line matched, the grid is left empty and the state label keeps its
                    // previous text.
                    if (mGlobalSession.Count > 0)
                    {
                        if (label_Progress.InvokeRequired)
                        {
                            label_Progress.BeginInvoke(new Action(() => label_Progress.Text = string.Format("State : Ready to run")));
                        }
                        else
                        {
                            label_Progress.Text = string.Format("State : Ready to run");
                        }
                    }

                    // Clearing the current cell keeps the grid from starting an edit in a selected
                    // cell.
                    dataGridView1.CurrentCell = null;//cell edit blocking.
                    return;
                }
                else if (result.Equals(DialogResult.Cancel))
                {
                    return;
                }
            }
            catch (Exception se)
            {
                MessageBox.Show("File Open Error : " + se.Message);
            }
        }

        /// <summary>
        /// Writes one header line and then one "reference,target,report" line per job, in list
        /// order. The header contains the three phrases that btnLoad_Click skips, so the saved file
        /// loads back as the same jobs.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string initialDirectory = Path.Combine(Application.StartupPath, "PESQ_Multi_Session");
            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.InitialDirectory = initialDirectory;
            fileDialog.Title = "PESQ Manager Session file save";
            fileDialog.OverwritePrompt = true;
            fileDialog.Filter = "PESQ 파일 (*.PESQ) | *.PESQ; | 모든 파일 (*.*) | *.*";
            DialogResult result = fileDialog.ShowDialog();
            try
            {
                if (result.Equals(DialogResult.OK))
                {
                    string fileFullName = fileDialog.FileName;
                    txtSessionName.Text = fileFullName;
                    // File.CreateText replaces any existing file of that name. The dialog has
                    // already asked for confirmation because OverwritePrompt is set.
                    StreamWriter SW = File.CreateText(fileFullName);
                    //Write remark first
                    SW.WriteLine(" [ Reference file list ] , [ Target file list ] , [ PESQ result file list ] ");
                    int cnt = mGlobalSession.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        //Write contents
                        SW.WriteLine("{0},{1},{2}", mGlobalSession[i][FILE_INDEX_REFERENCE],
                                                    mGlobalSession[i][FILE_INDEX_TARGET],
                                                    mGlobalSession[i][FILE_INDEX_REPORT]);
                    }
                    SW.Close();
                    return;
                }
                else if (result.Equals(DialogResult.Cancel))
                {
                    return;
                }
            }
            catch (Exception se)
            {
                MessageBox.Show("File Open Error : " + se.Message);
            }
        }

        /// <summary>
        /// Puts a dropped file path into the grid cell under the mouse. Only path columns of real
        /// or new rows accept a drop, and the extension rule of the target column must be met.
        /// </summary>
        private void FileDragDrop(System.Object sender, System.Windows.Forms.DragEventArgs e)
        {
            // The drop point is taken from the current cursor position, converted to grid
            // coordinates, because the grid hit test works on client coordinates.
            Point tablePoint = dataGridView1.PointToClient(Cursor.Position);
            if (e.Data.GetDataPresent(System.Windows.Forms.DataFormats.FileDrop) == true)
            {
                //Access the pointed table values according to mouse clicked point.
                DataGridView.HitTestInfo hitTest = dataGridView1.HitTest(tablePoint.X, tablePoint.Y);
                // Drops on the order column or on a header (RowIndex -1) are ignored.
                if (hitTest.ColumnIndex == 0 || hitTest.RowIndex < 0) return;
                string[] pathes = (string[])e.Data.GetData(System.Windows.Forms.DataFormats.FileDrop);
                // Each dropped file is written to the same cell, so when several files are dropped
                // only the last valid one remains. The first file that fails a check shows a
                // message and stops the loop, but cells already written keep their new value.
                foreach (string path in pathes)
                {
                    if (IsContainHangul(path))
                    {
                        MessageBox.Show("Sorry, We are not allow Hangul contains directory or file");
                        return;
                    }

                    string fileName = System.IO.Path.GetFileName(path);
                    if (hitTest.ColumnIndex == (FILE_INDEX_REFERENCE + 1) || hitTest.ColumnIndex == (FILE_INDEX_TARGET + 1))
                    {
                        // This check only looks for the letters "wav" anywhere in the lowercased
                        // name. The exact .wav check and the cell colour come later, from the
                        // CellValueChanged handler that the assignment below triggers; for
                        // example, a file named wave_notes.txt passes here and is then coloured
                        // orange.
                        if (fileName.ToLower().Contains("wav"))
                        {
                            // Assigning Value raises CellValueChanged, which stores the path in
                            // mGlobalSession and colours the cell.
                            dataGridView1[hitTest.ColumnIndex, hitTest.RowIndex].Value = path;//It works
                        }
                        else
                        {
                            MessageBox.Show("Sorry, We are only allow wav file");
                            return;
                        }
                    }
                    else if (hitTest.ColumnIndex == (FILE_INDEX_REPORT + 1))
                    {
                        if (fileName.ToLower().Contains("txt"))
                        {
                            dataGridView1[hitTest.ColumnIndex, hitTest.RowIndex].Value = path;//It works
                        }
                        else
                        {
                            MessageBox.Show("Sorry, We are only allow text file");
                            return;
                        }
                    }
                }

                AutoSizeUpdateRow(hitTest.RowIndex);
                dataGridView1.CurrentCell = null;//cell edit blocking.
            }
        }
        /// <summary>
        /// Only file drops are accepted; any other dragged data shows the no-drop cursor.
        /// </summary>
        private void FileDragEnter(System.Object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (e.Data.GetDataPresent(System.Windows.Forms.DataFormats.FileDrop) == true)
                e.Effect = DragDropEffects.All;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Replaces one directory string in every reference path. The dialog is seeded with the
        /// directory of row 0's reference path, and on OK each entry's reference path has
        /// SourceString replaced by TargetString.
        /// </summary>
        private void EditReference()
        {
            Form_ChangeString Form_ChangeString = new Form_ChangeString();
            Form_ChangeString.Owner = this;
            Form_ChangeString.Text = "PESQ Manager - Path Editor(You can edit reference file's directory)";

            if (dataGridView1[FILE_INDEX_REFERENCE + 1, 0] != null)// If cell has value
            {
                // The cast expects a string value in row 0. GetDirectoryName removes the file
                // name, so for example C:\a\b\ref.wav gives C:\a\b.
                string currentSource = (string)dataGridView1[FILE_INDEX_REFERENCE + 1, 0].Value;
                string removedFileDirectory = System.IO.Path.GetDirectoryName(currentSource);
                Form_ChangeString.SendValue = removedFileDirectory;
                DialogResult result = Form_ChangeString.ShowDialog();
                if (result.Equals(DialogResult.OK))
                {
                    int cnt = mGlobalSession.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        //Prepare the string
                        string source = mGlobalSession[i][FILE_INDEX_REFERENCE];
                        // The first entry whose reference path does not contain SourceString ends
                        // the whole method. Entries before it keep their new paths, and the column
                        // resize below is skipped.
                        if (string.IsNullOrEmpty(this.SourceString) || !source.Contains(this.SourceString))//running directory changed, or the first row held no directory.
                        {
                            return;
                        }

                        // Replace changes every occurrence of SourceString in the path, not only
                        // the leading directory.
                        string target = source.Replace(this.SourceString, this.TargetString);

                        mGlobalSession[i][FILE_INDEX_REFERENCE] = target;
                        // This assignment also raises CellValueChanged, which writes the same
                        // value into mGlobalSession again and recolours the cell; the colouring
                        // below repeats that result.
                        dataGridView1[FILE_INDEX_REFERENCE + 1, i].Value = target;
                        if (ExistFile(target) && IsThisWavFile(target))
                        {
                            dataGridView1.Rows[i].Cells[FILE_INDEX_REFERENCE + 1].Style.BackColor = Color.GreenYellow;
                        }
                        else
                        {
                            dataGridView1.Rows[i].Cells[FILE_INDEX_REFERENCE + 1].Style.BackColor = Color.Orange;
                        }
                    }

                    AutoSizeUpdateColumn(FILE_INDEX_REFERENCE + 1);
                    dataGridView1.CurrentCell = null;//cell edit blocking.
                }
            }
        }

        /// <summary>
        /// Same steps as EditReference, applied to the target column and slot.
        /// </summary>
        private void EditTarget()
        {
            Form_ChangeString Form_ChangeString = new Form_ChangeString();
            Form_ChangeString.Owner = this;
            Form_ChangeString.Text = "PESQ Manager - Path Editor(You can edit target file's directory)";

            if (dataGridView1[FILE_INDEX_TARGET + 1, 0] != null)// If cell has value
            {
                string currentSource = (string)dataGridView1[FILE_INDEX_TARGET + 1, 0].Value;
                string removedFileDirectory = System.IO.Path.GetDirectoryName(currentSource);
                Form_ChangeString.SendValue = removedFileDirectory;
                DialogResult result = Form_ChangeString.ShowDialog();
                if (result.Equals(DialogResult.OK))
                {
                    int cnt = mGlobalSession.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        //Prepare the string
                        string source = mGlobalSession[i][FILE_INDEX_TARGET];
                        if (string.IsNullOrEmpty(this.SourceString) || !source.Contains(this.SourceString))//running directory changed, or the first row held no directory.
                        {
                            return;
                        }

                        string target = source.Replace(this.SourceString, this.TargetString);

                        mGlobalSession[i][FILE_INDEX_TARGET] = target;
                        dataGridView1[FILE_INDEX_TARGET + 1, i].Value = target;
                        if (ExistFile(target) && IsThisWavFile(target))
                        {
                            dataGridView1.Rows[i].Cells[FILE_INDEX_TARGET + 1].Style.BackColor = Color.GreenYellow;
                        }
                        else
                        {
                            dataGridView1.Rows[i].Cells[FILE_INDEX_TARGET + 1].Style.BackColor = Color.Orange;
                        }
                    }

                    AutoSizeUpdateColumn(FILE_INDEX_TARGET + 1);
                    dataGridView1.CurrentCell = null;//cell edit blocking.
                }
            }
        }

        /// <summary>
        /// Points every job at one report file chosen in a save dialog. The folder and an empty
        /// file are created if they are missing, and names containing OtherLetter characters are
        /// refused before anything is changed.
        /// </summary>
        private void EditReport()
        {
            string initialDirectory = Path.Combine(Application.StartupPath, "PESQ_Measurement_Report");
            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.InitialDirectory = initialDirectory;
            fileDialog.Title = "PESQ_Manager Changing the PESQ report file path(Select exist file to overwrite or Make new one and select)";
            fileDialog.OverwritePrompt = true;
            fileDialog.Filter = "txt 파일 (*.txt) | *.txt; | 모든 파일 (*.*) | *.*";
            DialogResult result = fileDialog.ShowDialog();
            try
            {
                if (result.Equals(DialogResult.OK))
                {
                    string fileFullName = fileDialog.FileName;
                    string directory = System.IO.Path.GetDirectoryName(fileFullName);
                    if (IsContainHangul(fileFullName))
                    {
                        MessageBox.Show("Sorry, We are not allow Hangul contains directory or file");
                        return;
                    }
                    DirectoryInfo myDirectoryInfo = new DirectoryInfo(directory);
                    FileInfo myFileInfo = new FileInfo(fileFullName);
                    // A creation failure is only shown in a message box; the loop below still
                    // assigns the path, and the cell turns orange if the file does not exist.
                    if (!myDirectoryInfo.Exists)
                    {
                        try
                        {
                            myDirectoryInfo.Create();
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Exception : " + ex);
                        }
                    }
                    if (!myFileInfo.Exists)
                    {
                        try
                        {
                            File.Create(fileFullName).Close();
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Exception : " + ex);
                        }
                    }
                    // Every entry and every grid row receives the same report path, so after this
                    // edit all jobs write to one file.
                    int cnt = mGlobalSession.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        mGlobalSession[i][FILE_INDEX_REPORT] = fileFullName;
                        dataGridView1[FILE_INDEX_REPORT + 1, i].Value = fileFullName;
                        if (ExistFile(fileFullName) && IsThisTxtFile(fileFullName))
                        {
                            dataGridView1.Rows[i].Cells[FILE_INDEX_REPORT + 1].Style.BackColor = Color.GreenYellow;
                        }
                        else
                        {
                            dataGridView1.Rows[i].Cells[FILE_INDEX_REPORT + 1].Style.BackColor = Color.Orange;
                        }
                    }

                    AutoSizeUpdateColumn(FILE_INDEX_REPORT + 1);
                    dataGridView1.CurrentCell = null;//cell edit blocking.
                    return;
                }
                else if (result.Equals(DialogResult.Cancel))
                {
                    return;
                }
            }
            catch (Exception se)
            {
                MessageBox.Show("File Open Error : " + se.Message);
            }
        }
        /// <summary>
        /// Returns true only when a file exists at the path. The FileInfo constructor throws on a
        /// null or empty path, and that exception reaches the caller.
        /// </summary>
        private bool ExistFile(string path)
        {
            bool retVal = false;
            FileInfo fileInfo = new FileInfo(path);
            if (fileInfo.Exists)
            {
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Requires an existing file whose final extension is .wav in any letter case. For example,
        /// a.WAV returns true and a.wav.bak returns false.
        /// </summary>
        private bool IsThisWavFile(string path)
        {
            bool retVal = false;
            FileInfo fileInfo = new FileInfo(path);
            if (fileInfo.Exists)
            {
                if (Path.GetExtension(path).Equals(".wav", StringComparison.OrdinalIgnoreCase))
                {
                    retVal = true;
                }
            }
            return retVal;
        }
        /// <summary>
        /// Same check as IsThisWavFile, for the .txt extension.
        /// </summary>
        private bool IsThisTxtFile(string path)
        {
            bool retVal = false;
            FileInfo fileInfo = new FileInfo(path);
            if (fileInfo.Exists)
            {
                if (Path.GetExtension(path).Equals(".txt", StringComparison.OrdinalIgnoreCase))
                {
                    retVal = true;
                }
            }
            return retVal;
        }
        /// <summary>
        /// Keeps mGlobalSession in step with typed or dropped cell values. It handles three cases:
        /// a row typed into the new-row placeholder, an emptied cell, and a plain edit of a path
        /// cell, which also recolours that cell. It runs again for each assignment it makes to the
        /// grid.
        /// </summary>
        private void DataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Re-posting with BeginInvoke runs this handler again once the current event has
            // finished, when the typed row has been added.
            if (dataGridView1.IsCurrentCellInEditMode && dataGridView1.Rows[e.RowIndex].IsNewRow)//Mono adds the typed new row after this event
            {
                BeginInvoke(new Action(() => DataGridView1_CellValueChanged(sender, e)));
                return;
            }
            if (Convert.ToString(dataGridView1[e.ColumnIndex, e.RowIndex].Value).Length == 0)//a cleared cell holds DBNull or ""
            {
                // Writing "null" raises this event again; the second pass stores "null" in the
                // entry and colours the cell orange.
                dataGridView1[e.ColumnIndex, e.RowIndex].Value = "null";//no file, as Add Row leaves it
                return;
            }
            bool NewRowAdded = false;
            int rowIndex = e.RowIndex;
            int columnIndex = e.ColumnIndex;
            // New rows copy the report path from row 0, so every row added this way shares the
            // first row's report file.
            string report = (string)dataGridView1[FILE_INDEX_REPORT + 1, 0].Value ?? "null";//the report file path is fixed by the value of 1st row 3rd column.             
            string order = (string)dataGridView1[0, rowIndex].Value;
            string path = (string)dataGridView1[columnIndex, rowIndex].Value;
            // The warning text replaces the path. On the re-entered pass it contains no
            // OtherLetter characters, so it is stored in the entry and coloured orange like any
            // path that does not exist.
            if (IsContainHangul(path))
            {
                MessageBox.Show("Sorry, We are not allow Hangul contains directory or file");
                dataGridView1[columnIndex, rowIndex].Value = "Sorry, We are not allow Hangul contains directory or file";
                return;
            }
            if (order == null)
            {
                order = "null";
            }

            // Example: with 2 entries, typing into the placeholder gives 3 data rows plus a new
            // placeholder, so RowCount is 4, tableRowCount is 3, and one entry holding "null",
            // "null" and the shared report path is appended.
            int tableRowCount = dataGridView1.RowCount - 1;//minus 1 because of new row
            if (tableRowCount > mGlobalSession.Count)//New order added
            {
                NewRowAdded = true;
                mGlobalSession.Add(new List<string>());
                int cnt = mGlobalSession.Count;
                mGlobalSession[cnt - 1].Add("null");
                mGlobalSession[cnt - 1].Add("null");
                mGlobalSession[cnt - 1].Add(report);//always same value
            }
            // Grid column c maps to entry slot c - 1; an edit to column 0 changes nothing in the
            // list.
            if (columnIndex > 0)// except the order column.
            {
                mGlobalSession[rowIndex][columnIndex - 1] = path;
            }
            //Changing the cell color.
            if (columnIndex == (FILE_INDEX_REFERENCE + 1) || columnIndex == (FILE_INDEX_TARGET + 1))
            {
                if (ExistFile(path) && IsThisWavFile(path))
                {
                    dataGridView1.Rows[rowIndex].Cells[columnIndex].Style.BackColor = Color.GreenYellow;
                }
                else
                {
                    dataGridView1.Rows[rowIndex].Cells[columnIndex].Style.BackColor = Color.Orange;
                }
            }
            else if (columnIndex == (FILE_INDEX_REPORT + 1))
            {
                if (ExistFile(path) && IsThisTxtFile(path))
                {
                    dataGridView1.Rows[rowIndex].Cells[columnIndex].Style.BackColor = Color.GreenYellow;
                }
                else
                {
                    dataGridView1.Rows[rowIndex].Cells[columnIndex].Style.BackColor = Color.Orange;
                }
            }
            //Fill the cell
            if (NewRowAdded)
            {
                // The order number for the new row is tableRowCount, which is 3 in the example
                // above. Each assignment in this block re-enters the handler, but the row count no
                // longer exceeds the list count, so those passes only store values and colour
                // cells.
                dataGridView1.Rows[rowIndex].Cells[0].Value = tableRowCount.ToString();
                // The loop covers columns 1 and 2 only and skips the column the user typed in;
                // column 3 is set to the shared report path just after.
                for (int i = 1; i < FILE_INDEX_REPORT + 1 ; i++)
                {
                    if (i == columnIndex)
                        continue;// don't overwrite 

                    dataGridView1.Rows[rowIndex].Cells[i].Value = "null";
                }
                dataGridView1.Rows[rowIndex].Cells[FILE_INDEX_REPORT + 1].Value = report;
            }
            AutoSizeUpdateRow(e.RowIndex);
        }

        /// <summary>
        /// Removes the matching session entry when a grid row is deleted, then renumbers the rows.
        /// Because &amp;&amp; binds tighter than ||, the first test is the three-part placeholder
        /// case, and the second skips any index with no matching entry, such as the new-row
        /// placeholder.
        /// </summary>
        private void CellRowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            //default condition --->[e.RowCount][e.RowIndex]
            //default exist                  1    0
            //clicked new row Create         2    0 ---we had better to ingore this...code makes ghost.
            //So We customize
            if( e.RowCount == 2 && e.RowIndex == 0 && dataGridView1.Rows.Count == 0 || e.RowIndex >= mGlobalSession.Count)
            {
                return;
            }
            // Only one entry is removed, at e.RowIndex.
            mGlobalSession.RemoveAt(e.RowIndex);
            refreshOrder();
        }

        private void refreshOrder()
        {
            // The last row is the new-row placeholder, so it is left unnumbered.
            int CNT = dataGridView1.Rows.Count - 1;
            for (int i = 0; i < CNT; i++)
            {
                // Order numbers are 1-based: row index 0 shows "1".
                dataGridView1.Rows[i].Cells[0].Value = string.Format("{0}", (i+1));
                dataGridView1.Rows[i].Cells[0].ReadOnly = true;
            }
        }

        /// <summary>
        /// Returns false at the first path that fails. Slots 0 and 1 must be existing .wav files
        /// and slot 2 an existing .txt file; "null" placeholders fail the existence test. An empty
        /// list returns true.
        /// </summary>
        private bool validation4Running()
        {
            bool retVal = true;
            int cnt = mGlobalSession.Count;
            for (int i = 0; i < cnt; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    //reference
                    //target
                    //report
                    string filePath = mGlobalSession[i][j];
                    if (!ExistFile(filePath))
                    {
                        retVal = false;
                        return retVal;
                    }

                    if (j < 2)//in case of reference, target path
                    {
                        if (!IsThisWavFile(filePath))
                        {
                            retVal = false;
                            return retVal;
                        }
                    }
                    else// in case of report
                    {
                        if (!IsThisTxtFile(filePath))
                        {
                            retVal = false;
                            return retVal;
                        }
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Appends a job holding placeholder paths and row 0's report path to both the list and the
        /// grid. AddRow takes the order number from Rows.Count, so the new row is numbered one past
        /// the last data row, and its placeholder cells are coloured orange.
        /// </summary>
        private void btnAddRow_Click(object sender, EventArgs e)
        {
            string report = (string)dataGridView1[FILE_INDEX_REPORT + 1, 0].Value ?? "null";//the report file path is fixed by the value of 1st row 3rd column.             
            mGlobalSession.Add(new List<string>());
            int cnt = mGlobalSession.Count;
            mGlobalSession[cnt - 1].Add("null");
            mGlobalSession[cnt - 1].Add("null");
            mGlobalSession[cnt - 1].Add(report);//always same report value
            AddRow("null", "null", report);
        }

        /// <summary>
        /// Only a double-click on a column header opens the column-wide editor for that path
        /// column. Double-clicks on data cells are not handled here.
        /// </summary>
        private void CellMouseDoubleClicked(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex == -1)//Edit throughout row
            {
                if (e.ColumnIndex == FILE_INDEX_REFERENCE + 1)//reference
                {
                    EditReference();
                }
                else if (e.ColumnIndex == FILE_INDEX_TARGET + 1)
                {
                    EditTarget();
                }
                else if (e.ColumnIndex == FILE_INDEX_REPORT + 1)
                {
                    EditReport();
                }
            }
        }
    }
}
