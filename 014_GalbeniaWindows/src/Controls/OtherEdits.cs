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
        TextEditBase innerEdit;

        public GraspControls.GraspEditKind EditKind { get; set; }

        /// <summary>
        /// The places a number field keeps and shows.
        /// </summary>
        public int DecimalScale { get; set; }

        /// <summary>
        /// The kind of number a number field holds.
        /// </summary>
        public NumberType NumberType { get; set; }

        /// <summary>
        /// What a date field holds: a date, a time or both.
        /// </summary>
        public ValueType ValueType { get; set; }

        /// <summary>
        /// The editor of EditKind that the user edits in this edit's place (a NumberEdit, DateEdit
        /// or selector edit, else a TextEdit), made when first asked for with this edit's Tag and
        /// settings. Its value and text are this edit's, both ways.
        /// </summary>
        public TextEditBase InnerEdit
        {
            get
            {
                if (innerEdit != null) return innerEdit;
                TextEditBase edit = CreateInnerEdit();
                edit.Tag = Tag;
                edit.Label = Label;
                edit.MaxByteLength = MaxByteLength;
                edit.IsReadOnly = IsReadOnly;
                SetValueOf(edit, Value);
                edit.Text = Text;
                edit.Change += delegate
                {
                    Text = edit.Text;
                    Value = edit.Value;
                };
                edit.TextChanged += delegate { Text = edit.Text; };
                innerEdit = edit;
                Content = edit;
                return edit;
            }
        }

        /// <summary>
        /// The editor that InnerEdit shows for EditKind.
        /// </summary>
        protected virtual TextEditBase CreateInnerEdit()
        {
            switch (EditKind)
            {
                case GraspControls.GraspEditKind.NumberEdit:
                    return new NumberEdit { DecimalScale = DecimalScale, NumberType = NumberType };
                case GraspControls.GraspEditKind.DateEdit:
                    return new DateEdit { ValueType = ValueType };
                case GraspControls.GraspEditKind.SelectorEdit:
                    return new XWSelectorEdit { TypeName = BaseInfoTypeName ?? TypeName };
                default:
                    return new TextEdit();
            }
        }

        public override bool IsReadOnly
        {
            get { return base.IsReadOnly; }
            set
            {
                base.IsReadOnly = value;
                if (innerEdit != null) innerEdit.IsReadOnly = value;
            }
        }

        protected override void OnValueChanged()
        {
            base.OnValueChanged();
            if (innerEdit != null && !Equals(innerEdit.Value, Value)) SetValueOf(innerEdit, Value);
        }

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
