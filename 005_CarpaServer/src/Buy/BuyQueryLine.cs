/*
 * Serves the purchase detail-by-product page. Initialize puts a data source, the warehouse name
 * and column-visibility flags, including nqty, into the page context. The data source fixes the
 * inputs for GP_QueryLineTable23 with QueryType InGoods and totals four columns.
 * BuyQueryLineHelper calls the same procedure through a supplied DbHelper, passing positional
 * arguments instead of named parameters.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Web;
using Galbenia.Web;
using Galbenia.XiWa;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer;
using Galbenia.XiWa.Script;
using CarpaServer.Service;
using CarpaServer.Sale;

namespace CarpaServer.Buy
{
    [NeedLogin]
    public class BuyQueryLineBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string ktypeid=PageParams["ktypeid"].ToString();
            Context["BuyQueryLineDataSource"] = new BuyQueryLineDataSource(PageParams);            
            Context["kFullName"] = SaleCxZxCxDataSourceHelper.getStockName(ktypeid);
            OperatorBillAuthority op = new OperatorBillAuthority(UserInfo.UserID, "buyReport");
            Context["qtyVisible"] = op.CanShow("qty");
            Context["priceVisible"] = op.CanShow("price");
            Context["totalVisible"] = op.CanShow("total");
            Context["taxtotalVisible"] = op.CanShow("taxtotal");
            Context["nqtyVisible"] = op.CanShow("nqty");
        }
    }
    [Serializable]
    public class BuyQueryLineDataSource : XWDbPagerDataSource
    {
        public BuyQueryLineDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // Code and name are fixed to "%" and ptypeid is taken from parid, so any caller values
            // under these keys are replaced.
            queryParams["usercode"] = "%";
            queryParams["fullname"] = "%";
            queryParams["QueryType"] = "InGoods";
            queryParams["ptypeid"] = queryParams["parid"];
            queryParams["OperatorID"] = UserInfo.UserID;
            // btypeid comes from the logged-in user's PublicManBty2, the same value the helper
            // passes in its positional call.
            queryParams["btypeid"] = UserInfo.PublicManBty2;
            queryParams["stardate"] = queryParams["BEGINDate"];
            // Paging is fixed at page 1 with 14 rows and nozero at 0, matching the helper's
            // literal arguments 14, 1 and 0.
            queryParams["pagesize"] = 14;
            queryParams["pageno"] = 1;
            queryParams["nozero"] = 0;
            queryParams["unitvalue"] = 3;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("GP_QueryLineTable23", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("total");
            items.Add("taxtotal");
            items.Add("nqty");
        }
    }

    public class BuyQueryLineHelper
    {
        private DbHelper dbHelper;
        public BuyQueryLineHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        /// <summary>
        /// Arguments are bound by position, so their order must match the procedure's parameter
        /// list. The dictionary must hold parid, ktypeid, startdate, enddate, usercode and
        /// fullname.
        /// </summary>
        public System.Data.DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            dt = dbHelper.ExecuteProcedure("GP_QueryLineTable23", UserInfo.UserID, "InGoods", queryParams["parid"], queryParams["ktypeid"], queryParams["startdate"], queryParams["enddate"], queryParams["usercode"], queryParams["fullname"], "", 14, 1, 0, UserInfo.PublicManBty2, "","");
            return dt;
        }
    }
}
