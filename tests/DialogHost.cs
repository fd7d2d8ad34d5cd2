/*
 * Opens NecessaryViewsDlg the way the host does, through RunDialog, on a private temporary copy of
 * the data folder, and lets tests drive it. The constructor resets the user settings, copies the
 * data files and points RENREDEX_DATA at the copy, so every file read and write lands there. Run
 * starts an STA thread, polls with a WinForms timer until the dialog is visible, runs the steps
 * and closes the dialog, then rethrows any failure and returns the captured console output. Get,
 * Raise and the other helpers reach private fields and protected methods by reflection, so they
 * must be called inside Run's steps. Parallel runs are turned off because the environment
 * variable, Console.Out and Settings.Default are shared by the whole process.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Autodesk.RenreDex.AstNecessaryViewsConfig;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AstNecessaryViewsConfig.Tests
{
    // Opens the dialog as the host does (RunDialog) on a copy of the stand-in data and drives it
    public class DialogHost
    {
        /// <summary>
        /// A new GUID makes the folder unique to each DialogHost.
        /// </summary>
        public string Data { get; } = Path.Combine(Path.GetTempPath(), "nv-" + Guid.NewGuid().ToString("N"));
        public NecessaryViewsDlg Dlg { get; private set; }

        public DialogHost(string ownerKey = "USR")
        {
            // Reset puts the user settings back to their defaults, so values saved by an earlier
            // test do not leak into this one.
            Settings.Reset();
            Directory.CreateDirectory(Data);
            foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data")))
            {
                File.Copy(file, Path.Combine(Data, Path.GetFileName(file)));
            }
            // The owner key goes into the copied Settings.xml before the dialog can read it.
            SetSetting("ODBC_OwnerKey", ownerKey);
            Environment.SetEnvironmentVariable("RENREDEX_DATA", Data);
        }

        /// <summary>
        /// The Settings class is internal to the dialog's assembly, so its Default instance is
        /// fetched by reflection.
        /// </summary>
        public static ApplicationSettingsBase Settings => (ApplicationSettingsBase)typeof(NecessaryViewsDlg).Assembly
            .GetType("Autodesk.RenreDex.AstNecessaryViewsConfig.Properties.Settings").GetProperty("Default").GetValue(null);

        public void SetSetting(string name, string value)
        {
            DataSet ds = Load("Settings");
            // The name must already be a row of the first table, because Find returns null for a
            // missing key.
            ds.Tables[0].Rows.Find(name)[1] = value;
            Save(ds, "Settings");
        }

        public DataSet Load(string database)
        {
            DataSet ds = new DataSet();
            ds.ReadXml(Path.Combine(Data, database + ".xml"), XmlReadMode.ReadSchema);
            return ds;
        }

        public void Save(DataSet ds, string database) => ds.WriteXml(Path.Combine(Data, database + ".xml"), XmlWriteMode.WriteSchema);

        // The keys and view types of a database's entries, as "key:viewType" in file order
        public string Entries(string database) => string.Join(" ", Load(database).Tables["NecessaryViewsConfiguration"].Rows
            .Cast<DataRow>().Select(r => r["Key"] + ":" + r["ViewType"]));

        // Runs RunDialog on an STA thread; steps run once the dialog shows; returns what the host stand-ins printed
        public string Run(Action<DialogHost> steps)
        {
            Exception failure = null;
            bool shown = false;
            TextWriter stdout = Console.Out;
            StringWriter output = new StringWriter();
            // Output written by the host's help and reset calls is captured here and returned to
            // the test.
            Console.SetOut(output);
            Thread thread = new Thread(() =>
            {
                // A WinForms timer ticks only while this thread is pumping messages, that is,
                // while RunDialog is showing the dialog.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    Dlg = Application.OpenForms.OfType<NecessaryViewsDlg>().FirstOrDefault();
                    // Ticks that come before the form exists or is visible just keep polling.
                    if (Dlg == null || !Dlg.Visible)
                        return;
                    // The timer stops before the steps run, so a message box that pumps messages
                    // cannot fire the tick again and run the steps a second time.
                    timer.Stop();
                    shown = true;
                    // An exception here would not reach the test's thread, so it is kept and
                    // rethrown after Join.
                    try { steps(this); } catch (Exception ex) { failure = ex; }
                    // The steps may already have closed the dialog, for example with OK or Cancel.
                    if (Dlg.Visible) Dlg.Close();
                };
                timer.Start();
                ((IAstNecessaryViewsConfigStart)new AstNecessaryViewsConfigStart()).RunDialog(IntPtr.Zero);
                timer.Dispose();
            });
            // WinForms needs a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            Console.SetOut(stdout);
            // If shown is still false, RunDialog returned without the dialog ever becoming
            // visible.
            Assert.True(shown, "the dialog did not show");
            if (failure != null)
                throw new Exception("in the dialog", failure);
            return output.ToString();
        }

        // Runs a step that shows a message box, closes the box and returns its caption
        public string Answer(Action step)
        {
            string caption = null;
            // This timer only ticks while the step's message box runs its own message loop on the
            // dialog thread, so Answer must be called from inside Run's steps.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Any visible form other than the dialog is taken to be the box. If none ever
                // appears, the step is not interrupted and caption stays null.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != Dlg && f.Visible);
                if (box == null)
                    return;
                timer.Stop();
                caption = box.Text;
                box.Close();
            };
            timer.Start();
            step();
            timer.Dispose();
            return caption;
        }

        /// <summary>
        /// The dialog's private instance fields are read by name; a wrong name makes GetField
        /// return null, and the call then throws.
        /// </summary>
        public T Get<T>(string name) => (T)typeof(NecessaryViewsDlg).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Dlg);
        public TreeView Tree => Get<TreeView>("treeView1");
        public DataGridView Grid => Get<DataGridView>("dataGridView1");
        /// <summary>
        /// The string indexer matches the node's Name key, not its text, and gives null when no
        /// node has that key.
        /// </summary>
        public TreeNode Node(string name) => Tree.Nodes[0].Nodes[name];
        public void Select(string name) => Tree.SelectedNode = Node(name);
        /// <summary>
        /// The protected On... method is found by its exact argument type and invoked in place of
        /// real mouse or keyboard input.
        /// </summary>
        public void Raise(object target, string onEvent, EventArgs e) => target.GetType().GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(target, new object[] { e });
        public void Click(string button) => Get<Button>(button).PerformClick();
        public void Tool(string button) => Get<ToolStripButton>(button).PerformClick();

        // The shown cells of a column, joined by '|'
        public string Column(int col) => string.Join("|", Grid.Rows.Cast<DataGridViewRow>().Where(r => r.Visible).Select(r => r.Cells[col].Value));
    }
}
