using System;

namespace Galbenia.Web.Ajax
{
    /// <summary>
    /// Marks a type (mostly an enum) that page services hand to the client script as it is.
    /// </summary>
    [AttributeUsage(AttributeTargets.Enum | AttributeTargets.Class | AttributeTargets.Struct)]
    public sealed class WebTypeAttribute : Attribute
    {
    }
}
