/*
 * Runs a file search on a BackgroundWorker and fills a list box with every result the worker
 * reports. The Search click clears the list, suspends its repainting, disables the button and
 * starts the worker with the folder and pattern, which DoWork hands to a DirectorySearcher along
 * with the worker. The disabled Search button serves as the running flag: each idle moment ends
 * and restarts the list update so results repaint in batches, and completion ends the last update.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace FastFileFinder
{
    /// <summary>
    /// The window: lists what a DirectorySearcher reports, a batch each time it is idle.
    /// </summary>
    class MainForm : Form
    {
        internal TextBox folderTextBox = new TextBox { Text = Environment.CurrentDirectory, Width = 280 };
        internal TextBox fileNameTextBox = new TextBox { Text = "*.*" };
        CheckBox subfoldersCheckBox = new CheckBox { Text = "Search subfolders", Checked = true, AutoSize = true };
        internal Button searchButton = new Button { Text = "Search" };
        Button cancelButton = new Button { Text = "Cancel" };
        internal ListBox resultsListBox = new ListBox { Dock = DockStyle.Fill };
        BackgroundWorker backgroundWorker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };

        public MainForm()
        {
            Controls.Add(resultsListBox);
            Controls.Add(new FlowLayoutPanel { Dock = DockStyle.Top, Controls = { folderTextBox, fileNameTextBox, subfoldersCheckBox, searchButton, cancelButton } });
            searchButton.Click += (sender, e) =>
            {
                resultsListBox.Items.Clear();
                // This BeginUpdate is closed by the EndUpdate in RunWorkerCompleted, and the idle
                // handler ends before it begins again, keeping them paired.
                resultsListBox.BeginUpdate();
                searchButton.Enabled = false;
                backgroundWorker.RunWorkerAsync(new SearchDetails { SearchFolder = folderTextBox.Text, FileName = fileNameTextBox.Text });
            };
            // CancelAsync only sets a request; the search stops early only if the code in DoWork
            // checks it.
            cancelButton.Click += (sender, e) => backgroundWorker.CancelAsync();
            backgroundWorker.DoWork += (sender, e) => new DirectorySearcher(((SearchDetails)e.Argument).SearchFolder, ((SearchDetails)e.Argument).FileName, subfoldersCheckBox.Checked, backgroundWorker).Search();
            // Raised on the UI thread that started the worker, so no Invoke is needed.
            backgroundWorker.ProgressChanged += (sender, e) => resultsListBox.Items.Add(e.UserState);
            Application.Idle += (sender, e) =>
            {
                if (!searchButton.Enabled)
                {
                    resultsListBox.EndUpdate();
                    resultsListBox.BeginUpdate();
                }
            };
            backgroundWorker.RunWorkerCompleted += (sender, e) =>
            {
                resultsListBox.EndUpdate();
                searchButton.Enabled = true;
            };
        }

        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
