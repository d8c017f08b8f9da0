using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// The base of the framework's panels: lays its Items out on a System.Windows panel, under
    /// its Caption and inside a border when ShowBorder is set. Render lays the items out again;
    /// a change to Items does so by itself.
    /// </summary>
    [ContentProperty("Items")]
    public class PanelBase : Control
    {
        readonly ObservableCollection<object> items = new ObservableCollection<object>();
        readonly System.Windows.Controls.Panel host;
        readonly Border border = new Border { BorderBrush = Brushes.Gray };
        readonly TextBlock caption = new TextBlock { Visibility = Visibility.Collapsed, FontWeight = FontWeights.Bold, Margin = new Thickness(0, 0, 0, 4) };

        protected PanelBase(System.Windows.Controls.Panel host)
        {
            this.host = host;
            DockPanel.SetDock(caption, Dock.Top);
            DockPanel panel = new DockPanel();
            panel.Children.Add(caption);
            panel.Children.Add(WrapHost(host));
            border.Child = panel;
            Content = border;
            items.CollectionChanged += delegate { Render(); };
        }

        /// <summary>
        /// The controls of the panel, in their order.
        /// </summary>
        public ObservableCollection<object> Items
        {
            get { return items; }
        }

        /// <summary>
        /// The System.Windows panel that holds the items.
        /// </summary>
        protected System.Windows.Controls.Panel Host
        {
            get { return host; }
        }

        /// <summary>
        /// The title shown above the items; none when empty.
        /// </summary>
        public string Caption
        {
            get { return caption.Text; }
            set
            {
                caption.Text = value;
                caption.Visibility = string.IsNullOrEmpty(value) ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        public bool ShowBorder
        {
            get { return border.BorderThickness.Left > 0; }
            set
            {
                border.BorderThickness = new Thickness(value ? 1 : 0);
                border.Padding = new Thickness(value ? 4 : 0);
            }
        }

        public Brush BackColor
        {
            get { return border.Background; }
            set { border.Background = value; }
        }

        /// <summary>
        /// What surrounds the items' panel (a scroll viewer, ...); the panel itself by default.
        /// </summary>
        protected virtual UIElement WrapHost(System.Windows.Controls.Panel host)
        {
            return host;
        }

        /// <summary>
        /// Lays the items out again, in their order; an item that is no element shows as its text.
        /// </summary>
        public virtual void Render()
        {
            host.Children.Clear();
            foreach (object item in items)
            {
                host.Children.Add(item as UIElement ?? new TextBlock { Text = item == null ? string.Empty : item.ToString() });
            }
        }
    }
}
