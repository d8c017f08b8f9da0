namespace Galbenia.Web.UI.Report
{
    /// <summary>
    /// How a number is written out in capitals: as an amount of money (元角分) or as a plain
    /// number.
    /// </summary>
    public enum NumberUpperCaseKind
    {
        Money,
        Number
    }
}
