using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Galbenia.Windows.Common;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// An editor whose IsReadOnly the form's actions set, whatever editor it is.
    /// </summary>
    public interface ITextEditControl
    {
        bool IsReadOnly { get; set; }
    }

    /// <summary>
    /// A control of a form that edits a value.
    /// </summary>
    public interface IEditControl
    {
    }

    /// <summary>
    /// The base of the framework's editors: an EditControl the user edits, shown with its Label,
    /// that can be made read-only, prints on the form's report and lets KeyPress handlers drop
    /// typed characters.
    /// </summary>
    public class EditBase : EditControl, IReportControl, ITextEditControl
    {
        string backColor;
        bool isReadOnly;

        public EditBase()
        {
            ShowLabel = true;
            ReportVisible = true;
        }

        public bool ShowLabel { get; set; }

        /// <summary>
        /// The width of the caption, in characters, so that the editors of a column line up.
        /// </summary>
        public int LabelAlignLength { get; set; }

        /// <summary>
        /// The editors of one group move the focus among themselves.
        /// </summary>
        public virtual string GroupName { get; set; }

        public string Hint
        {
            get { return ToolTip as string; }
            set { ToolTip = value; }
        }

        /// <summary>
        /// Whether the Hint shows when the mouse rests on the editor.
        /// </summary>
        public bool ShowHint
        {
            get { return ToolTipService.GetIsEnabled(this); }
            set { ToolTipService.SetIsEnabled(this, value); }
        }

        public string BackColor
        {
            get { return backColor; }
            set
            {
                backColor = value;
                if (!string.IsNullOrEmpty(value)) Background = ColorUtils.CreateSolidColorBrush(value);
                else ClearValue(BackgroundProperty);
            }
        }

        public virtual bool IsReadOnly
        {
            get { return isReadOnly; }
            set { isReadOnly = value; }
        }

        public string ReportField { get; set; }

        public virtual string ReportText
        {
            get { return Text; }
            set { Text = value; }
        }

        public bool ReportVisible { get; set; }

        /// <summary>
        /// Raised with each character the user types; a handler that sets Handled drops it.
        /// </summary>
        public event EventHandler<KeyPressEventArgs> KeyPress;

        /// <summary>
        /// Raised when the user clicks the editor's caption.
        /// </summary>
        public event EventHandler LabelClick;

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            TextBlock caption = e.OriginalSource as TextBlock;
            EventHandler handler = LabelClick;
            if (caption != null && caption.TemplatedParent == this && handler != null) handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises KeyPress for a typed character; true when a handler dropped it.
        /// </summary>
        protected bool RaiseKeyPress(char c)
        {
            EventHandler<KeyPressEventArgs> handler = KeyPress;
            if (handler == null) return false;
            KeyPressEventArgs e = new KeyPressEventArgs(c);
            handler(this, e);
            return e.Handled;
        }

        protected override void OnTextInput(TextCompositionEventArgs e)
        {
            foreach (char c in e.Text)
            {
                if (RaiseKeyPress(c))
                {
                    e.Handled = true;
                    return;
                }
            }
            base.OnTextInput(e);
        }
    }
}
