using System;

namespace Carpa.Net
{
    /// <summary>
    /// Marks a hand-written proxy, such as an abstract base of proxies, that the proxy generator
    /// leaves alone.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class IgnoreServiceProxyAttribute : Attribute
    {
    }
}
