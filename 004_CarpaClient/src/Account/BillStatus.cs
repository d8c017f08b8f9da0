/*
 * Three status codes numbered 0 to 2, with ALL last.
 */
namespace CarpaClient.Account
{
    public enum BillStatus
    {
        YJS = 0,
        WJS = 1,
        ALL = 2
    }
}
