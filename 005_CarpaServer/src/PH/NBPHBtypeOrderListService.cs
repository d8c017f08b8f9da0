/*
 * Serves a paged order statistics listing. Initialize puts into the context the page parameters,
 * print, masking and link flags, digit settings and two operation-info lookups. It also creates
 * the data source over the same page parameters. On query the data source hands its DbHelper to
 * NBPHBtypeOrderListDataSourceHelper, which defaults the ochildfullname filter, adds named
 * parameters and runs FNOrderBtype_BS. The source then marks eight result columns for summary
 * totals.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System;
using System.Data;
using CarpaServer.vch;

namespace CarpaServer.PH
{
    public class NBPHBtypeOrderListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["info"] = this.PageParams;
            base.Context["NBPHBtypeOrderListDataSource"] = new NBPHBtypeOrderListDataSource(base.PageParams);
            base.Context["enablePrint"] = UserLimit.NBJGSQTJ_DY;
            base.Context["ReplaceText"] = (UserLimit.NBJGSQTJ_CBCK) ? "" : "****";
            base.Context["enableLinkPage"] = UserLimit.NBSPSQTJ;
            // GetDigits is given the context itself rather than returning a value for it.
            AppUtils.GetDigits(base.Context);
            // Both lookups use the fixed codes 222 and 224 with "00001", and here their results go
            // only into the context.
            base.Context["Opid1"] = VchServiceUtils_Config.GetOperationInfos(222, "00001");
            base.Context["Opid3"] = VchServiceUtils_Config.GetOperationInfos(224, "00001");
        }
    }

    [Serializable, DelayQuery]
    public class NBPHBtypeOrderListDataSource : XWDbPagerDataSource
    {
        public NBPHBtypeOrderListDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            NBPHBtypeOrderListDataSourceHelper dataSourceHelper = new NBPHBtypeOrderListDataSourceHelper(dbHelper);
            return dataSourceHelper.DoQuery(this.queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("dhqty");
            items.Add("dhtotal");
            items.Add("wcqty");
            items.Add("wwcqty");

            items.Add("bdhqty");
            items.Add("bdhtotal");
            items.Add("bwcqty");
            items.Add("bwwcqty");
        }
    }

    /// <summary>
    /// Wraps the DbHelper passed in by the data source. DoQuery adds every parameter to that
    /// DbHelper and then runs the procedure on it.
    /// </summary>
    public class NBPHBtypeOrderListDataSourceHelper
    {
        DbHelper dbHelper;

        public NBPHBtypeOrderListDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {

            // A missing, null or empty ochildfullname is replaced by a fixed default text. The
            // replacement is written back into the caller's queryParams, so it stays in place for
            // later queries from the same source.
            if (!queryParams.ContainsKey("ochildfullname"))
            {
                queryParams["ochildfullname"] = "全部";
            }
            else
            {
                if(queryParams["ochildfullname"] == null || queryParams["ochildfullname"].ToString() == "")
                {
                    queryParams["ochildfullname"] = "全部";
                }

            }

            // @szvchtype is fixed at 211, and the B, E, K and second K type filters below are
            // always passed as blanks.
            this.dbHelper.AddParameter("@szvchtype", 211);
            this.dbHelper.AddParameter("@szBeginDate", queryParams["startdate"]);
            this.dbHelper.AddParameter("@szEndDate", queryParams["enddate"]);

            this.dbHelper.AddParameter("@szToBeginDate", queryParams["jhstartdate"]);
            this.dbHelper.AddParameter("@szToEndDate", queryParams["jhenddate"]);

            this.dbHelper.AddParameter("@szPType", queryParams["ptypeid"]);
            this.dbHelper.AddParameter("@szBType", "");
            this.dbHelper.AddParameter("@szEType", "");
            this.dbHelper.AddParameter("@szKType2","");
            this.dbHelper.AddParameter("@szKType", "");
            this.dbHelper.AddParameter("@include", queryParams["IncludeB"]);
            this.dbHelper.AddParameter("@CustValue1",queryParams["ochildfullname"]);
            this.dbHelper.AddParameter("@branchid2",queryParams["ctypeid2"]);
            this.dbHelper.AddParameter("@branchid",queryParams["ctypeid"]);
            // AuditStatus is converted with ToString, so a null value throws here, unlike the
            // other keys, which are passed as they are.
            this.dbHelper.AddParameter("@AuditStatus",queryParams["AuditStatus"].ToString());
            this.dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
            this.dbHelper.AddParameter("@flag", 0);
            this.dbHelper.AddParameter("@OpId1",queryParams["Opid1"]);
            this.dbHelper.AddParameter("@OpId3", queryParams["Opid3"]);
            

            this.dbHelper.AddParameter("@PHId", queryParams["phid"]);

            DataTable dt = new DataTable();
            dt = this.dbHelper.ExecuteProcedure("FNOrderBtype_BS");
            return dt;
        }
    }
}
