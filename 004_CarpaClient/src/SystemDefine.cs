namespace CarpaClient
{
    /// <summary>
    /// The client's global switches and counts, as the pages name them.
    /// </summary>
    public static class SystemDefine
    {
        /// <summary>
        /// The retail bills are being merged: BrowsMergeVch sets it when it opens and clears it as
        /// it closes.
        /// </summary>
        public static bool lsMerRetail;

        /// <summary>
        /// The count of the pages that new and modify open in place of each other; the voucher page
        /// counts itself out when it closes after a save (替换新建、修改).
        /// </summary>
        public static int WinMaxCount;
    }
}
