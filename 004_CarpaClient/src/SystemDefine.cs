namespace CarpaClient
{
    /// <summary>
    /// Values that the client's pages share.
    /// </summary>
    public static class SystemDefine
    {
        /// <summary>
        /// The count of the pages that new and modify open in place of each other; the voucher page
        /// counts itself out when it closes after a save (替换新建、修改).
        /// </summary>
        public static int WinMaxCount;
    }
}
