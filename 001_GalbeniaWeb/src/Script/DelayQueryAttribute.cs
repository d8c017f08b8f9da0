using System;

namespace Galbenia.Web.Script
{
    /// <summary>
    /// A pager data source marked so queries only when the client asks, not when the page loads.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class DelayQueryAttribute : Attribute
    {
    }
}
