/*
 * End-to-end measurement tests. Rows are filled, Start is pressed, and the test pumps the message
 * loop until the state label reports completion. It then checks the buttons, the progress bar and
 * the lines the measuring program appended to the report. Further tests check that invalid rows
 * are refused and that Stop ends a separately started program.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace PESQ_Manager.Tests
{
    public class RunTests : FormTest
    {
        Label State { get { return Find<Label>("label_Progress"); } }

        // An empty report in the first row, then Add Row, which takes it over.
        string EmptyReportForTwoRows()
        {
            string report = Path.Combine(Temp, "report.txt");
            // The report exists but is empty, so the lines the run appends can be counted. Add Row
            // then copies it into row 2.
            File.Create(report).Close();
            Grid[3, 0].Value = report;
            Find<Button>("btnAddRow").PerformClick();
            return report;
        }

        [Fact]
        public void StartMeasuresEveryRowIntoTheReport()
        {
            string report = EmptyReportForTwoRows();
            Grid[1, 1].Value = Target;
            Grid[2, 1].Value = Target;

            int changedOn = 0;
            Grid.AllowUserToDeleteRowsChanged += (s, e) => changedOn = Thread.CurrentThread.ManagedThreadId;
            Find<Button>("btnStart").PerformClick();
            Assert.False(Find<Button>("btnLoad").Enabled);
            // Polls for up to 60 seconds, pumping messages so work posted back to the UI thread
            // can run.
            for (DateTime end = DateTime.Now.AddSeconds(60); State.Text != "State : Finished all PESQ measurements" && DateTime.Now < end; Thread.Sleep(20))
            {
                Application.DoEvents();
            }
            Application.DoEvents();
            Assert.Equal("State : Finished all PESQ measurements", State.Text);
            Assert.Equal(2, Find<ProgressBar>("progressBar1").Value);
            Assert.True(Find<Button>("btnStart").Enabled && Find<Button>("btnLoad").Enabled && Find<Button>("btnSave").Enabled);
            Assert.Equal(Thread.CurrentThread.ManagedThreadId, changedOn);// the grid is given back on the UI thread
            string[] lines = File.ReadAllLines(report);
            Assert.Equal(2, lines.Length);
            Assert.StartsWith(Reference + "\t" + Target + "\t", lines[0]);
            // The target compared with itself scores the top 4.500. The line is also expected to
            // carry sample rate 16000 and wb mode.
            Assert.StartsWith(Target + "\t" + Target + "\t4.500\t16000\twb", lines[1]);
        }

        [Fact]
        public void StartRefusesRowsThatAreNotValid()
        {
            string report = EmptyReportForTwoRows();

            var shown = Answer(Close);
            Find<Button>("btnStart").PerformClick();
            // Waits in case a measurement started anyway, since the report must still be empty
            // afterwards.
            Thread.Sleep(500);
            Assert.Equal(new[] { "Can not Start measurement, Please Check if all cells are green." }, shown);
            Assert.Equal("State : On preparing", State.Text);
            Assert.Empty(File.ReadAllText(report));
        }

        [Fact]
        public void ForceCloseEndsTheProgram()
        {
            // Starts the built program as its own process. Pressing Stop on the test's form is
            // expected to make that process exit within ten seconds.
            using (Process program = Process.Start(new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PESQ_Manager.exe")) { UseShellExecute = false }))
            {
                Thread.Sleep(3000);
                Assert.False(program.HasExited);
                Find<Button>("btnStop").PerformClick();
                Assert.True(program.WaitForExit(10000));
            }
        }
    }
}
