using System;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// Names a report entry of a page action: its caption, its menu key and the right it needs.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class EntryMetaAttribute : Attribute
    {
        public EntryMetaAttribute(string caption, string key, string limit)
        {
            Caption = caption;
            Key = key;
            Limit = limit;
        }

        public string Caption { get; private set; }

        public string Key { get; private set; }

        public string Limit { get; private set; }
    }
}
