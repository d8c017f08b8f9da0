using System;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// Raised for each item of a list control as it is shown, so a handler can change the
    /// item's text, icon and colours.
    /// </summary>
    public class ListItemRenderingEventArgs : EventArgs
    {
        public ListItemRenderingEventArgs(object data, object value, string text)
        {
            Data = data;
            Value = value;
            Text = text;
        }

        /// <summary>The item's data (a hash object for bound lists).</summary>
        public object Data { get; private set; }

        public object Value { get; private set; }

        public string Text { get; set; }

        public string Icon { get; set; }

        /// <summary>
        /// The colour of the item's text: a colour name or "#RRGGBB".
        /// </summary>
        public string TextColor { get; set; }

        public string BackColor { get; set; }
    }
}
