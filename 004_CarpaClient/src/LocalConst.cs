namespace CarpaClient
{
    /// <summary>
    /// Constants that the client's own controls share.
    /// </summary>
    public static class LocalConst
    {
        /// <summary>
        /// Display levels of a DrpGrid (its DisplayDimension). At level 2 of a goods, colour and
        /// size grid the sizes stand as expand columns: DrpGrid spreads them at no other level and
        /// offers "尺码切换" only there, and DrpReportInterceptor prints those columns.
        /// </summary>
        public enum DisplayDimensionType
        {
            Size = 2
        }
    }
}
