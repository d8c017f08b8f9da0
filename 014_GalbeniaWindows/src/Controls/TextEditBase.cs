using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// An editor that the user types into: a text box whose text is the editor's Text. Enter raises
    /// EnterPress and, unless a handler cancels it, moves the focus on; leaving the box commits the
    /// typed text (CommitText), which raises Change when the value differs.
    /// </summary>
    public class TextEditBase : EditBase
    {
        readonly TextBox textBox;
        bool updatingBox;
        int maxLength;

        public TextEditBase()
        {
            textBox = CreateTextBox();
            textBox.TextChanged += delegate
            {
                if (updatingBox) return;
                IsTextChanged = true;
                base.Text = textBox.Text;
            };
            textBox.PreviewKeyDown += OnBoxKeyDown;
            textBox.PreviewTextInput += OnBoxTextInput;
            textBox.LostFocus += delegate { CommitText(); };
            Content = textBox;
            IsTabOnEnter = true;
            Loaded += TextEditBase_Loaded;
        }

        protected virtual TextBox CreateTextBox()
        {
            return new TextBox();
        }

        /// <summary>
        /// The box the user types into.
        /// </summary>
        protected TextBox TextBox
        {
            get { return textBox; }
        }

        /// <summary>
        /// The box the user types into.
        /// </summary>
        public TextBox TextEditor
        {
            get { return textBox; }
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                if (textBox.Text != base.Text)
                {
                    updatingBox = true;
                    textBox.Text = base.Text;
                    updatingBox = false;
                }
                IsTextChanged = false;
            }
        }

        public override bool IsReadOnly
        {
            get { return base.IsReadOnly; }
            set
            {
                base.IsReadOnly = value;
                textBox.IsReadOnly = value;
            }
        }

        /// <summary>
        /// Whether a typed text is taken as the value (a selector otherwise takes only what is
        /// picked, and the typed text only filters the pick).
        /// </summary>
        public bool AllowHandInput { get; set; }

        /// <summary>
        /// The most characters the text may hold; 0 for no limit.
        /// </summary>
        public int MaxLength
        {
            get { return maxLength; }
            set
            {
                maxLength = value;
                textBox.MaxLength = value;
            }
        }

        /// <summary>
        /// The most bytes the text may hold in the database's encoding (a Chinese character takes
        /// two); 0 for no limit.
        /// </summary>
        public int MaxByteLength { get; set; }

        /// <summary>
        /// Characters that the user cannot type.
        /// </summary>
        public string FilterChars { get; set; }

        /// <summary>
        /// Enter moves the focus to the next control.
        /// </summary>
        public bool IsTabOnEnter { get; set; }

        /// <summary>
        /// The base-data type the editor takes its values from, where it has one.
        /// </summary>
        public string TypeName { get; set; }

        /// <summary>
        /// The text was typed since the value was last set.
        /// </summary>
        public bool IsTextChanged { get; set; }

        /// <summary>
        /// The user may rename the field's caption (a click on the caption opens the rename).
        /// </summary>
        public bool CanModifyCaption { get; set; }

        /// <summary>
        /// The caption the user gave the field, kept apart from the Label it is shown with;
        /// empty while the field has its own caption.
        /// </summary>
        public string HHHint { get; set; }

        /// <summary>
        /// The field whose caption the editor shows (flnull for none).
        /// </summary>
        public FieldsList FieldsList { get; set; }

        /// <summary>
        /// Shows the caption of the editor's field as it stands (the user's, where renamed); run
        /// when the editor loads, and again when a caption was renamed.
        /// </summary>
        public void TextEditBase_Loaded(object sender, RoutedEventArgs e)
        {
            if (FieldsList == FieldsList.flnull) return;
            string caption = FieldHelp.AFieldsArray[FieldsList].DisplayCaption;
            if (!string.IsNullOrEmpty(caption)) Label = caption;
        }

        /// <summary>
        /// The last value was asked for by Enter rather than by the button or code.
        /// </summary>
        public bool IsEnterPressed { get; protected set; }

        public TextAlignment TextAlign
        {
            get { return textBox.TextAlignment; }
            set { textBox.TextAlignment = value; }
        }

        public int SelectionStart
        {
            get { return textBox.SelectionStart; }
            set { textBox.SelectionStart = value; }
        }

        /// <summary>
        /// The selected part of the text; setting it replaces that part.
        /// </summary>
        public virtual string SelectedText
        {
            get { return textBox.SelectedText; }
            set { textBox.SelectedText = value ?? string.Empty; }
        }

        public void SelectAll()
        {
            textBox.SelectAll();
        }

        /// <summary>
        /// Raised when the user presses Enter in the editor.
        /// </summary>
        public event EventHandler<EnterPressEventArgs> EnterPress;

        /// <summary>
        /// Takes the typed text as the editor's value.
        /// </summary>
        protected virtual void CommitText()
        {
            if (!IsTextChanged) return;
            Value = ParseText(base.Text);
            IsTextChanged = false;
        }

        /// <summary>
        /// The value that a typed text stands for.
        /// </summary>
        protected virtual object ParseText(string text)
        {
            return text;
        }

        /// <summary>
        /// The user pressed Enter: raises EnterPress, and when no handler cancelled it, commits the
        /// text and moves on (when FocusNext and IsTabOnEnter).
        /// </summary>
        protected virtual void OnEnterPress(EnterPressEventArgs e)
        {
            EventHandler<EnterPressEventArgs> handler = EnterPress;
            if (handler != null) handler(this, e);
        }

        public void DoEnterPress()
        {
            IsEnterPressed = true;
            EnterPressEventArgs e = new EnterPressEventArgs();
            OnEnterPress(e);
            AfterEnterPress(e);
        }

        /// <summary>
        /// Unless a handler cancelled the Enter, commits the text and moves the focus on.
        /// </summary>
        protected virtual void AfterEnterPress(EnterPressEventArgs e)
        {
            if (e.Cancel) return;
            CommitText();
            if (e.FocusNext) FocusNext();
        }

        /// <summary>
        /// Moves the focus to the next control (when IsTabOnEnter).
        /// </summary>
        public void FocusNext()
        {
            if (!IsTabOnEnter) return;
            Form form = Form;
            if (form != null && form.FocusNextControlDependOnTabIndex && form.FocusNextByTabIndex(this)) return;
            textBox.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
        }

        void OnBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Enter || (textBox.AcceptsReturn && (Keyboard.Modifiers & ModifierKeys.Control) == 0)) return;
            e.Handled = true;
            DoEnterPress();
        }

        void OnBoxTextInput(object sender, TextCompositionEventArgs e)
        {
            if (!AcceptsInput(e.Text)) e.Handled = true;
        }

        /// <summary>
        /// Whether typed characters may go into the text: none of FilterChars, within
        /// MaxByteLength, and not dropped by a KeyPress handler.
        /// </summary>
        protected virtual bool AcceptsInput(string input)
        {
            foreach (char c in input)
            {
                if (!string.IsNullOrEmpty(FilterChars) && FilterChars.IndexOf(c) >= 0) return false;
                if (RaiseKeyPress(c)) return false;
            }
            if (MaxByteLength > 0)
            {
                string kept = textBox.Text.Remove(textBox.SelectionStart, textBox.SelectionLength);
                if (GetByteLength(kept + input) > MaxByteLength) return false;
            }
            return true;
        }

        /// <summary>
        /// The bytes a text takes in the database's encoding, as StringUtils counts them.
        /// </summary>
        public static int GetByteLength(string text)
        {
            return Galbenia.Common.StringUtils.GetByteLength(text);
        }

        public override bool Focus()
        {
            return textBox.Focus();
        }
    }

    /// <summary>
    /// A one-line text editor; Watermark is shown in it, greyed, while it is empty.
    /// </summary>
    public class TextEdit : TextEditBase
    {
        string watermark;

        public TextEdit()
        {
            TextBox.TextChanged += delegate { ShowWatermark(); };
        }

        public string Watermark
        {
            get { return watermark; }
            set
            {
                watermark = value;
                ShowWatermark();
            }
        }

        void ShowWatermark()
        {
            if (string.IsNullOrEmpty(watermark) || TextBox.Text.Length > 0)
            {
                TextBox.ClearValue(System.Windows.Controls.Control.BackgroundProperty);
                return;
            }
            TextBlock text = new TextBlock { Text = watermark, Foreground = System.Windows.Media.Brushes.Gray, Margin = new Thickness(2, 0, 0, 0) };
            TextBox.Background = new System.Windows.Media.VisualBrush(text) { Stretch = System.Windows.Media.Stretch.None, AlignmentX = System.Windows.Media.AlignmentX.Left };
        }
    }

    /// <summary>
    /// A text editor of several lines; Ctrl+Enter raises EnterPress.
    /// </summary>
    public class MemoEdit : TextEditBase
    {
        protected override TextBox CreateTextBox()
        {
            return new Primitives.InnerMemoEdit();
        }
    }
}
