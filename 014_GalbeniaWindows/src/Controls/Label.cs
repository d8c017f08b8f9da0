using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// The base of the framework's labels: a text shown on a form, bound to DataField where it
    /// shows a value of the form's data; clicking it raises Click.
    /// </summary>
    public class LabelBase : EditBase
    {
        readonly TextBlock textBlock = new TextBlock();

        public LabelBase()
        {
            Content = textBlock;
            Focusable = false;
        }

        public bool WordWrap
        {
            get { return textBlock.TextWrapping != TextWrapping.NoWrap; }
            set { textBlock.TextWrapping = value ? TextWrapping.Wrap : TextWrapping.NoWrap; }
        }

        public bool BoldFont
        {
            get { return textBlock.FontWeight == FontWeights.Bold; }
            set { textBlock.FontWeight = value ? FontWeights.Bold : FontWeights.Normal; }
        }

        public bool UnderlineFont
        {
            get { return textBlock.TextDecorations == TextDecorations.Underline; }
            set { textBlock.TextDecorations = value ? TextDecorations.Underline : null; }
        }

        public override bool CanFocus
        {
            get { return false; }
        }

        public event EventHandler Click;

        protected override void OnTextChanged()
        {
            textBlock.Text = Text;
            base.OnTextChanged();
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            EventHandler handler = Click;
            if (handler != null && IsEnabled) handler(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// A label of a form.
    /// </summary>
    public class Label : LabelBase
    {
        /// <summary>
        /// The caption stands above the text rather than beside it.
        /// </summary>
        public bool LabelVertical { get; set; }

        /// <summary>
        /// The image shown with the text.
        /// </summary>
        public string GlyphUrl { get; set; }

        /// <summary>
        /// The text shown instead of the value, where one is given.
        /// </summary>
        public string ReplaceText { get; set; }

        protected override string FormatValue(object value)
        {
            return string.IsNullOrEmpty(ReplaceText) ? base.FormatValue(value) : ReplaceText;
        }
    }

    /// <summary>
    /// A caption and the text of a form's value beside it.
    /// </summary>
    public class TextLabel : Label
    {
    }

    /// <summary>
    /// The label kind that the custom-field forms place for a base-info field; CostomFieldUtils finds
    /// these labels on a form and sets or clears their text.
    /// </summary>
    public class XWBaseInfoLabel : Label
    {
        /// <summary>
        /// Shows the value the form's data now holds under DataField again, after code changed
        /// the data (a draft or a member card loaded into the bill) without binding the form anew.
        /// </summary>
        public void UpdataDisplayData()
        {
            Form form = Form;
            if (form != null) ((IDataBoundControl)this).DataBind(form.DataController);
        }
    }

    /// <summary>
    /// A label whose text is HTML.
    /// </summary>
    public class JHtmlLabel : Label
    {
    }

    /// <summary>
    /// A label of messages, one a line.
    /// </summary>
    public class HrefMessageMemo : Label
    {
        /// <summary>
        /// Adds a message as a line of its own.
        /// </summary>
        public void AppendMessage(string message)
        {
            Text = string.IsNullOrEmpty(Text) ? message : Text + Environment.NewLine + message;
        }
    }

    /// <summary>
    /// A value of the form's data that is saved with it but not shown.
    /// </summary>
    public class HiddenField : EditBase
    {
        public HiddenField()
        {
            Visibility = Visibility.Collapsed;
            Focusable = false;
        }

        public override bool CanFocus
        {
            get { return false; }
        }
    }

    /// <summary>
    /// An editor of a password: the typed characters are hidden; Enter raises EnterPress.
    /// </summary>
    public class PasswordEdit : EditBase
    {
        readonly PasswordBox box = new PasswordBox();

        public PasswordEdit()
        {
            Content = box;
            box.PasswordChanged += delegate { base.Text = box.Password; };
            box.LostFocus += delegate { Value = box.Password; };
            box.KeyDown += delegate(object sender, KeyEventArgs e)
            {
                if (e.Key != Key.Enter) return;
                e.Handled = true;
                EnterPressEventArgs args = new EnterPressEventArgs();
                EventHandler<EnterPressEventArgs> handler = EnterPress;
                if (handler != null) handler(this, args);
                if (args.Cancel) return;
                Value = box.Password;
                if (args.FocusNext) box.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            };
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                if (box.Password != base.Text) box.Password = base.Text;
            }
        }

        public event EventHandler<EnterPressEventArgs> EnterPress;

        public override bool Focus()
        {
            return box.Focus();
        }
    }
}
