/*
 * Shared mutable static state: a flag that starts true and two counters that start at zero.
 */
namespace SelneFen.IM
{
    public static class NetState
    {
        public static bool IsRespond = true;
        public static int NoRespondCount = 0;
        public static int ConnectedCount = 0;
    }
}
