/*
 * Holds one calculation kind, Total, whose value 0 is also the enum's default.
 */
namespace CarpaClient.Controls
{
    public enum CalcType
    {
        Total = 0
    }
}
