/*
 * Backs a login-protected sales line query page. The service puts a pager data source, the stock
 * name for the requested ktypeid and visibility flags into the page context, with the flags taken
 * from the operator's saleReport authority. The data source fills fixed defaults into the page
 * parameters, runs GP_QueryLineTable23 and adds a text column, fzsl, to every row.
 * SaleQueryLineHelper runs the same procedure with a positional argument list on a DbHelper its
 * caller supplies.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;
using System.Data;
using Galbenia.Web.Common;
using Galbenia.XiWa.Script;
using CarpaServer.Service;



namespace CarpaServer.Sale
{
	[NeedLogin]
    public class SaleQueryLineBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // ToString throws when the stored value is null, so every request must supply ktypeid.
            string ktypeid = ((IDictionary<string, object>)PageParams)["ktypeid"].ToString();
            Context["SaleQueryLineDataSource"] = new SaleQueryLineDataSource(PageParams);
            Context["kFullName"] = SaleCxZxCxDataSourceHelper.getStockName(ktypeid);

            OperatorBillAuthority obj = new OperatorBillAuthority(UserInfo.UserID, "saleReport");
            Context["qtyVisible"] = obj.CanShow("qty");
            Context["fzslVisible"] = obj.CanShow("fzsl");
            Context["priceVisible"] = obj.CanShow("price");
            Context["totalVisible"] = obj.CanShow("total");
            Context["taxtotalVisible"] = obj.CanShow("taxtotal");
        }


    }   

    [Serializable]
    public class SaleQueryLineDataSource : XWDbPagerDataSource
    {
        public SaleQueryLineDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // queryParams is the caller's own parameter object, so the defaults below overwrite
            // keys the page sent. The % wildcards let the code and name filters match everything,
            // parid is forwarded as ptypeid, and BEGINDate is copied to the stardate key.
            queryParams = pageParams;
            queryParams["userCode"] = "%";
            queryParams["fullName"] = "%";
            queryParams["QueryType"] = "sale";
            queryParams["ptypeid"] = queryParams["parid"];
            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams["btypeid"] = UserInfo.PublicManBty2;
            queryParams["stardate"] = queryParams["BEGINDate"];
            // Page size and page number are always 14 and 1, whatever values came in with the
            // request.
            queryParams["pagesize"] = 14;
            queryParams["pageno"] = 1;
            queryParams["nozero"] = 0;
            queryParams["unitvalue"] = 3;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            DataTable dt = AppUtilsFunction.ExecuteProcedure("GP_QueryLineTable23", queryParams);
            // fzsl is text built from qty, sonnum, unit1, unit2 and unitrate1. The Convert calls
            // throw if any of the numeric columns holds DBNull.
            dt.Columns.Add("fzsl", typeof(String));
            foreach (DataRow dr in dt.Rows)
            {
                dr["fzsl"] = CarpaServer.Stock.StockUtils.GetQtyAssistant(Convert.ToDecimal(dr["qty"]), Convert.ToInt32(dr["sonnum"]),
                    dr["unit1"].ToString(), dr["unit2"].ToString(), Convert.ToDecimal(dr["unitrate1"]));
            }
            return dt;
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
             // Footer totals are shown for qty, total, taxtotal and nqty; fzsl is text and is not
             // summed.
             items.Add("qty");
             items.Add("total");
             items.Add("taxtotal");
             items.Add("nqty");
        }
    }

    public class SaleQueryLineHelper
    {
        DbHelper dbHelper;
            

        public SaleQueryLineHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// The arguments are positional and must follow the procedure's parameter order: operator,
        /// "sale", parid, ktypeid, the two dates, the code and name filters, the sort field and
        /// direction, then 14, 1, 0 and PublicManBty. The empty table created first is replaced by
        /// the procedure's result.
        /// </summary>
        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            DataTable dt = new DataTable();
            dt = dbHelper.ExecuteProcedure("GP_QueryLineTable23", new object[] {
             UserInfo.UserID, "sale",  queryParams["parid"], queryParams["ktypeid"], 
             queryParams["startdate"], queryParams["enddate"],  queryParams["userCode"], 
             queryParams["fullName"], queryParams["sortfield"], queryParams["sorttype"],
             14, 1, 0, UserInfo.PublicManBty });
            return dt;
        }
    }
}
