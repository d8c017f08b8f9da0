/*
 * Serves a summary report built on the stored procedure FNOrderBtype_BS. Initialize puts default
 * date ranges, the product picked on the calling page and permission flags into the context, and
 * creates the data source from the raw page parameters. The data source hands each query to a
 * helper, which binds the parameters and runs the procedure on the DbHelper that the data source
 * supplies.
 */
using System;
using System.Data;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web.UI;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using CarpaServer.vch;

namespace CarpaServer.PH
{
    /// <summary>
    /// NBPHBtypeOrderService 的服务端脚本
    /// </summary>
    public class NBPHBtypeOrderService : PageService
    {
        /// <summary>
        /// 页面初始化时服务端执行的方法
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            var info = new HashObject();
            // Both date ranges run from CheckMonthProcDate to today. info only seeds the page
            // fields, because the data source is built from PageParams and not from info.
            info["startdate"] = AppUtils.CheckMonthProcDate();
            info["enddate"] = AppUtils.GetCruDate();
            info["jhstartdate"] = AppUtils.CheckMonthProcDate();
            info["jhenddate"] = AppUtils.GetCruDate();
            // ptypeid and its display name come from the caller when present, and are empty
            // strings otherwise.
            info["ptypeid"] = PageParams.ContainsKey("ptypeid") ? PageParams.GetValue<string>("ptypeid").ToString() : "";
            info["pfullname"] = PageParams.ContainsKey("ptypeid_pfullname") ? PageParams.GetValue<string>("ptypeid_pfullname").ToString() : "";
       
            Context["info"] = info;
            Context["NBPHBtypeOrderDataSource"] = new NBPHBtypeOrderDataSource(PageParams);

            Context["enablePrint"] = UserLimit.NBJGSQTJ_DY;
            // Without NBJGSQTJ_CBCK the page gets "****" as replacement text, and with it an empty
            // string.
            Context["ReplaceText"] = UserLimit.NBJGSQTJ_CBCK ? "" : "****";
            Context["enableLinkPage"] = UserLimit.NBSPSQTJ;
            AppUtils.GetDigits(Context);
            Context["Opid1"] = VchServiceUtils_Config.GetOperationInfos(222, "00001");
            Context["Opid3"] = VchServiceUtils_Config.GetOperationInfos(224, "00001");
             
        }
    }
    /// <summary>
    /// 配货往来汇总表（按品牌）数据集
    /// </summary>
    [Serializable()]
    [DelayQuery]
    public class NBPHBtypeOrderDataSource : XWDbPagerDataSource
    {
        /// <summary>
        /// Uses the logged-in user's connection string and keeps the page parameters by reference,
        /// so the helper's writes to them land in that same object.
        /// </summary>
        public NBPHBtypeOrderDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
             
            // A new helper is made for each query around the DbHelper supplied by the base class,
            // and the helper never disposes it.
            NBPHBtypeOrderDataSourceHelper helper =
                new NBPHBtypeOrderDataSourceHelper(dbHelper);
            return helper.DoQuery(this.queryParams);
        }

        /// <summary>
        /// Totals cover the plain and b-prefixed quantity and amount columns; actualqty is not
        /// totalled here.
        /// </summary>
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
    /// Binds query parameters onto a DbHelper owned by the caller and runs the procedure. The
    /// helper holds no other state.
    /// </summary>
    public class NBPHBtypeOrderDataSourceHelper
    {
        DbHelper dbHelper;

        public NBPHBtypeOrderDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // A missing, null or empty ochildfullname defaults to 全部 and is written back into
            // queryParams.
            if (!queryParams.ContainsKey("ochildfullname"))
            {
                queryParams["ochildfullname"] = "全部";
            }
            else
            {
                if (queryParams["ochildfullname"] == null || queryParams["ochildfullname"].ToString() == "")
                {
                    queryParams["ochildfullname"] = "全部";
                }
            }
            // @szvchtype is fixed at 211 and @flag at 1. branchid2, phid and the two operation IDs
            // come from the parameters, while the B, E and K filters are sent empty.
            dbHelper.AddParameter("@szvchtype", 211);
            dbHelper.AddParameter("@szBeginDate", queryParams["startdate"]);
            dbHelper.AddParameter("@szEndDate", queryParams["enddate"]);
            dbHelper.AddParameter("@szToBeginDate", queryParams["jhstartdate"]);
            dbHelper.AddParameter("@szToEndDate", queryParams["jhenddate"]); 
            dbHelper.AddParameter("@szPType", queryParams["ptypeid"]);
            dbHelper.AddParameter("@szBType", "");
            dbHelper.AddParameter("@szEType", "");
            dbHelper.AddParameter("@szKType2", "");
            dbHelper.AddParameter("@szKType", "");
            dbHelper.AddParameter("@include", queryParams["IncludeB"]);
            dbHelper.AddParameter("@CustValue1", queryParams["ochildfullname"]);
            dbHelper.AddParameter("@branchid2", queryParams["ctypeid2"]);
            dbHelper.AddParameter("@branchid", queryParams["ctypeid"]);
            // AuditStatus is converted with ToString, so it must be present and non-null.
            dbHelper.AddParameter("@AuditStatus", queryParams["AuditStatus"].ToString());
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
            dbHelper.AddParameter("@flag", 1);
            dbHelper.AddParameter("@OpId1", queryParams["Opid1"]);
            dbHelper.AddParameter("@OpId3", queryParams["Opid3"]);
            dbHelper.AddParameter("@PHId", queryParams["phid"]);
            DataTable dt = new DataTable();
            
            dt= dbHelper.ExecuteProcedure("FNOrderBtype_BS");

        
            return dt;
        }
    }
}
