/*
 * Commission detail page grouped by ktype. Initialize first calls getbase, which loads opening
 * quantities and totals with GetTotal00 (Web_GetCommissinIni) and formats them into Context,
 * masking amounts according to Limit.LIMIT_CHECKCOSTPRICE. It then builds
 * CommissionDetailKtypeDataSource over the same PageParams. That source runs
 * Web_BCommissionDetailQuery and blanks margin columns on rows whose billtype is not 141.
 */
using System;
using Galbenia.XiWa.Script;
using System.Data;
using System.Collections.Generic;
using CarpaServer.Commission;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Commission
{
    [NeedLogin]
    public class NewB_Js_CommissionDetailBaseKtypeService : PageService
    {
        public override void Initialize()
        {

            base.Initialize();
            getbase(PageParams);
            Context["CommissionDetailKtypeDataSource"] = new CommissionDetailKtypeDataSource(PageParams);
        }

        private void getbase(IHashObject PageParams)
        {
            IHashObject obj = new HashObject();
            string type = PageParams.GetValue<string>("type", string.Empty);
            string ptypeid = PageParams.GetValue<string>("ptypeid", string.Empty);
           // GetTotal00 returns zeros for qty, total and costtotal when the procedure gives no
           // rows.
           var result =  CommissionDetailKtypeDataSource.GetTotal00(PageParams);
 
            Context["qty00"] = AppUtils.FormatNumberZeroQty(Convert.ToDecimal(result["qty"]),4);
            Context["nqty00"] = AppUtils.FormatNumberZeroQty(Convert.ToDecimal(result["nqty"]), 4);
            // total is masked with "****" only when the user lacks the cost-price right and type
            // is "SK"; costtotal is masked whenever that right is missing.
            Context["total00"] = !Limit.LIMIT_CHECKCOSTPRICE && type == "SK" ? "****" : AppUtils.FormatNumberZero(Convert.ToDecimal(result["total"]), 2);
            Context["costtotal00"] = !Limit.LIMIT_CHECKCOSTPRICE ? "****" : AppUtils.FormatNumberZero(Convert.ToDecimal(result["costtotal"]), 2);
            Context["ptypeName"] = AppUtils.GetBaseFullName("ptype", ptypeid);
            Context["obj"] = obj;
        }

    }

    [Serializable]
    public class CommissionDetailKtypeDataSource : XWDbPagerDataSource
    {
        public CommissionDetailKtypeDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["sortfield"] = "qty";
            queryParams["sorttype"] = "asc";
          
            queryParams["mType"] = pageParams["type"];
            // Defaults dealbtypeid to empty only when the page did not send it.
            queryParams.CheckSetValue("dealbtypeid", string.Empty);


        }
        protected override System.Data.DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            return FormatData(AppUtilsFunction.ExecuteProcedure("Web_BCommissionDetailQuery", queryParams));
        }

        public override void AddSummaryItems(Galbenia.Web.Script.SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("total");
            items.Add("taxtotal");
            items.Add("mqty");
            items.Add("nqty");
            items.Add("ntotal");
            items.Add("ntaxtotal");
            // Cost and margin sums are shown only for the "WK" type.
            if (queryParams["type"].ToString() == "WK")
            {
                items.Add("costtotal");
                items.Add("maoli");
            }
        }
        /// <summary>
        /// Keeps maoli and maolilu only on billtype "141" rows; on every other row both are set to
        /// DBNull.
        /// </summary>
        private DataTable FormatData(DataTable table)
        {

            foreach (DataRow row in table.Rows)
            {
                if (row["billtype"].ToString() != "141")
                {
                    row["maoli"] = DBNull.Value;
                    row["maolilu"] = DBNull.Value; 
                }
            }
            return table;
        }

        /// <summary>
        /// type "WK" selects billtype 140, and any other type selects 144; the root id "00000" is
        /// sent as an empty string. For example, type "SK" with ptypeid "00000" calls the procedure
        /// with ptypeid "" and billtype "144".
        /// </summary>
        public static HashObject GetTotal00(IDictionary<string, object> queryParams)
        {
            HashObject obj = new HashObject();
            obj["qty"] = 0m;
            obj["total"] = 0m;
            obj["costtotal"] = 0m;
            string type = queryParams["type"].ToString();
            string billtype = "144";
            if (type == "WK")
                billtype = "140";
            string ptypeid = queryParams["ptypeid"].ToString();
            if (ptypeid == "00000")
                ptypeid = "";
            object dealbtypeidValue;
            // TryGetValue is used because getbase calls this before the data source constructor
            // has defaulted dealbtypeid.
            string dealbtypeid = queryParams.TryGetValue("dealbtypeid", out dealbtypeidValue) ? dealbtypeidValue.ToString() : string.Empty;
            if (dealbtypeid == "00000")
                dealbtypeid = "";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                DataTable rs = new DataTable();
                rs = dbHelper.ExecuteProcedure("Web_GetCommissinIni", UserInfo.UserID, ptypeid,dealbtypeid,  billtype, queryParams["stypeid"]);
                 // Only the first row is read; the break skips the rest. nqty is set only here.
                 foreach (DataRow row in rs.Rows)
                {
                    
                    obj["qty"] = Convert.ToDecimal(row["iniqty"]);
                    obj["nqty"] = Convert.ToDecimal(row["ininqty"]);
                    obj["total"] = Convert.ToDecimal(row["initotal"]);
                    obj["costtotal"] = Convert.ToDecimal(row["inicosttotal"]);
                    break;
                }
            }
            return obj;
        }
    }
}
