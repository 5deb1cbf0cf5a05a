/*
 * A list view that shows either the machine's drives or one folder, reloading on a background
 * worker each time the location changes. ChangeDirectory picks the mode, then InitWatcher replaces
 * the file system watcher and StartWorker clears the items and starts the load. bIsLoading is set
 * from the start of a load until its completion handler, and while it is set, directory changes
 * are refused and delete notifications are dropped. Watcher events pass through thin handlers to
 * the W_ methods. The first location is the drive root of the Windows directory.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;

namespace melravo
{
    /// <summary>
    /// Logical lists the machine's drives and has no watcher; Directory lists one folder and
    /// watches it.
    /// </summary>
    enum LocationInfo
    {
        Logical,
        Directory,
    }

    /// <summary>
    /// Base class for ShellUI file browser 
    /// </summary>
    abstract class ShellUI_Browser : CListView
    {

        /// <summary>Holds pointer to folder tree control associated with this instance</summary>
        ShellUI_FolderTree pTree = null;
        /// <summary>Holds pointer to combo box (drives list) associated with this instance</summary>
        ShellUI_FileSystemCombo pCombo = null;


        string pszDirectory = null;
        FileSystemWatcher pWatcher = null;
        private FileSystemCollection pCurrentCollection = null;
        private FileSystemCollection pLoadingCollection = null;
        /// <summary>
        /// Volatile because watcher events arrive on thread-pool threads while the UI thread sets
        /// and clears this flag.
        /// </summary>
        volatile bool bIsLoading = false;
        BackgroundWorker pWorker;


        /// <summary>
        /// Static, so every browser shares this one group instance.
        /// </summary>
        private static ListViewGroup lvgDrive = new ListViewGroup( ShellInfo.TypeString.LocalDisk, HorizontalAlignment.Left);

        /// <summary>Holds current working directory</summary>
        public string CurrentDirectory
        {
            get { return (pszDirectory); }
        }
        #region FK Functions to test until functions completed.
        LocationInfo location = LocationInfo.Directory;
        public ShellUI_Browser()
        {
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            Init();
        }
        private void Init()
        {
            this.LabelEdit = true;
            try
            {
                // GetPathRoot cuts the Windows directory down to its drive root, e.g. C:\Windows
                // gives C:\ as the start folder.
                pszDirectory = Path.GetPathRoot(System.Environment.GetEnvironmentVariable("WINDIR"));
                location = LocationInfo.Directory;
            }
            catch (Exception)
            {
                // If that throws, the browser falls back to the drive list.
                pszDirectory = "";
                location = LocationInfo.Logical;
            }

            this.InitWatcher();
            this.StartWorker();
        }
      
        private void InitWatcher()
        {
            // The old watcher is disposed before it is replaced, so a folder that was left stops
            // raising events.
            if (pWatcher != null)
                pWatcher.Dispose();
            if (location == LocationInfo.Logical)
            {
                pWatcher = null;
                return;
            }

            try
            {
                pWatcher = new FileSystemWatcher(pszDirectory);

                pWatcher.Changed += new FileSystemEventHandler(pWatcher_Changed);
                pWatcher.Error += new ErrorEventHandler(pWatcher_Error);
                // Only the folder itself is watched, not its subfolders, and only for file and
                // folder name changes.
                pWatcher.IncludeSubdirectories = false;
                pWatcher.Renamed += new RenamedEventHandler(pWatcher_Renamed);
                pWatcher.Created += new FileSystemEventHandler(pWatcher_Created);
                pWatcher.Deleted += new FileSystemEventHandler(pWatcher_Deleted);
                pWatcher.EnableRaisingEvents = true;
                pWatcher.NotifyFilter = (NotifyFilters.FileName | NotifyFilters.DirectoryName);
            }
            catch (Exception err)
            {
                // The failure is shown to the user, but Init and ChangeDirectory still go on to
                // start the load.
                MBox.Error("Error initialising FileSystemWatcher object!\r\n" + err.Message);
            }
        }

        private void pWatcher_Deleted(object sender, FileSystemEventArgs e)
        {
            // Deletions are ignored while a load runs; the other notifications are passed on
            // whatever the state.
            if (bIsLoading) return;

            W_Deleted(e);
        }

        private void pWatcher_Created(object sender, FileSystemEventArgs e)
        {
            W_Created(e);
        }

        private void pWatcher_Renamed(object sender, RenamedEventArgs e)
        {
            W_Renamed(e);
        }

        private void pWatcher_Error(object sender, ErrorEventArgs e)
        {
            W_Error(e);
        }

        private void pWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            W_Changed(e);
        }

        public bool ChangeDirectory(string newDir)
        {
            // A call during a load, or with null, is refused, so only one load runs at a time.
            if (bIsLoading || newDir == null) return (false);
            // An empty string switches to the drive list, e.g. ChangeDirectory("") lists drives
            // and returns true.
            if (newDir.Length == 0)
            {
                location = LocationInfo.Logical;
                pszDirectory = newDir;
                this.InitWatcher();
                this.StartWorker();
                return (true);
            }
            // Only an absolute path to an existing folder is accepted, e.g. C:\Temp; a relative
            // path such as Temp ends in an error box and false.
            if (Path.IsPathRooted(newDir) && Directory.Exists(newDir))
            {
                pszDirectory = newDir;
                location = LocationInfo.Directory;
                this.InitWatcher();
                this.StartWorker();
                return (true);
            }
            MBox.Error("Directory does not exist or is invalid!\r\n\"" + newDir + "\"");
            return (false);
        }
        private void StartWorker()
        {
            // Each load gets a fresh worker with its own handlers; the previous one is disposed
            // first.
            if (pWorker != null)
                pWorker.Dispose();
            pWorker = new BackgroundWorker();
            pWorker.WorkerReportsProgress = true;
            pWorker.DoWork += new DoWorkEventHandler(pWorker_DoWork);
            pWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(pWorker_RunWorkerCompleted);
            pWorker.ProgressChanged += new ProgressChangedEventHandler(pWorker_ProgressChanged);
            // Set before the worker starts, so ChangeDirectory and the delete handler see the load
            // as running at once.
            bIsLoading = true;
            Items.Clear();
            // A folder load holds painting until its completion ends it. Both run on the UI
            // thread, which owns the list view.
            if (location == LocationInfo.Directory)
                BeginUpdate();
            pWorker.RunWorkerAsync();
        }

        private void pWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            
        }

        private void pWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Only the drive list is gathered here; a folder load does no work in this method.
            if (location == LocationInfo.Logical)
            {
                DriveInfo[] ardrive = DriveInfo.GetDrives();
                for (int i = 0; i < ardrive.Length; ++i)
                {
                    ShellInfo item = new ShellInfo(ardrive[i].RootDirectory.ToString(), true);
                    if (item.Type() == FS_Entry_Type.Drive)
                        pWorker.ReportProgress((int)((float)i / ardrive.Length * 100f), item);
                }
            }
        }

        private void pWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Ends the update that StartWorker began for a folder.
            if (location == LocationInfo.Directory)
                EndUpdate();
            // Clearing the flag lets ChangeDirectory and delete handling run again.
            pCurrentCollection = pLoadingCollection;
            bIsLoading = false;
        }
        private void W_Deleted(FileSystemEventArgs e)
        {
        }
        private void W_Created(FileSystemEventArgs e)
        {
        }
        private void W_Renamed(RenamedEventArgs e)
        {
        }
        private void W_Error(ErrorEventArgs e)
        {
        }
        private void W_Changed(FileSystemEventArgs e)
        {
        }


        protected override void Dispose(bool disposing)
        {
            // The watcher is disposed only on explicit disposal, not from a finalizer.
            if (disposing && pWatcher != null)
                pWatcher.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Init switches label editing on; these overrides leave the list view's own behaviour
        /// unchanged.
        /// </summary>
        protected override void OnBeforeLabelEdit(LabelEditEventArgs e)
        {
            base.OnBeforeLabelEdit(e);
        }

        protected override void OnAfterLabelEdit(LabelEditEventArgs e)
        {
            base.OnAfterLabelEdit(e);
        }
        #endregion
    }
}
