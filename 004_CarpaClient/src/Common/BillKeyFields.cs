namespace CarpaClient.Common
{
    // The names of the keys that the bill pages, ShowBillHelper and the fixed-asset reports read and
    // write in page parameters and row data; each constant is its key as the callers spell it.

    /// <summary>The keys of a bill's header data and of the parameters a bill page is opened with.</summary>
    public static class BillKeyField
    {
        public const string vchcode = "vchcode";
        public const string vchtype = "vchtype";
        public const string vchtype_vfullname = "vchtype_vfullname";
        public const string vchtitle = "vchtitle";
        public const string billtype = "billtype";
        public const string number = "number";
        public const string mode = "mode";
        public const string cmode = "cmode";
        public const string state = "state";
        public const string acceptsate = "acceptsate";
        public const string btypeid = "btypeid";
        public const string etypeid = "etypeid";
        public const string iscopy = "iscopy";
        public const string isBalance = "isBalance";
        public const string isunionquery = "isunionquery";
        public const string billbalancemode = "billbalancemode";
        public const string billopenstate = "billopenstate";
        public const string ordervchcode = "ordervchcode";
        public const string orderauditstate = "orderauditstate";
        public const string invoicemode = "invoicemode";
        public const string invoicecode = "invoicecode";
        public const string formtitle = "formtitle";
        public const string printIndex = "printIndex";
        public const string printcheck = "printcheck";
        public const string continueprint = "continueprint";
        public const string ReadOnly = "ReadOnly";
    }

    /// <summary>The keys of the parameters that open a bill's view (its detail lists and view mode).</summary>
    public static class BillParamFields
    {
        public const string Mode = "Mode";
        public const string NoViewVoucher = "NoViewVoucher";
        public const string details = "details";
        public const string account = "account";
        public const string preferential = "preferential";
    }

    /// <summary>The keys of a bill's own data that its list hands on.</summary>
    public static class BillFields
    {
        public const string stockflag = "stockflag";
        public const string PrintList = "PrintList";
    }

    /// <summary>The keys of a bill grid's row data.</summary>
    public static class BillGridFields
    {
        public const string iskeep = "iskeep";
    }

    /// <summary>The goods' keys in a bill row.</summary>
    public static class GoodsPtypeFields
    {
        public const string ptypetype = "ptypetype";
        public const string sltypeid = "sltypeid";
        public const string sltypeid2 = "sltypeid2";
    }

    /// <summary>The goods' keys in a returned row.</summary>
    public static class RetPtypeFields
    {
        public const string ptypeid = "ptypeid";
    }

    /// <summary>The storage-location keys of a bill row.</summary>
    public static class StockFields
    {
        public const string slusercode = "slusercode";
        public const string slfullname = "slfullname";
        public const string sl2usercode = "sl2usercode";
        public const string sl2fullname = "sl2fullname";
    }

    /// <summary>The keys of the parameters that open the fixed-asset bills.</summary>
    public static class FixedAssetsFields
    {
        public const string mode = "mode";
        public const string cMode = "cMode";
        public const string FixedAssetsID = "FixedAssetsID";
        public const string FixedMinusID = "FixedMinusID";
        public const string FixedImpairmentID = "FixedImpairmentID";
        public const string FixedChangeID = "FixedChangeID";
        public const string FixedVchcode = "FixedVchcode";
    }

    /// <summary>The keys of a bill page's own parameters (the pages read the no-recalculation flag as "noCalcFlag").</summary>
    public static class PageParamKeys
    {
        public const string NoCalcFlag = "noCalcFlag";
        public const string DateListClick = "DateListClick";
    }
}
