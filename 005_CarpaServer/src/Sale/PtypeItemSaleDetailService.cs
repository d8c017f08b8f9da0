/*
 * Prepares the brand sales detail report page. It looks up the goods type named by parid to get
 * its name and a column title. It then puts the data source, the stock name, formatted dates, a
 * cost-price mask and per-column visibility into the page context.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System;
using Galbenia.Common;
using System.Data;
using Galbenia.XiWa.Script;
using CarpaServer.Service;

namespace CarpaServer.Sale
{
    /// <summary>
    /// 销售品牌业务统计明扣货款和批量反结算商品业务统计明扣货款(30050150,30050250)
    /// </summary>
    public class PtypeItemSaleDetailService : PageService
    {
        /// <summary>
        /// 页面加载
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            HashObject PageInit = new HashObject();
            // Both ktypeid and parid must be present in the page parameters, or ToString throws.
            string strktypeid = this.PageParams["ktypeid"].ToString();
            string keyid = this.PageParams["parid"].ToString();
            string ptypename = string.Empty;
            int sonnum = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@typeid", keyid);
                DataRow dr = dbHelper.ExecuteFirstRowSQL("select sonnum,fullname from ptype where typeid=@typeid");
                // When no ptype row matches, the name stays empty and sonnum stays 0. sonnum
                // larger than Int16 can hold throws.
                if (dr != null) { ptypename = dr["fullname"].ToString(); sonnum = Convert.ToInt16(dr["sonnum"]); }
            }

            this.Context["SaleQueryDetailDataSource"] = new PtypeItemSaleDetailDataSource(this.PageParams);
            this.Context["ktypeName"] = SaleCxZxCxDataSourceHelper.getStockName(strktypeid);
            this.Context["ptypeName"] = ptypename;
            // A sonnum of 0 gives the goods-name title; any other value, for example 3, gives the
            // goods-category title.
            this.Context["ptypeTitle"] = (sonnum == 0) ? "商品名称" : "商品类别";
            this.Context["startDate"] = AppUtils.DateToStr(this.PageParams["startdate"]);
            this.Context["endDate"] = AppUtils.DateToStr(this.PageParams["enddate"]);
            // Users without the cost-price permission get "****" instead of an empty string.
            this.Context["passWordText"] = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
             //自定义
            this.Context["obj"] = PageInit;
            // Visibility of qty, total and price columns follows the operator's rights under
            // "buyReport".
            OperatorBillAuthority operatorBillAuthority = new OperatorBillAuthority(UserInfo.UserID, "buyReport");
            this.Context["qtyVisible"] = operatorBillAuthority.CanShow("qty");
            this.Context["totalVisible"] = operatorBillAuthority.CanShow("total");
            this.Context["priceVisible"] = operatorBillAuthority.CanShow("price");

        }

    }

}
