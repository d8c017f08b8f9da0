/*
 * Page service for a paged bill query. Initialize puts a PTypePcGzCxDataSource and the bill type
 * list into Context. The data source takes the page parameters and forces sorting by b.billdate
 * descending. It also adds the operator ID and a store ID, then runs Web_QueryPTypePC.
 * GetResultDataTable adds display columns for cost price and cost total. It masks them with ****
 * for a fixed set of bill types when the user lacks the cost-price permission.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using System.Data.SqlClient;
using CarpaServer.Base;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stock
{
    [NeedLogin]
    public class PTypePcGzCxService : PageService
    {
        #region Override
        public override void Initialize()
        {
            base.Initialize();
            Context["PTypePcGzCxDataSource"] = new PTypePcGzCxDataSource(PageParams);
            Context["billTypes"] = AppUtils.GetBillTypeList();
        }
        #endregion
    }
    #region 数据缓冲区横向合计
    [Serializable]
    public class PTypePcGzCxDataSource : XWDbPagerDataSource
    {
        #region Override BaseClass
        public PTypePcGzCxDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // Sort field and direction are set on every construction, replacing any values the
            // page sent.
            queryParams["sortfield"] = "b.billdate";
            queryParams["sorttype"] = "desc";
            queryParams["OperatorId"] = UserInfo.UserID;
            queryParams.CheckSetValue("stypeid",UserInfo.StypeID );//分店 
        }


        protected override DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            // ph is defaulted to "" so the procedure always receives that key even when the page
            // omits it.
            if (!queryParams.ContainsKey("ph")) queryParams["ph"] = "";
            return AppUtilsFunction.ExecuteProcedure("Web_QueryPTypePC", queryParams);
        }

        public DataTable GetResultDataTable(DataTable dt)
        {
            string billtype = "";
            string showcostauthority = "1";

            if (Limit.LIMIT_CHECKCOSTPRICE)
                showcostauthority = "1";
            else
                showcostauthority = "0";
            // String columns are added so a row can hold either a formatted number or the ****
            // mask. Prices are formatted to 4 decimals and totals to 2.
            dt.Columns.Add("ncostprice", typeof(string));
            dt.Columns.Add("ncosttotal", typeof(string));

            foreach (DataRow dr in dt.Rows)
            {
                billtype = dr["billtype"].ToString();
                if (showcostauthority == "1")
                {
                    dr["ncostprice"] = AppUtils.FormatNumberZero(dr["costprice"], 4);
                    dr["ncosttotal"] = AppUtils.FormatNumberZero(dr["costtotal"], 2);
                }
                else// == 如果属于不显示的单据类型，则设置该字段为****
                {
                    // Without permission, every listed bill type is masked, and type 157 is masked
                    // only for positive quantities. For example, a 157 row with qty -5 still shows
                    // its cost, and any unlisted type always shows it.
                    if (billtype == "34" || billtype == "188" || billtype == "17" || billtype == "21" || billtype == "9" || billtype == "14" ||
                        billtype == "57" || billtype == "16" || billtype == "126" || billtype == "139" || billtype == "6" || billtype == "161" ||
                        billtype == "144" || billtype == "146" || (billtype == "157" && Convert.ToDecimal(dr["qty"]) > 0) ||
                        billtype == "173" || billtype == "174" || billtype == "201" || billtype == "202")
                    {
                        dr["ncostprice"] = "****";
                        dr["ncosttotal"] = "****";
                    }
                    else
                    {
                        dr["ncostprice"] = AppUtils.FormatNumberZero(dr["costprice"], 4);
                        dr["ncosttotal"] = AppUtils.FormatNumberZero(dr["costtotal"], 2);
                    }
                }

            }
            return dt;
        }
        #endregion
    }
    #endregion
}
