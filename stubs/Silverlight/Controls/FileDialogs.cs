// Stands in for the Silverlight runtime's file dialogs in System.Windows.Controls, which WPF keeps
// in Microsoft.Win32 under other members: Silverlight's OpenFileDialog hands over the chosen File
// (a FileInfo), its SaveFileDialog opens the chosen file for writing (OpenFile) and tells only
// its name (SafeFileName). Both show WPF's dialogs.
using System.IO;

namespace System.Windows.Controls
{
    public sealed class OpenFileDialog
    {
        readonly Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();

        public string Filter
        {
            get { return dialog.Filter; }
            set { dialog.Filter = value; }
        }

        public bool Multiselect
        {
            get { return dialog.Multiselect; }
            set { dialog.Multiselect = value; }
        }

        /// <summary>
        /// True when the user chose a file.
        /// </summary>
        public bool? ShowDialog()
        {
            return dialog.ShowDialog();
        }

        /// <summary>
        /// The chosen file; null before a file is chosen.
        /// </summary>
        public FileInfo File
        {
            get { return string.IsNullOrEmpty(dialog.FileName) ? null : new FileInfo(dialog.FileName); }
        }
    }

    public sealed class SaveFileDialog
    {
        readonly Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();

        public string Filter
        {
            get { return dialog.Filter; }
            set { dialog.Filter = value; }
        }

        /// <summary>
        /// The filter shown first, counted from 1.
        /// </summary>
        public int FilterIndex
        {
            get { return dialog.FilterIndex; }
            set { dialog.FilterIndex = value; }
        }

        public string DefaultExt
        {
            get { return dialog.DefaultExt; }
            set { dialog.DefaultExt = value; }
        }

        public bool? ShowDialog()
        {
            return dialog.ShowDialog();
        }

        /// <summary>
        /// The chosen file's name without its folder.
        /// </summary>
        public string SafeFileName
        {
            get { return dialog.SafeFileName; }
        }

        /// <summary>
        /// The chosen file, emptied and opened for writing.
        /// </summary>
        public Stream OpenFile()
        {
            if (string.IsNullOrEmpty(dialog.FileName)) throw new InvalidOperationException("未选择文件");
            return new FileStream(dialog.FileName, FileMode.Create, FileAccess.ReadWrite);
        }
    }
}
