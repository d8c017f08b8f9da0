using CarpaServer.Common.Proxy;

namespace CarpaServer.Vch.Proxy
{
    /// <summary>
    /// A bill's detail row on the client side, as the server's CarpaServer.Vch.Detail; Bill's
    /// detail lists hold it and RepairAttempDetail derives from it.
    /// </summary>
    public class Detail : ObjectHashMapper
    {
    }
}
