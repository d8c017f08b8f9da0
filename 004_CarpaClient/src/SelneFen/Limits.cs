namespace SelneFen
{
    /// <summary>
    /// The rights that the stock distribution report names for its Limit(): none (无, as the
    /// report pages' Limit() answers -1), or the business analysis view right.
    /// </summary>
    public enum Limits
    {
        无 = -1,
        // no file numbers this code: past every right number that a file states, so no operator's
        // rights string holds a flag for it
        经营分析查看 = 5200,
    }
}
