/*
 * Wraps FolderBrowserDialog: Title and DefaultFolder configure it before ShowDialog, and Folder
 * reads the selected path afterwards.
 */
using System.Windows.Forms;

namespace WwiseExtractor;

public class OpenFolderDialog
{
    FolderBrowserDialog dialog = new();

    public string Title { set => dialog.Description = value; }
    public string DefaultFolder { set => dialog.SelectedPath = value; }
    public string Folder => dialog.SelectedPath;

    public DialogResult ShowDialog() => dialog.ShowDialog();
}
