using System;

namespace Galbenia.Web.Ajax
{
    /// <summary>
    /// Asks the client proxy generator for a blocking form of the web method besides the
    /// asynchronous one.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class NeedSyncProxyAttribute : Attribute
    {
    }
}
