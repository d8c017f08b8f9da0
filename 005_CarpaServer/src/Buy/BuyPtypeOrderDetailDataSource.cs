/*
 * Supplies the purchase order by-product detail grid. The constructor tells the base class which
 * columns hold product, color, size and quantity, and registers subtotal and quantity-expansion
 * columns. DoQuery runs FNOrderPtypeDetail only when the parameters carry _stat, with the document
 * type fixed at 7. DoAfterLoad then adds a completion percentage to each non-total row.
 */
using System;
using System.Data;

using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

using Galbenia.XiWa.Script;

namespace CarpaServer.Buy
{
    //采购订单统计明细:采购订单按商品统计明细数据源
    [DelayQueryAttribute]
    [Serializable]
    public class BuyPtypeOrderDetailDataSource : DressDbPagerDataSource
    {
        public BuyPtypeOrderDetailDataSource(IHashObject pageParams)
            : base(AppUtils.ConnectionString)
        {
            this.QueryParams = pageParams;
            FieldSettings.PtypeIdField = ("ptypeid");//商品字段名
            FieldSettings.ColorIdField = ("pctypeid");//颜色字段名
            FieldSettings.SizeIdField = ("pstypeid");//尺码字段名
            FieldSettings.QtyField = ("dhqty");//数量字段名
            // These five subtotal columns are the same five that AddSummaryItems adds to the
            // summary row, so a new total column needs both lists.
            this.NeedSubtotalFields.Add("dhqty");
            this.NeedSubtotalFields.Add("wcqty");
            this.NeedSubtotalFields.Add("wwcqty");
            this.NeedSubtotalFields.Add("dhtotal");
            this.NeedSubtotalFields.Add("actualqty");
            // Each quantity column is paired with its own expansion name, qtyExpand1 to
            // qtyExpand4; dhtotal is subtotaled but not expanded.
            this.AddQtyField("dhqty", "qtyExpand1");
            this.AddQtyField("wcqty", "qtyExpand2");
            this.AddQtyField("wwcqty", "qtyExpand3");
            this.AddQtyField("actualqty", "qtyExpand4");//实际数量字段名
        }

        //设置表格的合计行
        //选取数据后的合计行，可以在这个方法中设置其它需要合计的字段。
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("dhqty");
            items.Add("wcqty");
            items.Add("wwcqty");
            items.Add("dhtotal");
            items.Add("actualqty");
        }

        //最后处理返回的数据
        protected override DataTable DoAfterLoad(DataTable table)
        {
            // Base processing runs first, and rows that IsTotalRow flags are skipped, so complete
            // is set only on detail rows.
            table = base.DoAfterLoad(table);
            foreach (DataRow drow in table.Rows)
            {
                if (IsTotalRow(drow))
                    continue;
                // complete is wcqty as a percentage of dhqty, rounded to two places with halves
                // away from zero, and 0 when dhqty is 0. Example: wcqty 1 and dhqty 3 give 33.33;
                // wcqty 1 and dhqty 8 give 12.5.
                drow["complete"] = Math.Round((Convert.ToDecimal(drow["dhqty"]) == 0 ? 0 : Convert.ToDecimal(drow["wcqty"]) / Convert.ToDecimal(drow["dhqty"]) * 100), 2, MidpointRounding.AwayFromZero);

            }
            return table;
        }         
        //查询订单统计明细信息表
        protected override DataTable DoQuery(DbHelper dbHelper)
        {

            // Without _stat no procedure is run and an empty table is returned.
            if (QueryParams.ContainsKey("_stat"))
            {
                // A missing, null or empty ochildfullname becomes 全部 before it is passed as
                // @CustValue1.
                if (!QueryParams.ContainsKey("ochildfullname"))
                {
                    QueryParams["ochildfullname"] = ("全部");
                }
                else
                {
                    if (QueryParams["ochildfullname"] == null || QueryParams["ochildfullname"].ToString() == "")
                    {
                        QueryParams["ochildfullname"] = ("全部");
                    }
                }
                dbHelper.AddParameter("@szvchtype", 7);//单据类型
                dbHelper.AddParameter("@szBeginDate", QueryParams["startdate"]);
                dbHelper.AddParameter("@szEndDate", QueryParams["enddate"]);
                dbHelper.AddParameter("@szToBeginDate", QueryParams["jhstartdate"]);
                dbHelper.AddParameter("@szToEndDate", QueryParams["jhenddate"]);
                dbHelper.AddParameter("@szPType", QueryParams["ptypeid"]); //商品编码
                dbHelper.AddParameter("@szBType", QueryParams["btypeid"]);
                dbHelper.AddParameter("@szEType", QueryParams["etypeid"]);
                // @szKType2 and @branchid2 are always sent empty, and the branch filter comes from
                // ctypeid.
                dbHelper.AddParameter("@szKType2", "");
                dbHelper.AddParameter("@szKType", QueryParams["ktypeid"]);
                dbHelper.AddParameter("@include", QueryParams["IncludeB"]); // 本级查询
                dbHelper.AddParameter("@CustValue1", QueryParams["ochildfullname"]);
                dbHelper.AddParameter("@branchid2", "");
                dbHelper.AddParameter("@branchid", QueryParams["ctypeid"]);
                dbHelper.AddParameter("@AuditStatus", QueryParams["AuditStatus"].ToString());   //审核状态
                dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
                dbHelper.AddParameter("OpId2", QueryParams["Opid2"]);

                DataTable dtTest = new DataTable();
                dtTest = dbHelper.ExecuteProcedure("FNOrderPtypeDetail");

                return dtTest;
            }
            else
            {
                return new DataTable();
            }
        }


    }
}
