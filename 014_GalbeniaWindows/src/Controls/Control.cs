using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Galbenia.Windows.Common;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// The base of the framework's controls: a content control that shows its Label before its
    /// content, is shown or hidden by IsVisible, and knows the form it is placed on.
    /// </summary>
    public class Control : ContentControl, IControl
    {
        public static readonly DependencyProperty LabelProperty =
            DependencyProperty.Register("Label", typeof(string), typeof(Control), null);

        public static readonly DependencyProperty LabelForegroundProperty =
            DependencyProperty.Register("LabelForeground", typeof(Brush), typeof(Control), new PropertyMetadata(Brushes.Black));

        static readonly ControlTemplate labeledTemplate = CreateLabeledTemplate();
        string textColor;
        string labelTextColor;

        public Control()
        {
            Template = labeledTemplate;
        }

        /// <summary>
        /// The caption shown before the control; none when empty.
        /// </summary>
        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        public Brush LabelForeground
        {
            get { return (Brush)GetValue(LabelForegroundProperty); }
            set { SetValue(LabelForegroundProperty, value); }
        }

        /// <summary>
        /// The colour of the label, by name ("blue") or "#RRGGBB"; empty gives the default back.
        /// </summary>
        public string LabelTextColor
        {
            get { return labelTextColor; }
            set
            {
                labelTextColor = value;
                if (string.IsNullOrEmpty(value)) ClearValue(LabelForegroundProperty);
                else LabelForeground = ColorUtils.CreateSolidColorBrush(value);
            }
        }

        /// <summary>
        /// The colour of the control's text, by name ("red") or "#RRGGBB"; empty gives the
        /// default back.
        /// </summary>
        public string TextColor
        {
            get { return textColor; }
            set
            {
                textColor = value;
                if (string.IsNullOrEmpty(value)) ClearValue(ForegroundProperty);
                else Foreground = ColorUtils.CreateSolidColorBrush(value);
            }
        }

        /// <summary>
        /// The module the control belongs to, as the view tags it; pages read it to tell their
        /// controls apart.
        /// </summary>
        public string ModuleTag { get; set; }

        public HorizontalAlignment HAlign
        {
            get { return HorizontalAlignment; }
            set { HorizontalAlignment = value; }
        }

        public VerticalAlignment VAlign
        {
            get { return VerticalAlignment; }
            set { VerticalAlignment = value; }
        }

        /// <summary>
        /// Hiding a control collapses it, so the layout closes up around it.
        /// </summary>
        public new bool IsVisible
        {
            get { return Visibility == Visibility.Visible; }
            set { Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// Whether the form's focus can move into the control: it takes focus, is enabled and
        /// shown.
        /// </summary>
        public virtual bool CanFocus
        {
            get { return Focusable && IsEnabled && IsVisible; }
        }

        /// <summary>
        /// The nearest form among the control's ancestors.
        /// </summary>
        public Form Form
        {
            get
            {
                DependencyObject element = this;
                while (element != null && !(element is Form))
                {
                    element = LogicalTreeHelper.GetParent(element) ?? (element is Visual ? VisualTreeHelper.GetParent(element) : null);
                }
                return (Form)element;
            }
        }

        /// <summary>
        /// The control's top left corner in the coordinates of the outermost element it is in.
        /// </summary>
        public Point Position
        {
            get
            {
                Visual root = RootOf(this);
                return root == this ? new Point() : TransformToAncestor(root).Transform(new Point());
            }
        }

        /// <summary>
        /// The outermost visual that element is in (itself when it is in none).
        /// </summary>
        internal static Visual RootOf(Visual element)
        {
            Visual root = element;
            for (DependencyObject parent = VisualTreeHelper.GetParent(element); parent is Visual; parent = VisualTreeHelper.GetParent(parent))
            {
                root = (Visual)parent;
            }
            return root;
        }

        /// <summary>
        /// Moves the keyboard focus into the control.
        /// </summary>
        public new virtual bool Focus()
        {
            return base.Focus();
        }

        /// <summary>
        /// Moves the keyboard focus into the control; with isFocused (the name the pages pass it
        /// under), once the input in hand is done (focus given at once, as a message opens or a
        /// key is handled, would be taken back).
        /// </summary>
        public bool Focus(bool isFocused)
        {
            if (!isFocused) return Focus();
            Dispatcher.BeginInvoke(new Func<bool>(Focus), System.Windows.Threading.DispatcherPriority.Input);
            return true;
        }

        public new event EventHandler GotFocus;

        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);
            EventHandler handler = GotFocus;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        public new event EventHandler LostFocus;

        /// <summary>
        /// A key pressed while the control has the focus, as the pages attach it
        /// (EventHandler&lt;KeyEventArgs&gt;).
        /// </summary>
        public new event EventHandler<System.Windows.Input.KeyEventArgs> KeyDown;

        protected override void OnKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            base.OnKeyDown(e);
            EventHandler<System.Windows.Input.KeyEventArgs> handler = KeyDown;
            if (handler != null) handler(this, e);
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            base.OnLostFocus(e);
            EventHandler handler = LostFocus;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// The label docked left of the content; the label takes no room while it is empty.
        /// </summary>
        static ControlTemplate CreateLabeledTemplate()
        {
            RelativeSource owner = new RelativeSource(RelativeSourceMode.TemplatedParent);
            FrameworkElementFactory label = new FrameworkElementFactory(typeof(TextBlock));
            label.SetValue(DockPanel.DockProperty, Dock.Left);
            label.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
            label.SetValue(MarginProperty, new Thickness(0, 0, 4, 0));
            label.SetBinding(TextBlock.TextProperty, new Binding("Label") { RelativeSource = owner });
            label.SetBinding(TextBlock.ForegroundProperty, new Binding("LabelForeground") { RelativeSource = owner });
            label.SetBinding(VisibilityProperty, new Binding("Label") { RelativeSource = owner, Converter = new LabelVisibilityConverter() });
            FrameworkElementFactory panel = new FrameworkElementFactory(typeof(DockPanel));
            panel.AppendChild(label);
            panel.AppendChild(new FrameworkElementFactory(typeof(ContentPresenter)));
            return new ControlTemplate(typeof(Control)) { VisualTree = panel };
        }

        sealed class LabelVisibilityConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return string.IsNullOrEmpty(value as string) ? Visibility.Collapsed : Visibility.Visible;
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }
    }
}
