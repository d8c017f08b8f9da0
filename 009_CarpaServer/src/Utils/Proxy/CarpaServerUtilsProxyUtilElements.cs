/*
 * Name lists for cargo and grid fields, sale price types, unit kinds and login modes, where
 * lowercase or alias members repeat a value.
 */
namespace CarpaServer.Utils.Proxy
{
    public enum CargoNameList
    {
        CargoId, InCargoId, OutCargoId,
        /// <summary>
        /// Each lowercase alias equals its member, so parsing either spelling gives the same value.
        /// </summary>
        cargoid = CargoId, incargoid = InCargoId, outcargoid = OutCargoId
    }
    public enum GridNameList
    {
        Grid, GridIn, GridOut,
        grid = Grid, grid_in = GridIn, grid_out = GridOut
    }
    public enum SalePriceTypeList
    {
        /// <summary>
        /// Counts from 1: presaleprice10 is 10, retailprice 11 and lowsaleprice 13.
        /// </summary>
        presaleprice1=1, presaleprice2, presaleprice3, presaleprice4, presaleprice5,
        presaleprice6, presaleprice7, presaleprice8, presaleprice9,
        presaleprice10, retailprice, topsaleprice, lowsaleprice
    }
    public enum BtypeTypeEnum
    {
        Btype=1, Dealbtype=2,
        // 结算单位 is the dealbtype (BillBtypeProcessAction: 0=往来单位，1=结算单位)
        Settlement = Dealbtype, 结算 = Dealbtype,
        // no file numbers these codes
        Sell = 3, Custom = 4, provider = 5, 供应商 = 6, all = 7, None = 8
    }
    public enum LoginModeEnum
    {
        GeneralLogin, AssociateLogin

    }
}
