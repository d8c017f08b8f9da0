// Stands in for the Silverlight Toolkit's System.Windows.Controls.AutoCompleteBox
// (System.Windows.Controls.Input), which WPF lacks: a text box that, as text is typed, raises
// Populating, takes the items the handler gives in ItemsSource and lets one be chosen.
using System.Windows.Controls.Primitives;

namespace System.Windows.Controls
{
    public class PopulatingEventArgs : RoutedEventArgs
    {
        public PopulatingEventArgs(string parameter)
        {
            Parameter = parameter;
        }

        /// <summary>The text typed, that the items are looked up by.</summary>
        public string Parameter { get; private set; }

        /// <summary>Set by a handler that fills the items itself and calls PopulateComplete.</summary>
        public bool Cancel { get; set; }
    }

    public delegate void PopulatingEventHandler(object sender, PopulatingEventArgs e);

    public class AutoCompleteBox : Selector
    {
        string text;

        public event PopulatingEventHandler Populating;

        public event RoutedEventHandler Populated;

        public string Text
        {
            get { return text; }
            set
            {
                if (text == value) return;
                text = value;
                var e = new PopulatingEventArgs(value);
                if (Populating != null) Populating(this, e);
                if (!e.Cancel) PopulateComplete();
            }
        }

        public bool IsDropDownOpen { get; set; }

        /// <summary>Shows the items of ItemsSource, as the Populating handler left them.</summary>
        public void PopulateComplete()
        {
            IsDropDownOpen = ItemsSource != null && ItemsSource.GetEnumerator().MoveNext();
            if (Populated != null) Populated(this, new RoutedEventArgs());
        }
    }
}
