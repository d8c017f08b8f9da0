namespace CarpaClient.Other.VIPProj
{
    /// <summary>
    /// The names of the project card page's grid columns, which are also the keys of its rows'
    /// data (each name is its own key).
    /// </summary>
    public static class ColName
    {
        public const string begindate = "begindate";
        public const string comment = "comment";
        public const string dealtype = "dealtype";
        public const string enddate = "enddate";
        public const string id = "id";
        public const string kwfullname = "kwfullname";
        public const string kwusercode = "kwusercode";
        public const string mid = "mid";
        public const string pfullname = "pfullname";
        public const string price = "price";
        public const string ptype = "ptype";
        public const string ptypeid = "ptypeid";
        public const string pusercode = "pusercode";
        public const string qrytype = "qrytype";
        public const string qty = "qty";
        public const string sonnum = "sonnum";
        public const string total = "total";
        public const string uname = "uname";
        public const string unit = "unit";
        public const string unit1 = "unit1";
    }
}
