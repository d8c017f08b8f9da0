/*
 * Two base kinds: Stock is zero, the default, and Btype one.
 */
namespace CarpaServer.Vch.Proxy
{
    public enum BaseType
    {
        Stock, Btype
    }
}
