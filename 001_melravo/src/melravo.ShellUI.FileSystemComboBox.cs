/*
 * Obsolete abstract combo box holding browser and folder-tree references, both set to null on
 * construction.
 */
using System;

namespace melravo
{
    [Obsolete("Use ShellDll controls instead.")]
    abstract class ShellUI_FileSystemCombo : melravo.CComboBox
    {
        ShellUI_Browser pBrowser;
        ShellUI_FolderTree pTree;

        public ShellUI_FileSystemCombo()
        {
            pBrowser = null;
            pTree = null;
        }
    }
}
