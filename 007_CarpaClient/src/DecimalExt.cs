/*
 * Extension method that gives a decimal a lower-case toString returning its default ToString text.
 */
namespace CarpaClient
{
#pragma warning disable 1591
    public static class DecimalExt
    {
        public static string toString(this decimal value)
        {
            return value.ToString();
        }
    }
#pragma warning restore 1591
}
