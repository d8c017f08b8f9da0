using System;
using System.Windows;
using System.Windows.Media;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// The base of the framework's controls: a content control that is shown or hidden by
    /// IsVisible and knows the form it is placed on.
    /// </summary>
    public class Control : System.Windows.Controls.ContentControl
    {
        /// <summary>
        /// Hiding a control collapses it, so the layout closes up around it.
        /// </summary>
        public new bool IsVisible
        {
            get { return Visibility == Visibility.Visible; }
            set { Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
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
                Visual root = this;
                for (DependencyObject parent = VisualTreeHelper.GetParent(this); parent is Visual; parent = VisualTreeHelper.GetParent(parent))
                {
                    root = (Visual)parent;
                }
                return root == this ? new Point() : TransformToAncestor(root).Transform(new Point());
            }
        }

        public new event EventHandler LostFocus;

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            base.OnLostFocus(e);
            EventHandler handler = LostFocus;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }
}
