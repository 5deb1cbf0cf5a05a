/*
 * Obsolete abstract tree view that, outside design mode, fills itself during construction. It adds
 * four fixed top-level nodes, then one child under Computer for each logical drive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace melravo
{
    [Obsolete("Use ShellDll controls instead.")]
    abstract class ShellUI_FolderTree : melravo.CTreeView
    {
        /// <summary>
        /// Resolved once, when the type is first initialised.
        /// </summary>
        public readonly static string szMyDocPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        public const Environment.SpecialFolder nMyDocPath = Environment.SpecialFolder.Personal;

        ShellUI_FileSystemCombo pCombo;
        ShellUI_Browser pBrowser;
        FileSystemWatcher pWatcher;

        public ShellUI_FolderTree()
        {
            if (!DesignMode)
            {
                InitialPopulate();
            }
        }

        public string GetSelectedDirectory()
        {
            return "";
        }

        private void InitialPopulate()
        {
            var coll = Nodes;
            coll.AddRange(new TreeNode[] { 
                new TreeNode{Text = "Computer"}, 
                new TreeNode{Text="My Documents"},
                new TreeNode{Text="My Music"},
                new TreeNode{Text="My Pictures"} });

            var drives  = DriveInfo.GetDrives();
            for (int i = 0; i < drives.Length; i++) {
                // Index 0 is Computer because it is the first node added above. Each child's text
                // is the drive's root path, such as C:\.
                Nodes[0].Nodes.Add(drives[i].RootDirectory.FullName);
            }
        }
    }
}
