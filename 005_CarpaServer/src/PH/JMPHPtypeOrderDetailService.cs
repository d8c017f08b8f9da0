/*
 * Serves a per-product detail report of quantity and amount columns. Initialize stores the page
 * parameters and permission flags in the context and creates the data source from the same
 * parameters, so the later query reads whatever the page passed. The data source runs the stored
 * procedure FNOrderPtypeDetail in DoQuery. DoAfterLoad then fills completion percentages on each
 * detail row. The constructor and AddSummaryItems name the columns that get subtotals and totals.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using CarpaServer.vch;
namespace CarpaServer.PH
{
    /// <summary>
    /// JMPHPtypeOrderDetailService 的服务端脚本
    /// </summary>
    public class JMPHPtypeOrderDetailService : PageService
    {
        /// <summary>
        ///  页面初始化时服务端执行的方法
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Context["info"] = PageParams;
            Context["JMPHPtypeOrderDetailDataSource"] = new JMPHPtypeOrderDetailDataSource(PageParams);

            // Printing is enabled in the context only for operators that are not IsJmOperator.
            // enablePrint separately carries the UserLimit permission.
            Context["isEnablePrint"] = !AppUtils.UserInfo.IsJmOperator;

            Context["enablePrint"] = UserLimit.JMSSPDHTJ_DY;
            Context["enableLinkPage"] = UserLimit.JMSDHTJ;

            AppUtils.GetDigits(this.Context);
            // Both operation lists are read for the fixed branch "00001", with operation kinds 222
            // and 224.
            Context["Opid1"] = VchServiceUtils_Config.GetOperationInfos(222, "00001");
            Context["Opid3"] = VchServiceUtils_Config.GetOperationInfos(224, "00001");
 
        }
    }

    /// <summary>
    /// 加盟-配货往来客户商品明细表数据集
    /// </summary>
    [Serializable]
    [DelayQuery]
    public class JMPHPtypeOrderDetailDataSource : DressDbPagerDataSource
    {
        #region 构造

        /// <summary>
        /// Keeps a reference to the page parameters, which DoQuery later reads and writes. Each dh,
        /// wc and wwc column, its b-prefixed counterpart, and actualqty get a subtotal and are
        /// registered through AddQtyField under a qtyExpand name.
        /// </summary>
        public JMPHPtypeOrderDetailDataSource(IHashObject pageParams)
            : base(AppUtils.ConnectionString)
        {
            this.queryParams = pageParams;

            FieldSettings.PtypeIdField = "ptypeid";
            FieldSettings.ColorIdField = "pctypeid";
            FieldSettings.SizeIdField = "pstypeid";
            FieldSettings.QtyField = "dhqty";
            FieldSettings.QtyField = "bdhqty";
            this.NeedSubtotalFields.Add("dhqty");
            this.NeedSubtotalFields.Add("wcqty");
            this.NeedSubtotalFields.Add("wwcqty");
            this.NeedSubtotalFields.Add("dhtotal");
            this.NeedSubtotalFields.Add("bdhqty");
            this.NeedSubtotalFields.Add("bwcqty");
            this.NeedSubtotalFields.Add("bwwcqty");
            this.NeedSubtotalFields.Add("bdhtotal");
            this.NeedSubtotalFields.Add("actualqty");
            AddQtyField("dhqty", "qtyExpand1");
            AddQtyField("wcqty", "qtyExpand2");
            AddQtyField("wwcqty", "qtyExpand3");

            AddQtyField("bdhqty", "bqtyExpand1");
            AddQtyField("bwcqty", "bqtyExpand2");
            AddQtyField("bwwcqty", "bqtyExpand3");
            AddQtyField("actualqty", "qtyExpand4");
        }

        #endregion

        #region IDbPagerDataSource 成员

        /// <summary>
        /// Totals cover the same nine columns that the constructor marks for subtotals.
        /// </summary>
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

        #endregion

        #region IDataSource 成员

        protected override DataTable DoAfterLoad(DataTable table)
        {
            // Total rows are left as the base class produced them, and only detail rows get
            // percentages.
            table = base.DoAfterLoad(table);
            foreach (DataRow dr in table.Rows)
            {
                if (IsTotalRow(dr))
                {
                }
                else
                {
                    // complete is wcqty as a percentage of dhqty, rounded to two places away from
                    // zero. It is 0 when dhqty is 0, which avoids dividing by zero. Example: wcqty
                    // 2 and dhqty 3 give 66.666…, which rounds to 66.67.
                    dr["complete"] = Math.Round(
                    Convert.ToDecimal(dr["dhqty"]) == 0 ? 0 :
                    Convert.ToDecimal(dr["wcqty"]) / Convert.ToDecimal(dr["dhqty"]) * 100, 2, MidpointRounding.AwayFromZero);

                    // bcomplete applies the same rule to bwcqty and bdhqty.
                    dr["bcomplete"] = Math.Round(
                    Convert.ToDecimal(dr["bdhqty"]) == 0 ? 0 :
                    Convert.ToDecimal(dr["bwcqty"]) / Convert.ToDecimal(dr["bdhqty"]) * 100, 2, MidpointRounding.AwayFromZero);
                }
            }
            return table;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Without _stat in the parameters no query runs and an empty table is returned, so the
            // report stays blank until the page starts a search.
            if (this.queryParams.ContainsKey("_stat"))
            {
                // A missing, null or empty ochildfullname is replaced with 全部 in the shared page
                // parameters before it is sent as @CustValue1.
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

                // vchtype and AuditStatus are converted with ToString, so both must be present and
                // non-null. The B, E and K filters and branchid2 are always sent empty here.
                dbHelper.AddParameter("@szvchtype", queryParams["vchtype"].ToString());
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
                dbHelper.AddParameter("@branchid2", "");
                dbHelper.AddParameter("@branchid", queryParams["ctypeid"]);
                dbHelper.AddParameter("@AuditStatus", queryParams["AuditStatus"].ToString());
                dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
            
                dbHelper.AddParameter("@OpId1", queryParams["Opid1"]);
                dbHelper.AddParameter("@OpId3", queryParams["Opid3"]);
                DataTable dt = new DataTable();
                dt = dbHelper.ExecuteProcedure("FNOrderPtypeDetail");


                return dt;
            }
            else
            {
                return new DataTable();
            }
        }
        #endregion


    }
}
