namespace CarpaClient
{
    /// <summary>
    /// The client's global switches, as the pages name them.
    /// </summary>
    public static class SystemDefine
    {
        /// <summary>
        /// The retail bills are being merged: BrowsMergeVch sets it when it opens and clears it as
        /// it closes.
        /// </summary>
        public static bool lsMerRetail;
    }
}
