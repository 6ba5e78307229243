// Replacement for WPFFolderBrowser, which NuGet does not serve here: the folder chooser hands on to
// Microsoft.Win32.OpenFolderDialog.
using Microsoft.Win32;

namespace WPFFolderBrowser
{
    public class WPFFolderBrowserDialog
    {
        /// <summary>
        /// The chosen folder, once ShowDialog returns true.
        /// </summary>
        public string FileName { get; private set; }

        public bool? ShowDialog()
        {
            var dialog = new OpenFolderDialog();
            var result = dialog.ShowDialog();
            this.FileName = dialog.FolderName;
            return result;
        }
    }
}
