using System;

namespace CarpaClient.Base
{
    /// <summary>
    /// Where a page can be opened from; a page names each place it offers.
    /// </summary>
    [Flags]
    public enum EventSource
    {
        ContextMenu = 1,
        NavBar = 2
    }

    /// <summary>
    /// Describes a page for the menus that open it: its menu text, its caption, an optional limit
    /// and the places (EventSource) it is offered from.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class PageAttribute : Attribute
    {
        public PageAttribute(string menuText, string menuPath, string caption, string url, string limitId, EventSource source)
        {
            MenuText = menuText;
            MenuPath = menuPath;
            Caption = caption;
            Url = url;
            LimitId = limitId;
            Source = source;
        }

        public string MenuText { get; private set; }
        public string MenuPath { get; private set; }
        public string Caption { get; private set; }
        public string Url { get; private set; }
        public string LimitId { get; private set; }
        public EventSource Source { get; private set; }
    }
}
