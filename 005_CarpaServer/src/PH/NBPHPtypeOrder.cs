/*
 * Provides an order-statistics report through two delayed pager data sources and a page service.
 * The summary source hands its query to a helper, which fills the parameters and calls
 * FNOrderPtype on the same database helper. The service places a detail source built from the page
 * parameters in the context. That detail source calls FNOrderPtypeDetail only when "_stat" is
 * present, expands quantity fields by colour and size, and computes completion percentages after
 * loading. Both sources total the same quantity and amount columns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.PH
{                 
    [Serializable]
    [DelayQuery]
    public class NBPHPtypeOrderDataSource : XWDbPagerDataSource
    {
        public NBPHPtypeOrderDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        /// <summary>
        /// The helper adds its parameters to the dbHelper passed in here and runs the procedure on
        /// it.
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {

            NBPHPtypeOrderDataSourceHelper helper = new NBPHPtypeOrderDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("dhqty");
            items.Add("dhtotal");
            items.Add("wcqty");
            items.Add("wwcqty");
            items.Add("actualqty");

            items.Add("bdhqty");
            items.Add("bdhtotal");
            items.Add("bwcqty");
            items.Add("bwwcqty");
        }

    }
    public class NBPHPtypeOrderDataSourceHelper 
    {
        /// <summary>
        /// This helper is supplied by the caller; the helper only adds parameters to it and
        /// executes on it.
        /// </summary>
        DbHelper dbHelper;
        public NBPHPtypeOrderDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;

        }
        public DataTable DoQuery(IHashObject queryParams)
        {
            // A missing, null or empty "ochildfullname" is replaced with "全部" before being passed
            // as @CustValue1, and the change is written back into the caller's queryParams.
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
            // 单据类型
            dbHelper.AddParameter("@szvchtype", 211);
            dbHelper.AddParameter("@szBeginDate", queryParams["startdate"]);
            dbHelper.AddParameter("@szEndDate", queryParams["enddate"]);
            dbHelper.AddParameter("@szToBeginDate", queryParams["jhstartdate"]);
            dbHelper.AddParameter("@szToEndDate", queryParams["jhenddate"]);
            dbHelper.AddParameter("@szPType", queryParams["ptypeid"]);

            // The B, E and K type filters are always sent as empty strings.
            dbHelper.AddParameter("@szBType", "");
            dbHelper.AddParameter("@szEType", "");
            dbHelper.AddParameter("@szKType2", "");
            dbHelper.AddParameter("@szKType", "");
            dbHelper.AddParameter("@include", queryParams["IncludeB"]);

            dbHelper.AddParameter("@CustValue1", queryParams["ochildfullname"]);
            dbHelper.AddParameter("@branchid2", queryParams["ctypeid2"]);
            dbHelper.AddParameter("@branchid", queryParams["ctypeid"]);
            // "AuditStatus" must be present and non-null, because ToString is called on it.
            dbHelper.AddParameter("@AuditStatus", queryParams["AuditStatus"].ToString());
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
            // The summary query passes @flag 1; the detail query does not pass @flag.
            dbHelper.AddParameter("@flag", 1);
            dbHelper.AddParameter("@OpId1", queryParams["Opid1"]);
            dbHelper.AddParameter("@OpId3", queryParams["Opid3"]);
            dbHelper.AddParameter("@PHId", queryParams["phid"]);

            DataTable table = new DataTable();
            table = dbHelper.ExecuteProcedure("FNOrderPtype");
            return table;
        }
    }
    public class NBPHPtypeOrderDetailService : PageService
    {
        public override void Initialize()
        {

            base.Initialize();
            // The whole set of page parameters is exposed to the page as "info".
            Context["info"] = PageParams;
            Context["NBPHPtypeOrderDetailDataSource"] = new NBPHPtypeOrderDetailDataSource(PageParams);

            Context["enablePrint"] = UserLimit.NBSPSQTJ_DY;

            // Users without the NBSPSQTJ_CBCK permission get "****" as the replacement text; other
            // users get an empty string.
            Context["ReplaceText"] = UserLimit.NBSPSQTJ_CBCK ? "" : "****";
            Context["enableLinkPage"] = UserLimit.NBJGSQTJ;

            AppUtils.GetDigits(Context);

            // These choices are looked up for branch "00001"; the page's selections return as
            // "Opid1" and "Opid3" in the detail query parameters.
            Context["Opid1"] = CarpaServer.vch.VchServiceUtils_Config.GetOperationInfos(222, "00001");
            Context["Opid3"] = CarpaServer.vch.VchServiceUtils_Config.GetOperationInfos(224, "00001");
        }

    }

    [Serializable]
    [DelayQuery]
    public class NBPHPtypeOrderDetailDataSource : DressDbPagerDataSource
    {
        public NBPHPtypeOrderDetailDataSource(IHashObject pageParams)
            : base(AppUtils.ConnectionString)
        {
            queryParams = pageParams;
            // The product, colour and size ID columns are mapped for expansion. QtyField ends as
            // "bdhqty", because the second assignment overwrites the first.
            FieldSettings.PtypeIdField = "ptypeid";
            FieldSettings.ColorIdField = "pctypeid";
            FieldSettings.SizeIdField = "pstypeid";
            FieldSettings.QtyField = "dhqty";
            FieldSettings.QtyField = "bdhqty";

            NeedSubtotalFields.Add("dhqty");
            NeedSubtotalFields.Add("wcqty");
            NeedSubtotalFields.Add("wwcqty");
            NeedSubtotalFields.Add("dhtotal");

            NeedSubtotalFields.Add("bdhqty");
            NeedSubtotalFields.Add("bwcqty");
            NeedSubtotalFields.Add("bwwcqty");
            NeedSubtotalFields.Add("bdhtotal");
            NeedSubtotalFields.Add("actualqty");

            // Each quantity column is paired with an expansion field name.
            AddQtyField("dhqty", "qtyExpand1");
            AddQtyField("wcqty", "qtyExpand2");
            AddQtyField("wwcqty", "qtyExpand3");
            AddQtyField("bdhqty", "bqtyExpand1");
            AddQtyField("bwcqty", "bqtyExpand2");
            AddQtyField("bwwcqty", "bqtyExpand3");
            AddQtyField("actualqty", "qtyExpand4");

            
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("dhqty");
            items.Add("wcqty");
            items.Add("wwcqty");
            items.Add("dhtotal");
            items.Add("actualqty");

            items.Add("bdhqty");
            items.Add("bdhtotal");
            items.Add("bwcqty");
            items.Add("bwwcqty");
        }
        /// <summary>
        /// Base processing runs first. On each non-total row, complete = wcqty / dhqty × 100,
        /// rounded to 2 places away from zero, and it is 0 when dhqty is 0. For example, 2 / 3
        /// gives 66.67. bcomplete is computed the same way from bwcqty and bdhqty. The table must
        /// already contain both columns.
        /// </summary>
        protected override DataTable DoAfterLoad(DataTable table)
        {
            table = base.DoAfterLoad(table);
            foreach (DataRow row in table.Rows)
            {
                if (DressDbPagerDataSourceBase.IsTotalRow(row))
                    continue;
                row["complete"] = Math.Round((Convert.ToDecimal(row["dhqty"]) == 0) ? 0 : (Convert.ToDecimal(row["wcqty"]) / (Convert.ToDecimal(row["dhqty"]))) * 100, 2, MidpointRounding.AwayFromZero);
                row["bcomplete"] = Math.Round((Convert.ToDecimal(row["bdhqty"]) == 0) ? 0 : (Convert.ToDecimal(row["bwcqty"]) / (Convert.ToDecimal(row["bdhqty"]))) * 100, 2, MidpointRounding.AwayFromZero);

            }
            return table;
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Without "_stat" nothing is queried and an empty table is returned.
            if (queryParams.ContainsKey("_stat"))
            {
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
                // 单据类型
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
                dbHelper.AddParameter("@AuditStatus", queryParams["AuditStatus"].ToString());
                dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());

                dbHelper.AddParameter("@OpId1", queryParams["Opid1"]);
                dbHelper.AddParameter("@OpId3", queryParams["Opid3"]);
                dbHelper.AddParameter("@PHId", queryParams["phid"]);

                DataTable table = new DataTable();
                table = dbHelper.ExecuteProcedure("FNOrderPtypeDetail");
                return table;
            }
            else
            {
                return new DataTable();
            }
        }
    }
}
