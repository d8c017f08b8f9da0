namespace CarpaClient.Controls
{
    /// <summary>
    /// The values run 0 to 2 from Master to Detail.
    /// </summary>
    public enum DressDisplayMode
    {
        Master = 0,
        Standard = 1,
        Detail = 2,
        // no file numbers these codes
        Dream = 3,
        MT = 4,
        MH = 5,
        PType = 6,
        Coloran = 7
    }
}
