using System;
using System.IO;
using Galbenia.Windows.Common;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// An editor of a file of this computer: the button opens the file dialog, File is the file
    /// picked and Text its name.
    /// </summary>
    public class FileEdit : ButtonEdit
    {
        /// <summary>
        /// The files the dialog offers, as "Images|*.png;*.jpg".
        /// </summary>
        public string Filter { get; set; }

        public FileInfo File { get; private set; }

        /// <summary>
        /// The largest file, in bytes, that may be picked; 0 for any size.
        /// </summary>
        public int MaxFileSize { get; set; }

        protected override void OnButtonClick()
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            if (!string.IsNullOrEmpty(Filter)) dialog.Filter = Filter;
            if (dialog.ShowDialog() == true)
            {
                FileInfo file = new FileInfo(dialog.FileName);
                UIUtils.CheckError(MaxFileSize > 0 && file.Length > MaxFileSize, "文件不能大于{0}KB！", MaxFileSize / 1024);
                File = file;
                Text = File.Name;
                Value = File.Name;
            }
            base.OnButtonClick();
        }
    }

    /// <summary>
    /// An editor of a user-defined field: EditKind says which editor it acts as, TypeName (and
    /// BaseInfoTypeName) the base data a selector kind picks from.
    /// </summary>
    public class XWDynamicEdit : TextEditBase
    {
        public GraspControls.GraspEditKind EditKind { get; set; }

        public string BaseInfoTypeName { get; set; }

        public string DisplayField { get; set; }

        /// <summary>
        /// The user may delete the field's value, change it, and rename the field.
        /// </summary>
        public bool AllowDelete { get; set; }

        public bool AllowModify { get; set; }

        public bool AllowModifyLabel { get; set; }

        protected override void SaveData(IFormDataController dataController)
        {
            base.SaveData(dataController);
            if (!string.IsNullOrEmpty(DisplayField)) dataController.SetValue(DisplayField, Text);
        }
    }

    /// <summary>
    /// A list editor of the form that picks one of its items.
    /// </summary>
    public class ComboBox : DropDownEdit
    {
    }

    /// <summary>
    /// A selector page of base data.
    /// </summary>
    public interface IBaseInfoSelectorPage
    {
    }

    /// <summary>
    /// A selector page of the registered base-data types.
    /// </summary>
    public interface IXWBaseInfoSelectorPage : IBaseInfoSelectorPage
    {
    }

    /// <summary>
    /// The form of a selector page whose action is TAction.
    /// </summary>
    public class BaseSelectorPageForm<TAction> : Form
    {
    }

    /// <summary>
    /// The selection of a list is about to change; Cancel keeps it.
    /// </summary>
    public class SelectionBeforeChangeEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }
}
