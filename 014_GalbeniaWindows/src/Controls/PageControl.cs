using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Galbenia.Windows.Common;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// Tabs over pages: each TabPage in Items shows under a tab with its Caption, the tab hidden
    /// with its page; Selected is raised when another page comes to the front.
    /// </summary>
    public class PageControl : PageControlBase
    {
    }

    public class PageControlBase : TabControl, IControl
    {
        Form form;
        bool showTabHeader = true;

        public PageControlBase()
        {
            SelectionChanged += delegate(object sender, SelectionChangedEventArgs e)
            {
                if (e.OriginalSource != this) return;
                EventHandler handler = Selected;
                if (handler != null) handler(this, EventArgs.Empty);
            };
        }

        public event EventHandler Selected;

        public int SelectedTabIndex
        {
            get { return SelectedIndex; }
            set { SelectedIndex = value; }
        }

        public void SetSelectedTabIndex(int index)
        {
            SelectedIndex = index;
        }

        /// <summary>
        /// Brings the page to the front and runs shown once it is laid out (to focus one of its
        /// controls).
        /// </summary>
        public void SetSelectedTabIndex(int index, Action shown)
        {
            SelectedIndex = index;
            Dispatcher.BeginInvoke(shown);
        }

        public TabPage SelectedTab
        {
            get { return SelectedItem as TabPage; }
            set { SelectedItem = value; }
        }

        /// <summary>
        /// Whether the row of tabs shows; without it the pages change only by code.
        /// </summary>
        public bool ShowTabHeader
        {
            get { return showTabHeader; }
            set
            {
                showTabHeader = value;
                foreach (object item in Items)
                {
                    TabItem tab = ItemContainerGenerator.ContainerFromItem(item) as TabItem;
                    if (tab != null) ApplyHeader(tab, item);
                }
            }
        }

        public int TabCount
        {
            get { return Items.Count; }
        }

        public void AddTabPage(TabPage page)
        {
            Items.Add(page);
        }

        public void RemoveTabPage(TabPage page)
        {
            Items.Remove(page);
        }

        /// <summary>
        /// Whether the control's height follows its pages; turning it off keeps the present height.
        /// </summary>
        public bool AutoHeight
        {
            get { return double.IsNaN(Height); }
            set
            {
                if (value) Height = double.NaN;
                else if (double.IsNaN(Height)) Height = ActualHeight;
            }
        }

        public TabPage GetTab(int index)
        {
            return (TabPage)Items[index];
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            TabItem tab = element as TabItem;
            if (tab == null || !(item is TabPage)) return;
            tab.SetBinding(HeaderedContentControl.HeaderProperty, new Binding("Caption") { Source = item });
            ApplyHeader(tab, item);
        }

        void ApplyHeader(TabItem tab, object page)
        {
            if (showTabHeader) tab.SetBinding(VisibilityProperty, new Binding("Visibility") { Source = page });
            else tab.Visibility = Visibility.Collapsed;
        }

        public new bool IsVisible
        {
            get { return Visibility == Visibility.Visible; }
            set { Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        public bool CanFocus
        {
            get { return true; }
        }

        public Form Form
        {
            get { return UIUtils.GetForm(this, ref form); }
        }
    }
}
