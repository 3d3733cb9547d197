/*
 * Searches a small tree for *.txt and checks that c.log is skipped and folder files precede
 * subfolder files.
 */
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace FastFileFinder
{
    /// <summary>
    /// Runs a search in the main window.
    /// </summary>
    public class MainFormTests
    {
        [Fact]
        public void SearchListsFolderBeforeSubfolders()
        {
            Directory.CreateDirectory("tree/sub");
            foreach (string name in new[] { "tree/b.txt", "tree/c.log", "tree/sub/a.txt" })
            {
                File.WriteAllText(name, "");
            }
            // Lets the worker's progress and completion events run on this thread when DoEvents
            // pumps messages.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            MainForm form = new MainForm();
            form.folderTextBox.Text = "tree";
            form.fileNameTextBox.Text = "*.txt";
            form.Show();
            form.searchButton.PerformClick();
            // Search is re-enabled only in RunWorkerCompleted, so this loop ends when the search
            // finishes.
            while (!form.searchButton.Enabled)
            {
                Application.DoEvents();
            }
            Assert.Equal<object>(new[] { "tree/b.txt", "tree/sub/a.txt" }, form.resultsListBox.Items);
        }
    }
}
