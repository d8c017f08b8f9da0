using System;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// Gives the name (Alias) a page's object field is shown and saved under.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class SetObjectFieldAttribute : Attribute
    {
        public string Alias { get; set; }
    }
}
