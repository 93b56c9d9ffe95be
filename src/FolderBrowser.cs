using System;
using System.Windows.Forms;

namespace VideoToDroid
{
    /// <summary>
    /// The shell's folder browser flags that Main sets, at the shell's own values.
    /// </summary>
    [Flags]
    public enum BrowseFlags
    {
        BIF_STATUSTEXT = 0x4,
        BIF_EDITBOX = 0x10,
        BIF_NEWDIALOGSTYLE = 0x40
    }

    /// <summary>
    /// Picks a folder with WinForms' own FolderBrowserDialog. Title is the text the dialog shows,
    /// BIF_NEWDIALOGSTYLE shows its new-folder button, and after OK DirectoryPath holds the folder.
    /// </summary>
    public class FolderBrowser
    {
        public string Title = String.Empty;
        public BrowseFlags Flags;
        public string DirectoryPath = String.Empty;

        public DialogResult ShowDialog()
        {
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                fbd.Description = Title;
                fbd.ShowNewFolderButton = (Flags & BrowseFlags.BIF_NEWDIALOGSTYLE) != 0;
                DialogResult dr = fbd.ShowDialog();
                if (dr == DialogResult.OK) DirectoryPath = fbd.SelectedPath;
                return dr;
            }
        }
    }
}
