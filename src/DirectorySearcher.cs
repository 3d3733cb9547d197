/*
 * Walks a directory tree and reports each file matching FileName through the BackgroundWorker,
 * passing the path as user state. Search starts at InitialDirectory, and DirSearch recurses into
 * subfolders only when SearchSubfolders is set. An exception in one folder is logged to the
 * console and skips only that folder's remaining work.
 */
using System;
using System.ComponentModel;
using System.IO;

namespace FastFileFinder
{
    class DirectorySearcher
    {
        BackgroundWorker backgroundWorker;

        public DirectorySearcher(string initialDirectory, string fileName, bool searchSubfolders, BackgroundWorker backgroundWorker)
        {
            this.InitialDirectory = initialDirectory;
            this.FileName = fileName;
            this.SearchSubfolders = searchSubfolders;
            this.backgroundWorker = backgroundWorker;
        }

        public string InitialDirectory { get; set; }
        public string FileName { get; set; }
        public bool SearchSubfolders { get; set; }

        public void Search()
        {
            this.DirSearch(InitialDirectory);
        }

        private void DirSearch(string sDir)
        {
            try
            {
                foreach (string f in Directory.GetFiles(sDir, FileName))
                {
                    backgroundWorker.ReportProgress(0, f);
                }
                if (SearchSubfolders)
                {
                    foreach (string d in Directory.GetDirectories(sDir))
                    {
                        // Cancellation is checked only between subfolders, so files already found
                        // in this folder are still reported, and each parent level breaks on the
                        // same flag.
                        if (backgroundWorker.CancellationPending)
                        {
                            break;
                        }
                        this.DirSearch(d);
                    }
                }
            }
            catch (System.Exception excpt)
            {
                Console.WriteLine(excpt.Message);
            }
        }

    }
}
