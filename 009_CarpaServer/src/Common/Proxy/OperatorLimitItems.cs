// Written after Auth (the rights that the opening goods stock page, InitGoodsStock, checks by these names).
namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// Rights that the opening goods stock page checks by name (LimitUtils.Limit((int)OperatorLimitItems.X, kind)):
    /// InitQty is the page's own right, the one its menu (CreateMenu TfrmIniGoodsStock) checks before opening it.
    /// </summary>
    public enum OperatorLimitItems
    {
        InitQty = OperatorLimit.UNITREKIINIGOODSSTOCK,
        MtypeProfess = OperatorLimit.MtypeProfess,
        MtypeCost = OperatorLimit.MtypeCost,
    }

    /// <summary>
    /// Operation kinds that the same page passes by name ((OperatorLimit)LimitTypeList.X): the OperatorLimit kinds of the same names.
    /// </summary>
    public enum LimitTypeList
    {
        Show = OperatorLimit.Show,
        Modify = OperatorLimit.Modify,
        Export = OperatorLimit.Export,
        BeginBussiness = OperatorLimit.BeginBussiness,
    }
}
