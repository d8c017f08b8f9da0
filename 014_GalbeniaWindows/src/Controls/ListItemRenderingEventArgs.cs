using System;
using System.Windows.Media;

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

        public Color? TextColor { get; set; }

        public Color? BackColor { get; set; }
    }
}
