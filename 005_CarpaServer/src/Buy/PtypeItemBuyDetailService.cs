/*
 * Page service for the per-item purchase detail page. Initialize looks up the product given by
 * parid to get its name and child count. It then fills the page context with the paging data
 * source, stock name, date strings and cost-price mask text. It also adds the operator's qty and
 * total visibility from OperatorBillAuthority for buyReport.
 */
using System;
using System.Linq;
using System.Web;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.Buy
{
    public class PtypeItemBuyDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            HashObject returnobj = new HashObject();
            // Calling ToString here requires both ktypeid and parid to be present as non-null page
            // parameters.
            string ktypeid = (this.PageParams)["ktypeid"].ToString();
            string parid = (this.PageParams)["parid"].ToString();
            string ptypename = string.Empty;
            int sonnumber = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@parid", parid);
                DataRow drptype = dbHelper.ExecuteFirstRowSQL("select sonnum,fullname from ptype where typeid=@parid");
                if (drptype != null)
                {
                    ptypename = drptype["fullname"].ToString();
                    // When no ptype row matches, the name stays empty and sonnumber stays 0, so
                    // the title reads product name. A non-zero sonnum switches the title to
                    // product category.
                    sonnumber = Convert.ToInt16(drptype["sonnum"]);
                }
            }

            this.Context["BuyQueryDetailDataSource"] = new PtypeItemBuyDetailDataSource(this.PageParams);
            this.Context["ktypeName"] = Sale.SaleCxZxCxDataSourceHelper.getStockName(ktypeid);
            this.Context["ptypeName"] = ptypename;
            this.Context["ptypeTitle"] = (sonnumber == 0 ? "商品名称" : "商品类别");
            this.Context["startDate"] = AppUtils.DateToStr(this.PageParams["startdate"]);
            this.Context["endDate"] = AppUtils.DateToStr(this.PageParams["enddate"]);
            // Without the cost-price limit the page receives "****" as a mask text; with it, an
            // empty string.
            this.Context["passWordText"] = (Limit.LIMIT_CHECKCOSTPRICE ?"":"****");
            this.Context["obj"] = returnobj;
            
            Service.OperatorBillAuthority billAuthority = new Service.OperatorBillAuthority(UserInfo.UserID,"buyReport");
            this.Context["qtyVisible"] = billAuthority.CanShow("qty");
            this.Context["totalVisible"] = billAuthority.CanShow("total");

        }
    }
}
