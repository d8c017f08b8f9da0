/*
 * Builds a stock movement report. DoQuery binds the filter values to the DbHelper passed to the
 * constructor, runs FZGetAllJXC, and appends computed columns to the returned DataTable. The
 * helper is only stored, so the caller owns it and must keep it open through DoQuery. The added
 * columns use DataColumn.Expression, so the DataTable computes each value from the row's other
 * columns rather than storing it.
 */
using System;
using System.Data;
namespace CarpaServer.Stock
{
    /// <summary>
    /// 全国动销助手,供DataSoretag调用
    /// </summary>
    public class AllPowerChangeStatListDataSourceHelper
    {
        private Galbenia.Web.Script.DbHelper dbHelper;
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="dbHelper"></param>
        public AllPowerChangeStatListDataSourceHelper(Galbenia.Web.Script.DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        /// <summary>
        /// 通过查询参数获取动销报表数据
        /// </summary>
        /// <param name="queryParams">查询参数</param>
        /// <returns></returns>
        public DataTable DoQuery(Galbenia.Web.Script.IHashObject queryParams)
        {
            // queryParams must hold ctypeid, ptypeid, ktypeid, StartDate and Enddate with non-null
            // values, since ToString is called on each; ctypeid is bound as BranchId.
            dbHelper.AddParameter("BranchId", queryParams["ctypeid"].ToString());
            dbHelper.AddParameter("PtypeId", queryParams["ptypeid"].ToString());
            dbHelper.AddParameter("KtypeId", queryParams["ktypeid"].ToString());
            dbHelper.AddParameter("DateBegin", queryParams["StartDate"].ToString());
            dbHelper.AddParameter("DateEnd", queryParams["Enddate"].ToString());
            dbHelper.AddParameter("DisplayMode", 1);
            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
            DataTable objJXCDT = dbHelper.ExecuteProcedure("FZGetAllJXC");
            //同一行的多个列的列值进行求和，如：
            DataColumn dc = objJXCDT.Columns.Add("RKHJSL", typeof(Decimal));
            // Sums the sixteen 1xx quantity columns: 101–109, 112–116, 118 and 121, with 110, 111,
            // 117, 119 and 120 not included. The TOTAL and RetailTOTAL sums below use the same
            // list.
            dc.Expression = "QTY101 + QTY102 + QTY103 + QTY104 + QTY105 + QTY106 + QTY107 + QTY108 + QTY118 + QTY109 + QTY112 + QTY113 + QTY114 + QTY115 + QTY116 + QTY121";
            DataColumn dc1 = objJXCDT.Columns.Add("TOTALRKHJ", typeof(Decimal));
            dc1.Expression = "TOTAL101 + TOTAL102 + TOTAL103 + TOTAL104 + TOTAL105 + TOTAL106 + TOTAL107 + TOTAL108 + TOTAL118 + TOTAL109 + TOTAL112 + TOTAL113 + TOTAL114 + TOTAL115 + TOTAL116 + TOTAL121";
            DataColumn dc2 = objJXCDT.Columns.Add("RetailTOTALRKHJ", typeof(Decimal));
            dc2.Expression = "RetailTOTAL101 + RetailTOTAL102 + RetailTOTAL103 + RetailTOTAL104 + RetailTOTAL105 + RetailTOTAL106 + RetailTOTAL107 + RetailTOTAL108 + RetailTOTAL118 + RetailTOTAL109 + RetailTOTAL112 + RetailTOTAL113 + RetailTOTAL114 + RetailTOTAL115 + RetailTOTAL116 + RetailTOTAL121";

            // Same list moved to the 2xx series (201–209, 212–216, 218, 221) for the CK sums.
            DataColumn dc3 = objJXCDT.Columns.Add("CKHJSL", typeof(Decimal));
            dc3.Expression = "QTY201 + QTY202 + QTY203 + QTY204 + QTY205 + QTY206 + QTY207 + QTY208 + QTY218 + QTY209 + QTY212 + QTY213 + QTY214 + QTY215 + QTY216 + QTY221";
            DataColumn dc4 = objJXCDT.Columns.Add("TOTALCKHJ", typeof(Decimal));
            dc4.Expression = "TOTAL201 + TOTAL202 + TOTAL203 + TOTAL204 + TOTAL205 + TOTAL206 + TOTAL207 + TOTAL208 + TOTAL218 + TOTAL209 + TOTAL212 + TOTAL213 + TOTAL214 + TOTAL215 + TOTAL216 + TOTAL221";
            DataColumn dc5 = objJXCDT.Columns.Add("RetailTOTALCKHJ", typeof(Decimal));
            dc5.Expression = "RetailTOTAL201 + RetailTOTAL202 + RetailTOTAL203 + RetailTOTAL204 + RetailTOTAL205 + RetailTOTAL206 + RetailTOTAL207 + RetailTOTAL208 + RetailTOTAL218 + RetailTOTAL209 + RetailTOTAL212 + RetailTOTAL213 + RetailTOTAL214 + RetailTOTAL215 + RetailTOTAL216 + RetailTOTAL221";


            // Computed as QTY301 plus the 1xx sum minus the 2xx sum, with both sums written out
            // again rather than reading RKHJSL and CKHJSL. For example, QTY301 = 10, a 1xx sum of
            // 5 and a 2xx sum of 3 give newQTY401 = 12.
            DataColumn dc6 = objJXCDT.Columns.Add("newQTY401", typeof(Decimal));
            dc6.Expression = "QTY301+(QTY101 + QTY102 + QTY103 + QTY104 + QTY105 + QTY106 + QTY107 + QTY108 + QTY118 + QTY109 + QTY112 + QTY113 + QTY114 + QTY115 + QTY116 + QTY121)-(QTY201 + QTY202 + QTY203 + QTY204 + QTY205 + QTY206 + QTY207 + QTY208 + QTY218 + QTY209 + QTY212 + QTY213 + QTY214 + QTY215 + QTY216 + QTY221)";
            DataColumn dc7 = objJXCDT.Columns.Add("newTOTAL401", typeof(Decimal));
            dc7.Expression = "TOTAL301+(TOTAL101 + TOTAL102 + TOTAL103 + TOTAL104 + TOTAL105 + TOTAL106 + TOTAL107 + TOTAL108 + TOTAL118 + TOTAL109 + TOTAL112 + TOTAL113 + TOTAL114 + TOTAL115 + TOTAL116 + TOTAL121)-(TOTAL201 + TOTAL202 + TOTAL203 + TOTAL204 + TOTAL205 + TOTAL206 + TOTAL207 + TOTAL208 + TOTAL218 + TOTAL209 + TOTAL212 + TOTAL213 + TOTAL214 + TOTAL215 + TOTAL216 + TOTAL221)";
            DataColumn dc8 = objJXCDT.Columns.Add("newRetailTOTAL401", typeof(Decimal));
            dc8.Expression = "RetailTOTAL301+(RetailTOTAL101 + RetailTOTAL102 + RetailTOTAL103 + RetailTOTAL104 + RetailTOTAL105 + RetailTOTAL106 + RetailTOTAL107 + RetailTOTAL108 + RetailTOTAL118 + RetailTOTAL109 + RetailTOTAL112 + RetailTOTAL113 + RetailTOTAL114 + RetailTOTAL115 + RetailTOTAL116 + RetailTOTAL121)-(RetailTOTAL201 + RetailTOTAL202 + RetailTOTAL203 + RetailTOTAL204 + RetailTOTAL205 + RetailTOTAL206 + RetailTOTAL207 + RetailTOTAL208 + RetailTOTAL218 + RetailTOTAL209 + RetailTOTAL212 + RetailTOTAL213 + RetailTOTAL214 + RetailTOTAL215 + RetailTOTAL216 + RetailTOTAL221)";

            // Divides the newTOTAL401 expression by the newQTY401 expression and returns 0 through
            // IIF when the quantity is 0. It is built by pasting in dc6's and dc7's expression
            // text, so editing those above changes this too. For example, a total of 120 over a
            // quantity of 12 gives 10.
            DataColumn dc9 = objJXCDT.Columns.Add("CBJJ", typeof(Decimal));
            dc9.Expression = "IIF((" + dc6.Expression + ")=0,0,(" + dc7.Expression + ")/(" + dc6.Expression + "))";
            // Same guard applied to the retail total (dc8) over the same quantity, so a retail
            // total of 180 over 12 gives 15.
            DataColumn dc10 = objJXCDT.Columns.Add("RetailCBJJ", typeof(Decimal));
            dc10.Expression = "IIF((" + dc6.Expression + ")=0,0,(" + dc8.Expression + ")/(" + dc6.Expression + "))";
            return objJXCDT;
        }
    }
}
