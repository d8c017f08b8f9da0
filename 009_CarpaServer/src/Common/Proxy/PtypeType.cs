namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// The kind of a goods (its base-info row's "ptypetype", AppUtilsClient.GetPtypeType). The
    /// comments of the callers give 1 as service or labour goods (Common/ReportCommon "服务或劳务",
    /// Bill/ApplyBillValidation "服务商品类型"); ordinary goods are 0 (Init/PtypeEditInputAction).
    /// </summary>
    public enum PtypeType
    {
        Serve = 1,

        // no file numbers these codes
        Ccp = 3,
        Plus = 4,
        Material = 5,
        Product = 6,
        费用 = 7,
        Fuel = 8,
    }
}
