/*
 * Shared fixtures for the form tests. ProgramFolder copies the built PESQ_Utils files into the
 * folder the form reads from before the first test of the "Form" collection runs. After the last
 * test it removes the folders it laid out. FormTest shows a fresh manager form for each test. It
 * gives tests access to the form's controls, its private session list and the modal dialogs it
 * opens. Test classes in one xUnit collection run one at a time, so the forms and the shared
 * folder are never used by two tests at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace PESQ_Manager.Tests
{
    // The form finds its files at Application.StartupPath, the folder of the test host:
    // lay out PESQ_Utils there for the run and take away what the run left.
    public class ProgramFolder : IDisposable
    {
        /// <summary>
        /// Folder where the form finds PESQ_Utils and creates PESQ_Measurement_Report.
        /// </summary>
        public static readonly string Dir = Application.StartupPath;
        /// <summary>
        /// Folder where the test build placed its own PESQ_Utils copy.
        /// </summary>
        static readonly string Built = AppDomain.CurrentDomain.BaseDirectory;
        static readonly string[] Laid = { "PESQ_Utils", "PESQ_Measurement_Report" };

        public ProgramFolder()
        {
            // GetFiles throws if the build has no PESQ_Utils folder. Copies overwrite any files
            // already in place.
            foreach (string file in Directory.GetFiles(Path.Combine(Built, "PESQ_Utils")))
            {
                Directory.CreateDirectory(Path.Combine(Dir, "PESQ_Utils"));
                File.Copy(file, Path.Combine(Dir, "PESQ_Utils", Path.GetFileName(file)), true);
            }
        }

        public void Dispose()
        {
            // When both paths name the same folder, the laid-out files are the build's own and are
            // left alone. Trimming '/' keeps a trailing slash from deciding the comparison.
            if (Path.GetFullPath(Dir).TrimEnd('/') == Path.GetFullPath(Built).TrimEnd('/')) return;
            foreach (string name in Laid)
            {
                // PESQ_Measurement_Report is removed as well, because the form creates it in Dir.
                if (Directory.Exists(Path.Combine(Dir, name))) Directory.Delete(Path.Combine(Dir, name), true);
            }
        }
    }

    /// <summary>
    /// Gives every class marked [Collection("Form")] the same single ProgramFolder instance.
    /// </summary>
    [CollectionDefinition("Form")]
    public class FormCollection : ICollectionFixture<ProgramFolder> { }

    // Shows Form_PESQ_Manager as Program does and reaches it through its controls.
    [Collection("Form")]
    public abstract class FormTest : IDisposable
    {
        protected readonly Form_PESQ_Manager Form;
        readonly List<Timer> timers = new List<Timer>();
        /// <summary>
        /// Scratch folder with a unique name for each test, deleted in Dispose.
        /// </summary>
        protected readonly string Temp = Path.Combine(Path.GetTempPath(), "pesq-test-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Sample wavs that the copied PESQ_Utils is expected to contain.
        /// </summary>
        protected static readonly string Reference = Path.Combine(ProgramFolder.Dir, "PESQ_Utils", "example_Reference.wav");
        protected static readonly string Target = Path.Combine(ProgramFolder.Dir, "PESQ_Utils", "example_target.wav");

        protected FormTest()
        {
            Directory.CreateDirectory(Temp);
            Form = new Form_PESQ_Manager();
            Form.Show();
            // Lets the form finish loading before the test body runs.
            Application.DoEvents();
        }

        public void Dispose()
        {
            // Timers are disposed before the form, so none ticks against a disposed form.
            timers.ForEach(t => t.Dispose());
            Form.Dispose();
            Directory.Delete(Temp, true);
        }

        protected DataGridView Grid { get { return Find<DataGridView>("dataGridView1"); } }

        protected List<List<string>> Session
        {
            // Returns the form's own list object, so a test that reads it after an action sees
            // that action's changes.
            get { return (List<List<string>>)typeof(Form_PESQ_Manager).GetField("mGlobalSession", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form); }
        }

        protected T Find<T>(string name) where T : Control
        {
            // Single throws unless exactly one control in the tree has this name.
            return (T)Form.Controls.Find(name, true).Single();
        }

        protected static void Raise(Control control, string method, params object[] args)
        {
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, args);
        }

        protected string[] Column(int column)
        {
            // Leaves out the grid's empty new-row line, so the result lines up with the session.
            return Grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => (string)r.Cells[column].Value).ToArray();
        }

        // Answers the modal dialogs that the next action opens, one answer each, in turn;
        // the list gets the text that each one showed (its message, else its title).
        protected List<string> Answer(params Action<Form>[] answers)
        {
            // A WinForms timer ticks on the UI thread, also inside the loop a modal dialog runs.
            // That lets it answer the dialog while the action that opened it is still blocked.
            var shown = new List<string>();
            var answered = new HashSet<Form>();
            var queue = new Queue<Action<Form>>(answers);
            var timer = new Timer { Interval = 100 };
            timers.Add(timer);
            timer.Tick += (s, e) =>
            {
                // The newest modal form not yet answered is taken. Remembering answered forms
                // keeps a dialog that is still closing from using up a second answer.
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !answered.Contains(f));
                if (dialog == null) return;
                answered.Add(dialog);
                FieldInfo message = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                // A message box is recognised by its private msgbox_text field. Any other dialog
                // reports its title instead.
                shown.Add(message != null ? (string)message.GetValue(dialog) : dialog.Text);
                queue.Dequeue()(dialog);
                if (queue.Count == 0) timer.Stop();
            };
            timer.Start();
            return shown;
        }

        protected static void Close(Form dialog)
        {
            dialog.Close();
        }

        protected static Action<Form> FileName(string path)
        {
            return dialog =>
            {
                List<Control> controls = dialog.Controls.Cast<Control>().ToList();
                // The file-name box is the only editable ComboBox of exactly that type among the
                // dialog's direct controls.
                controls.OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                // The dialog's accept button reads Save or Open.
                controls.OfType<Button>().Single(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            };
        }
    }
}
