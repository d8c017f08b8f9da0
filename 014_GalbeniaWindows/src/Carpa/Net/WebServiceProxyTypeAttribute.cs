using System;

namespace Carpa.Net
{
    /// <summary>
    /// Marks a class with the proxy type of the page service it calls.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class WebServiceProxyTypeAttribute : Attribute
    {
        public WebServiceProxyTypeAttribute(Type proxyType)
        {
            ProxyType = proxyType;
        }

        public Type ProxyType { get; private set; }
    }
}
