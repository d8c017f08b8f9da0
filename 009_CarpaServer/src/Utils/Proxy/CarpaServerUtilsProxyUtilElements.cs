namespace CarpaServer.Utils.Proxy
{
    public enum CargoNameList
    {
        CargoId, InCargoId, OutCargoId
    }
    public enum GridNameList
    {
        Grid, GridIn, GridOut
    }
    /// <summary>
    /// Starts at 1, so presaleprice1 is 1 and retailprice is 11. These values differ from
    /// PriceEnum, where PreSalePrice1 is 7.
    /// </summary>
    public enum SalePriceTypeList
    {
        presaleprice1=1, presaleprice2, presaleprice3, presaleprice4, presaleprice5,
        presaleprice6, presaleprice7, presaleprice8, presaleprice9,
        presaleprice10, retailprice, topsaleprice, lowsaleprice
    }
    /// <summary>
    /// Values are explicit, and zero names no member.
    /// </summary>
    public enum BtypeTypeEnum
    {
        Btype=1, Dealbtype=2
    }
    public enum LoginModeEnum
    {
        GeneralLogin, AssociateLogin

    }
}
