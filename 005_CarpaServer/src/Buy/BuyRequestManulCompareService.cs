/*
 * Query page for manually syncing price-comparison data. Initialize chooses the unit label and
 * field from the user's setting, then points the base query service at its data source and
 * procedure. It seeds the parameters with the operator, item, combined flag and the current
 * month's date range. ManulCompare binds the submitted price fields and runs ManulComparePrice.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web.Common;

namespace CarpaServer.Buy
{
    /// <summary>
    /// 比价单手动同步
    /// </summary>
    [NeedLogin()]
    public class BuyRequestManulCompareService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // The default label applies when only suppliers are shown; the all-units setting
            // switches it to the settlement-unit label.
            string BtypeAllName = "供货商：";//业务设置中选择只显示供应商
            bool btypeIsAll = UserConfig.BtypeAll;//标示业务设置中选择显示全部单位
            if (btypeIsAll)
                BtypeAllName = "结算单位：";
            base.Context["btypeallname"] = BtypeAllName;
            base.Context["btypename"] = (btypeIsAll ? "rmbtype" : "rmgtype");
            base.PagerDataSourceName = "BuyRequestManulCompareDataSource";
            base.ProcedureName = "Web_QueryBuyRequestManulCompare";
            base.QueryParams["OperatorId"] = UserInfo.UserID;
            base.QueryParams["askbill"] = 1;
            base.QueryParams["historyprice"] = 1;
            base.QueryParams["itemid"] = base.PageParams["itemid"];
            base.QueryParams["iscombined"] = base.PageParams["iscombined"];

            // The default range runs from the first day of the current month to the current date.
            base.QueryParams["startdate"] = SysData.MothFirstDay;
            base.QueryParams["enddate"] = SysData.CruDate;

            base.Context["IfUserFreeCustom"] = SysData.IsFreeItem;
        }

        [WebMethod()]
        public void ManulCompare(IHashObject data)
        {
            using (DbHelper obj = AppUtils.CreateDbHelper())
            {
                // A missing tax value is sent as 0; the other fields are bound as given.
                if (data["tax"] == null)
                    data["tax"] = 0;
                obj.AddParameter("@billidlist", data["billidlist"]);
                obj.AddParameter("@tax", data["tax"]);
                obj.AddParameter("@discountprice", data["discountprice"]);
                obj.AddParameter("@btypeid", data["btypeid"]);
                obj.AddParameter("@discount", data["discount"]);
                obj.ExecuteNonQueryProcedure("ManulComparePrice");
            }
        }
    }
}
