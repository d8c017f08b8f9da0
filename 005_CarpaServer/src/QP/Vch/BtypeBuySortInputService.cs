/*
 * Prepares the purchase input page. Initialize builds a default query object (first day of the
 * month to today, the trading-unit list from GetBtypeAll("1"), and four bill types with their
 * display names) and publishes it with the control names and a product-dependent label.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;


namespace CarpaServer.QP.Vch
{
    //列表
    [NeedLogin]
    public class BtypeBuySortInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            IHashObject queryParam = new HashObject();
            queryParam["startDate"] = SysData.MothFirstDay;
            queryParam["endDate"] = AppUtils.GetCruDate();

            queryParam["bTypeLx"] = AppUtils.GetBtypeAll("1");//物流往来单位

            //单据类型(采购入库,采购退货，采购换货，受托代销结算)
            queryParam["billType"] = "34,6,161,145";
            // The names are listed in the same order as the codes in billType, so the two strings
            // must be edited together.
            queryParam["billTypeName"] = "采购入库单,采购退货单,采购换货单,受托代销结算单";

            #region 供应商控件

            base.Context["obj"] = queryParam;
            base.Context["typename"] = "rsbtype";
            base.Context["ptypename"] = "rmptype";
            #endregion

            base.Context["showV3"] = (AppUtils.productName == "V3" || AppUtils.productName == "A8") ? "显示获得价保、获得返利后采购数据" : "显示获得返利后采购数据";
        }
    }
}
