/*
 * Prepares the branch PH application page. Initialize seeds the four date filters with today's
 * date and exposes several permission flags. It also creates a data source that tells its base
 * class the product, color and size id columns, and that subtotals qty, stockqty and retailtotal.
 * DoQuery hands off to a helper, which turns the query parameters into arguments for the
 * BranchPHApply procedure. The helper falls back to defaults for missing values.
 */
using System;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.PH
{
    public class BranchPHApplyService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject ini1 = new HashObject();
            // All four dates start as today in yyyy-MM-dd format.
            ini1.Add("date_s", DateTime.Now.ToString("yyyy-MM-dd"));
            ini1.Add("date_e", DateTime.Now.ToString("yyyy-MM-dd"));
            ini1.Add("publish_s", DateTime.Now.ToString("yyyy-MM-dd"));
            ini1.Add("publish_e", DateTime.Now.ToString("yyyy-MM-dd"));
            Context["iniSource"] = ini1;

           
            Context["enablePrint"] = true;
            Context["PageDataSource"] = new BranchPHDataSourceDetail(PageParams);
            Context["print_power"] = UserLimit.SDPHSQ_DY;
            Context["phorder_power"] = UserLimit.SDPHSQ_SCPHDD;
            // Users without the SJQX_LSJ permission get "****" here; users with it get an empty
            // string.
            Context["lssj"] = UserLimit.SJQX_LSJ ? "" : "****";
        }
    }

    [Serializable]
    [DelayQuery]
    public class BranchPHDataSourceDetail : Galbenia.XiWa.Script.DressDbPagerDataSource
    {
        public BranchPHDataSourceDetail(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            //配置附属字段
            this.FieldSettings.PtypeIdField = "ptypeid";
            this.FieldSettings.ColorIdField = "pctypeid";
            this.FieldSettings.SizeIdField = "pstypeid";
            //自动合计的字段
            this.NeedSubtotalFields.Add("qty");
            this.NeedSubtotalFields.Add("stockqty");
            this.NeedSubtotalFields.Add("retailtotal");
        }

        #region XWDbPagerDataSource 成员

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            BranchPHPageDataDetailSourceHelper helper = new BranchPHPageDataDetailSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // The same three fields get both subtotals and summary totals.
            items.Add("qty");
            items.Add("stockqty");
            items.Add("retailtotal");
        }

        #endregion


    }

    /// <summary>
    /// Adds procedure parameters to the DbHelper it was given and runs BranchPHApply on it.
    /// </summary>
    public class BranchPHPageDataDetailSourceHelper
    {
        private DbHelper dbhelper;

        public  BranchPHPageDataDetailSourceHelper(DbHelper dbhelper)
        {
           this.dbhelper = dbhelper;
        }

        public DataTable DoQuery(IHashObject QueryParams)
        {
            
                // The sale types are joined into a comma list. For example, [1, 3] builds ",1" and
                // then ",1,3", and the trim leaves "1,3"; an empty array gives "".
                object[] saletype = QueryParams.GetValue("saletype", new object[] { });
                string saletypeID = string.Empty;
                foreach (object item in saletype)
                {
                    saletypeID = string.Format("{0},{1}", saletypeID, item.ToString());
                }
                saletypeID = saletypeID.Trim(',');
                // A missing date defaults to the current time as a string before
                // AppUtils.DateToStr converts it.
                dbhelper.AddParameter("@date_s", AppUtils.DateToStr(QueryParams.GetValue("date_s", DateTime.Now.ToString())));
                dbhelper.AddParameter("@date_e", AppUtils.DateToStr(QueryParams.GetValue("date_e", DateTime.Now.ToString())));
                dbhelper.AddParameter("@bctypeid", QueryParams.GetValue<string>("bctypeid", ""));
                dbhelper.AddParameter("@ktypeid", QueryParams.GetValue<string>("ktypeid", ""));
                dbhelper.AddParameter("@ptypeid", QueryParams.GetValue<string>("ptypeid", ""));
            
                // An empty pcrec, psrec or assisttypevalue is sent as -1; any other value is
                // passed unchanged.
                dbhelper.AddParameter("@pcrec", QueryParams["pcrec"].ToString() == "" ? -1 : QueryParams["pcrec"]);
                dbhelper.AddParameter("@psrec", QueryParams["psrec"].ToString() == "" ? -1 : QueryParams["psrec"]);
                dbhelper.AddParameter("@assisttypevalue", QueryParams["assisttypevalue"].ToString() == "" ? -1 : QueryParams["assisttypevalue"]);
               
                dbhelper.AddParameter("@saletype", saletypeID);
               
            // A missing or null publish date becomes 2500-12-31.
            dbhelper.AddParameter("@publish_s", AppUtils.DateToStr(QueryParams.GetValue<string>("publish_s", "2500-12-31")??"2500-12-31"));
            dbhelper.AddParameter("@publish_e", AppUtils.DateToStr(QueryParams.GetValue<string>("publish_e", "2500-12-31") ?? "2500-12-31"));
            // The operator id comes from the session, not from the query parameters.
            dbhelper.AddParameter("@operatorID", AppUtils.UserInfo.UserID);
          

            return dbhelper.ExecuteProcedure("BranchPHApply");
        }

    }



}
