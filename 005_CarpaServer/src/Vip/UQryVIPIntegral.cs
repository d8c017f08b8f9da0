/*
 * Backs the VIP points query page. Initialize puts a default date range and a delayed-query data
 * source into the context. The data source constructor blanks the filter keys in the page
 * parameters, which it shares with the page. The helper then passes those values, in a fixed
 * order, to the FZQueryVipIntegral procedure.
 */
using System;
using System.Data;

using Galbenia.Common;
using Galbenia.Web.Common;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;

namespace CarpaServer.Vip
{
    public class UQryVIPIntegralService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["startdate"] = AppUtils.CheckMonthProcDate();
            this.Context["enddate"] = AppUtils.GetCruDate();

            this.Context["UQryVIPIntegralDataSource"] = new UQryVIPIntegralDataSource(this.PageParams);

            this.Context["enablePrint"] = true;
        }
    }

     [Serializable]
     [DelayQuery]
    public class UQryVIPIntegralDataSource : XWDbPagerDataSource
    {
        public UQryVIPIntegralDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // queryParams is the same object as the page's PageParams, so the resets below also
            // change the page's parameters.
            this.queryParams = pageParams;

            // Dates, card type, branch, card number and holder name all start empty, or 0 for the
            // card type, until the client sends values.
            this.queryParams["startdate"] = "";
            this.queryParams["enddate"] = "";
            this.queryParams["CardType"] = 0;
            this.queryParams["ctypeid"] = "";

            this.queryParams["sCardNo"] = "";
            this.queryParams["sHolderName"] = "";

            

        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            UQryVIPIntegralDataSourceHelper helper = new UQryVIPIntegralDataSourceHelper(dbHelper);
            return helper.DoQuery(this.queryParams);
        }
    }


    public class UQryVIPIntegralDataSourceHelper
    {
        private DbHelper dbHelper;

        public UQryVIPIntegralDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
             
        public DataTable DoQuery(IHashObject queryParams)//子表查询
        {
            // An empty CardType is replaced by 0 so the conversion below succeeds. A null CardType
            // throws on ToString, and a non-numeric one makes Convert.ToInt32 throw.
            if (@queryParams["CardType"].ToString() == "")
            {
                queryParams["CardType"] = 0;
            }

            // The arguments are positional, so their order must match the procedure's parameters:
            // start date, end date, card number, card type, holder name, branch.
            DataTable dt1 = dbHelper.ExecuteProcedure("FZQueryVipIntegral", new object[]
                                                     {
                                                         queryParams["startdate"],
                                                         queryParams["enddate"],
                                                         queryParams["sCardNo"],
                                                         Convert.ToInt32(@queryParams["CardType"].ToString()),
                                                         queryParams["sHolderName"],
                                                         queryParams["ctypeid"]
                                                     });
            return GetResultDataTable(dt1);

        }

        /// <summary>
        /// Returns the procedure's table unchanged.
        /// </summary>
        public DataTable GetResultDataTable(DataTable dt)
        {
            return dt;
        }
    }


}
