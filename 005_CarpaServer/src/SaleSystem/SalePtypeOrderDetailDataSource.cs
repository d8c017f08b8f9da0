/*
 * Provides the paged product order detail list, broken down by color and size. The constructor
 * tells the base class which columns hold the product, color, size and quantity, and which
 * quantity columns get subtotals and summary totals. DoQuery calls FNOrderPtypeDetail only once
 * the query has been submitted; until then it returns an empty table. After the base class
 * processes the loaded rows, DoAfterLoad fills each non-total row's "complete" column with a
 * percentage.
 */
using System;
using System.Data;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

using CarpaServer.vch;

namespace CarpaServer.SaleSystem
{
    [Serializable]
    [DelayQuery]
    public class SalePtypeOrderDetailDataSource : DressDbPagerDataSource
    {
        public SalePtypeOrderDetailDataSource(IHashObject pageParams):base(AppUtils.ConnectionString)
        {
            queryParams = pageParams;
            // These settings name the columns that hold the product, color and size ids, with
            // dhqty as the main quantity.
            FieldSettings.PtypeIdField = "ptypeid";
            FieldSettings.ColorIdField = "pctypeid";
            FieldSettings.SizeIdField = "pstypeid";
            FieldSettings.QtyField = "dhqty";
            NeedSubtotalFields.Add("dhqty");
            NeedSubtotalFields.Add("wcqty");
            NeedSubtotalFields.Add("wwcqty");
            NeedSubtotalFields.Add("dhtotal");
            NeedSubtotalFields.Add("actualqty");

            // Each quantity column is paired with its own qtyExpand name in the base class.
            AddQtyField("dhqty", "qtyExpand1");
            AddQtyField("wcqty", "qtyExpand2");
            AddQtyField("wwcqty", "qtyExpand3");
            AddQtyField("actualqty", "qtyExpand4");
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("dhqty");
            items.Add("wcqty");
            items.Add("wwcqty");
            items.Add("dhtotal");
            items.Add("actualqty");
        }


        protected override DataTable DoAfterLoad(DataTable table)
        {
            // The base processing runs first, so the rows already have their final form before the
            // percentages are added.
            table = base.DoAfterLoad(table);
            
            foreach (DataRow row in table.Rows)
            {
                // Total rows are skipped and keep the values the base class gave them.
                if (IsTotalRow(row))
                {
                    continue;
                }
                // complete = wcqty / dhqty × 100, rounded to 2 places with midpoints away from
                // zero, and 0 when dhqty is 0. For example, wcqty 1 and dhqty 3 gives 33.33.
                row["complete"] = Math.Round(Convert.ToDecimal(row["dhqty"]) == 0 ? 0 : Convert.ToDecimal(row["wcqty"]) / Convert.ToDecimal(row["dhqty"]) * 100, 2, MidpointRounding.AwayFromZero);
            }
            return table;
        }


       protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Without the "_stat" key the database is not queried and an empty table is returned.
            if (queryParams.ContainsKey("_stat"))//如果，点了查询按钮
            {
                // Same defaulting as the customer order helper: a missing, null or empty receiving
                // branch becomes "全部", and the change is stored back into queryParams.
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


                dbHelper.AddParameter("@szvchtype", 8);
                dbHelper.AddParameter("@szBeginDate", queryParams["startdate"]);
                dbHelper.AddParameter("@szEndDate", queryParams["enddate"]);
                dbHelper.AddParameter("@szToBeginDate", queryParams["jhstartdate"]);
                dbHelper.AddParameter("@szToEndDate", queryParams["jhenddate"]);
                dbHelper.AddParameter("@szPType", queryParams["ptypeid"]);//所有类别
                dbHelper.AddParameter("@szBType", queryParams["btypeid"]);
                dbHelper.AddParameter("@szEType", queryParams["etypeid"]);
                dbHelper.AddParameter("@szKType2", "");
                dbHelper.AddParameter("@szKType", queryParams["ktypeid"]);
                dbHelper.AddParameter("@include", queryParams["IncludeB"]);
                dbHelper.AddParameter("@CustValue1", queryParams["ochildfullname"]);//收货机构
                dbHelper.AddParameter("@branchid2", "");
                dbHelper.AddParameter("@branchid", queryParams["ctypeid"]);
                // AuditStatus must be non-null here as well, because ToString is called on it.
                dbHelper.AddParameter("@AuditStatus", queryParams["AuditStatus"].ToString());	//单据状态
                dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
                // A missing or empty opid is sent as "0"; unlike FNOrderBtype_BS, this procedure
                // gets no @flag parameter.
                dbHelper.AddParameter("@OpID1", string.IsNullOrEmpty(queryParams.GetValue<string>("opid")) ? "0" : queryParams.GetValue<string>("opid", "0"));
                DataTable DataTalbe = new DataTable();
                DataTalbe = dbHelper.ExecuteProcedure("FNOrderPtypeDetail");

                return DataTalbe;
            }
            else
            {
                return new DataTable();
            }
        }
    }
}
