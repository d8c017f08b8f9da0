namespace CarpaClient.Report
{
    /// <summary>
    /// The field names of the report rows and query conditions, by the table they come from: the base-info
    /// type each column looks up (TypeName) and its id and display fields, as the report pages beside
    /// these (GoodsRetailTotalAnalyse, UQuerySaleStatus) spell them.
    /// </summary>
    public static class T_BTYPE
    {
        public const string TypeName = "btype";
        public const string BTYPEID = "btypeid";
    }

    public static class T_ETYPE
    {
        public const string TypeName = "etype";
        public const string ETYPEID = "etypeid";
    }

    public static class T_PTYPE
    {
        public const string TypeName = "ptype";
        public const string PTYPEID = "ptypeid";
        public const string PTYPEID1 = "ptypeid1";
        public const string PTYPEID2 = "ptypeid2";
        public const string PTYPEID3 = "ptypeid3";
        public const string PUSERCODE = "pusercode";
        public const string PFULLNAME = "pfullname";
        public const string PTYPECATEGORY = "ptypecategory";
        public const string ASSIST1 = "assist1";
        public const string ASSIST2 = "assist2";
        public const string ASSIST3 = "assist3";
        public const string ASSIST4 = "assist4";
        public const string ASSIST5 = "assist5";
        public const string ASSIST6 = "assist6";
        public const string ASSIST7 = "assist7";
        public const string ASSIST8 = "assist8";
    }

    public static class T_PCTYPE
    {
        public const string TypeName = "pctype";
        public const string COLORID = "colorid";
        public const string PCUSERCODE = "pcusercode";
        public const string PCFULLNAME = "pcfullname";
    }

    public static class T_PSTYPE
    {
        public const string TypeName = "pstype";
        public const string SIZEID = "sizeid";
        public const string PSUSERCODE = "psusercode";
        public const string PSFULLNAME = "psfullname";
    }

    /// <summary>
    /// The measures a sale report spreads (the child fields of the server's distributing data sources).
    /// </summary>
    public static class T_PTYPEFORSALE
    {
        public const string QTY = "qty";
        public const string TOTAL = "total";
    }

    /// <summary>
    /// The bill date range of a report's query conditions.
    /// </summary>
    public static class T_RPTBILL
    {
        public const string BILLDATE_S = "billdate_s";
        public const string BILLDATE_E = "billdate_e";
    }

    /// <summary>
    /// The server's report procedures, by name (a report action's DataProcName).
    /// </summary>
    public static class ProcNames
    {
        public const string FZBranchSaleDistributeTotal = "FZBranchSaleDistributeTotal";
    }
}
