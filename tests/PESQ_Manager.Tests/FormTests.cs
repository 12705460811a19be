/*
 * UI tests that drive Form_PESQ_Manager through its buttons, grid cells, key and drag handlers
 * raised by reflection, and header double-clicks. Each test then checks the grid, the form's
 * private session list and the cell colours. Every test starts from the freshly shown form of
 * FormTest, which has one default row holding the reference, the target and the day's report. Any
 * modal dialog is answered through Answer, which is set up before the action that opens it and
 * returns the texts the dialogs showed. The tests expect green-yellow for an accepted path and
 * orange for one that is not, and a refusal box for any path containing Hangul.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PESQ_Manager.Tests
{
    public class FormTests : FormTest
    {
        /// <summary>
        /// Text the form is expected to show in a message box, and to write into the cell, when a
        /// path contains Hangul.
        /// </summary>
        const string Refusal = "Sorry, We are not allow Hangul contains directory or file";

        string DefaultReport
        {
            // Report path the form is expected to create by default: today's date in yyyy-MM-dd
            // form, in PESQ_Measurement_Report under the program folder.
            get { return Path.Combine(ProgramFolder.Dir, "PESQ_Measurement_Report", "PESQ-Report-" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt"); }
        }

        [Fact]
        public void StartShowsTheDefaultRowAndMakesTheReport()
        {
            // Removes the report folder that was made when the fixture's form was shown, so the
            // second form shown here has to create the report again.
            Directory.Delete(Path.GetDirectoryName(DefaultReport), true);
            using (var again = new Form_PESQ_Manager())
            {
                again.Show();
                Assert.True(File.Exists(DefaultReport));
            }
            // These checks read the fixture's form, not the one disposed above.
            Assert.Equal("PESQ_Manager (Released : 2019-04-19)", Form.Text);
            Assert.Equal("State : On preparing", Find<Label>("label_Progress").Text);
            Assert.Equal(new[] { "1" }, Column(0));
            // The session holds one list of three strings per row, in the order reference, target,
            // report.
            Assert.Equal(new[] { Reference, Target, DefaultReport }, Session.Single());
            Assert.Equal(new[] { DefaultReport }, Column(3));
            // Columns 1 to 3 hold the paths and column 0 holds the row number.
            for (int i = 1; i <= 3; i++) Assert.Equal(Color.GreenYellow, Grid[i, 0].Style.BackColor);
        }

        [Fact]
        public void AddRowAppendsANullRowWithTheFirstReport()
        {
            Find<Button>("btnAddRow").PerformClick();
            Assert.Equal(new[] { "1", "2" }, Column(0));
            // A new row starts with the text "null" for both wavs and copies the first row's
            // report.
            Assert.Equal(new[] { "null", "null", DefaultReport }, Session[1]);
            Assert.Equal(new[] { "null", "null", DefaultReport }, new[] { 1, 2, 3 }.Select(i => (string)Grid[i, 1].Value));
            Assert.Equal(Color.Orange, Grid[1, 1].Style.BackColor);
            Assert.Equal(Color.Orange, Grid[2, 1].Style.BackColor);
        }

        [Fact]
        public void EditedCellsGoToTheSessionAndAreColoured()
        {
            Find<Button>("btnAddRow").PerformClick();
            Grid[1, 1].Value = Target;
            // A value set in grid column c lands in session index c - 1, so column 1 maps to
            // [1][0] and column 3 maps to [1][2].
            Assert.Equal(Target, Session[1][0]);
            Assert.Equal(Color.GreenYellow, Grid[1, 1].Style.BackColor);
            Grid[3, 1].Value = Reference;// a wav is no report
            Assert.Equal(Reference, Session[1][2]);
            Assert.Equal(Color.Orange, Grid[3, 1].Style.BackColor);

            Grid.CurrentCell = Grid[2, Grid.NewRowIndex];// typed into the empty last row
            Grid.BeginEdit(true);
            Grid.EditingControl.Text = Target;
            Grid.EndEdit();
            // Pumps pending messages so the row created by typing into the new-row line is in
            // place before the checks.
            Application.DoEvents();
            Assert.Equal(new[] { "1", "2", "3" }, Column(0));
            Assert.Equal(new[] { "null", Target, DefaultReport }, Session[2]);

            // The answer is armed before the edit, so its timer can close the refusal box while
            // the assignment below is still blocked in it.
            var shown = Answer(Close);
            Grid[2, 0].Value = "/tmp/음성.wav";
            Assert.Equal(new[] { Refusal }, shown);
            Assert.Equal(Refusal, Grid[2, 0].Value);

            // An upper-case .WAV copy is expected to be accepted as well.
            string upper = Path.Combine(Temp, "TARGET.WAV");
            File.Copy(Target, upper);
            Grid[1, 1].Value = upper;
            Assert.Equal(Color.GreenYellow, Grid[1, 1].Style.BackColor);

            Grid.CurrentCell = Grid[3, 0];// the first report cleared, then a row added
            Grid.BeginEdit(true);
            Grid.EditingControl.Text = "";
            Grid.EndEdit();
            Find<Button>("btnAddRow").PerformClick();
            // Clearing the first report turns it into "null", and the added row copies that
            // "null".
            Assert.Equal(new[] { "null", "null", "null" }, new[] { (string)Grid[3, 0].Value, Session[0][2], Session.Last()[2] });
            Assert.Equal(Color.Orange, Grid[3, 0].Style.BackColor);
        }

        [Fact]
        public void DeletedRowLeavesTheSessionRenumbered()
        {
            Find<Button>("btnAddRow").PerformClick();
            // This makes three rows. Only row 1 gets the real target, so the test can tell which
            // row was deleted.
            Find<Button>("btnAddRow").PerformClick();
            Grid[1, 1].Value = Target;
            Grid.CurrentCell = Grid[1, 1];
            Grid.Rows[1].Selected = true;
            // Calls the grid's protected key handler as a Delete key press on the selected row
            // would.
            Raise(Grid, "ProcessDataGridViewKey", new KeyEventArgs(Keys.Delete));
            // After the delete, row numbers are rewritten, so the former row 3 is now numbered 2.
            Assert.Equal(new[] { "1", "2" }, Column(0));
            Assert.Equal(new[] { Reference, "null" }, Session.Select(s => s[0]));

            for (int i = 0; i < 2; i++)// no first row left to give its report
            {
                Grid.Rows[0].Selected = true;
                Raise(Grid, "ProcessDataGridViewKey", new KeyEventArgs(Keys.Delete));
            }
            Find<Button>("btnAddRow").PerformClick();
            // With every row gone, the added row has no first row to copy, so its report is "null"
            // too.
            Assert.Equal(new[] { "null", "null", "null" }, Session.Single());
        }

        [Fact]
        public void SavedSessionLoadsBack()
        {
            Find<Button>("btnAddRow").PerformClick();
            string file = Path.Combine(Temp, "two.PESQ");
            // Supplies the save dialog's file name before btnSave opens it.
            Answer(FileName(file));
            Find<Button>("btnSave").PerformClick();
            Assert.Equal(file, Find<TextBox>("txtSessionName").Text);
            // The file holds a header line, then one comma-separated line per row in reference,
            // target, report order.
            Assert.Equal(new[] { " [ Reference file list ] , [ Target file list ] , [ PESQ result file list ] ",
                                 Reference + "," + Target + "," + DefaultReport,
                                 "null,null," + DefaultReport }, File.ReadAllLines(file));

            // Rewrites the file as its last two lines in reverse order, with no header and the
            // null row first. Loading it must replace the three rows on screen with these two.
            File.WriteAllLines(file, File.ReadAllLines(file).Reverse().Take(2));
            Find<Button>("btnAddRow").PerformClick();
            Answer(FileName(file));
            Find<Button>("btnLoad").PerformClick();
            Assert.Equal(new[] { "null", Reference }, Session.Select(s => s[0]));
            Assert.Equal(new[] { "1", "2" }, Column(0));
            Assert.Equal(new[] { "null", Reference }, Column(1));
            Assert.Equal(Color.Orange, Grid[1, 0].Style.BackColor);
            Assert.Equal(Color.GreenYellow, Grid[1, 1].Style.BackColor);
            Assert.Equal(file, Find<TextBox>("txtSessionName").Text);
            Assert.Equal("State : Ready to run", Find<Label>("label_Progress").Text);
        }

        /// <summary>
        /// Puts the cursor at the centre of the given cell and calls the grid's protected
        /// OnDragDrop with a one-file drop. The form is expected to place the file by the cursor
        /// position.
        /// </summary>
        void Drop(int column, int row, string path)
        {
            Rectangle cell = Grid.GetCellDisplayRectangle(column, row, false);
            Cursor.Position = Grid.PointToScreen(new Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2));
            var data = new DataObject(DataFormats.FileDrop, new[] { path });
            Raise(Grid, "OnDragDrop", new DragEventArgs(data, 0, Cursor.Position.X, Cursor.Position.Y, DragDropEffects.All, DragDropEffects.All));
        }

        [Fact]
        public void DroppedFilesLandInTheCellUnderTheMouse()
        {
            Find<Button>("btnAddRow").PerformClick();
            Drop(2, 1, Target);
            Assert.Equal(Target, Grid[2, 1].Value);
            Assert.Equal(Target, Session[1][1]);
            Assert.Equal(Color.GreenYellow, Grid[2, 1].Style.BackColor);

            // Two boxes are expected: one for the report dropped on a wav column and one for the
            // Hangul path. The drops on column 0 and on the header are expected to open nothing
            // and change nothing.
            var shown = Answer(Close, Close);
            Drop(1, 1, DefaultReport);
            Drop(1, 1, "/tmp/음성.wav");
            Drop(0, 1, Target);
            Drop(1, -1, Target);// a header
            Assert.Equal(new[] { "Sorry, We are only allow wav file", Refusal }, shown);
            Assert.Equal(new[] { "null", Target, DefaultReport }, Session[1]);
            // Column 0 keeps its row number after a file is dropped on it.
            Assert.Equal("2", Grid[0, 1].Value);
        }

        /// <summary>
        /// Fetches the grid's private event key and the Component.Events list by reflection, then
        /// invokes whatever handler is stored under that key with a header-style argument.
        /// </summary>
        void DoubleClickHeader(int column)
        {
            // the grid's own event, with RowIndex -1 as Windows raises it for a header (Mono raises it for data cells only)
            object key = typeof(DataGridView).GetField("CellMouseDoubleClickEvent", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var events = (EventHandlerList)typeof(Component).GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Grid);
            ((DataGridViewCellMouseEventHandler)events[key])(Grid, new DataGridViewCellMouseEventArgs(column, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)));
        }

        [Fact]
        public void PathEditorReplacesTheDirectoryOfAColumn()
        {
            string moved = Path.Combine(Temp, "moved");
            Find<Button>("btnAddRow").PerformClick();
            Grid[1, 1].Value = Path.Combine(Path.GetDirectoryName(Reference), "second.wav");
            Directory.CreateDirectory(moved);
            File.Copy(Reference, Path.Combine(moved, "example_Reference.wav"));

            // The editor should open showing the directory of the first row's reference. The test
            // replaces it with moved and accepts.
            var shown = Answer(dialog =>
            {
                Assert.Equal(Path.GetDirectoryName(Reference), dialog.Controls.Find("txtChangeString", true).Single().Text);
                dialog.Controls.Find("txtChangeString", true).Single().Text = moved;
                ((Button)dialog.Controls.Find("btnOK", true).Single()).PerformClick();
            });
            DoubleClickHeader(1);
            // The dialog's title names the column being edited.
            Assert.Equal("PESQ Manager - Path Editor(You can edit reference file's directory)", shown.Single());
            // Both references shared the first row's directory, so both now point into moved. Only
            // the first file exists there, which makes row 1 green and row 2 orange.
            Assert.Equal(new[] { Path.Combine(moved, "example_Reference.wav"), Path.Combine(moved, "second.wav") }, Session.Select(s => s[0]));
            Assert.Equal(Session.Select(s => s[0]), Column(1));
            Assert.Equal(Color.GreenYellow, Grid[1, 0].Style.BackColor);
            Assert.Equal(Color.Orange, Grid[1, 1].Style.BackColor);

            Answer(dialog =>
            {
                dialog.Controls.Find("txtChangeString", true).Single().Text = Temp;
                ((Button)dialog.Controls.Find("btnCancel", true).Single()).PerformClick();
            });
            // Cancel on the target column leaves the targets as they were.
            DoubleClickHeader(2);
            Assert.Equal(new[] { Target, "null" }, Session.Select(s => s[1]));

            Grid[1, 0].Value = "";// a first row with no directory to replace
            Answer(dialog =>
            {
                dialog.Controls.Find("txtChangeString", true).Single().Text = Temp;
                ((Button)dialog.Controls.Find("btnOK", true).Single()).PerformClick();
            });
            DoubleClickHeader(1);
            // With the first reference emptied to "null" there is no directory to replace, so
            // nothing changes.
            Assert.Equal(new[] { "null", Path.Combine(moved, "second.wav") }, Session.Select(s => s[0]));
        }

        [Fact]
        public void ReportHeaderSetsEveryRowsReport()
        {
            string report = Path.Combine(Temp, "new-report.txt");
            Find<Button>("btnAddRow").PerformClick();
            // Answers the file dialog that the report header's double-click opens.
            Answer(FileName(report));
            DoubleClickHeader(3);
            // Choosing a report path creates the file and puts it in every row.
            Assert.True(File.Exists(report));
            Assert.Equal(new[] { report, report }, Session.Select(s => s[2]));
            Assert.Equal(new[] { report, report }, Column(3));
            Assert.Equal(Color.GreenYellow, Grid[3, 1].Style.BackColor);

            Directory.CreateDirectory(Path.Combine(Temp, "보고서"));
            // Two dialogs open in turn. The file dialog is given a path under a Hangul folder, and
            // the refusal box that follows is closed.
            var shown = Answer(FileName(Path.Combine(Temp, "보고서", "r.txt")), Close);
            DoubleClickHeader(3);
            Assert.Equal(Refusal, shown.Last());
            // After the refusal, every row keeps its previous report.
            Assert.Equal(new[] { report, report }, Session.Select(s => s[2]));
        }
    }
}
