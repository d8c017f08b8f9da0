using System;

namespace Galbenia.Web.Script
{
    /// <summary>
    /// Marks a field of a pager data source whose value is kept with the data source between the
    /// page's requests (the data source is stored serialized).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class NeedSerializedAttribute : Attribute
    {
    }
}
