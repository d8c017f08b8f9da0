namespace SelneFen
{
    /// <summary>
    /// The numbers of the rights (functions) that the report pages check through LimitUtils.
    /// </summary>
    public enum FunID
    {
        // no file numbers these codes: past every right number that a file states (OperatorLimit's),
        // so no operator's rights string holds a flag for them
        GetProfitDetail = 5000,
        Palltype,
        Report_SearchTotal,
        Watertype,
    }
}
