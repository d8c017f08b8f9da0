/*
 * Two repair kinds, with Normally as zero, the default value.
 */
namespace CarpaServer.Common.Proxy
{
    public enum RepairType
    {
        Normally, Bespoke
    }
}
