/*
 * Produces the data for a stock change report. The pager source hands each query to
 * AllPowerChangeStatDataSourceHelper, which calls FZGetAllJXC with branch, product, warehouse,
 * date range and operator. The helper then adds DataColumn expression columns: sums over the
 * 1xx-numbered columns, sums over the 2xx-numbered columns, a "new" 401 figure equal to 301 plus
 * the first sum minus the second, and per-unit values. AddSummaryItems names the procedure columns
 * and the added columns to be totalled. Its names must match the columns that exist after DoQuery
 * has run.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stock
{
    [Serializable]
    [DelayQuery]
    public class AllPowerChangeStatDataSource : XWDbPagerDataSource
    {
        public AllPowerChangeStatDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
             AllPowerChangeStatDataSourceHelper allPowerChangeStatDataSourceHelper;
             allPowerChangeStatDataSourceHelper = new AllPowerChangeStatDataSourceHelper(dbHelper);
             // A new helper is made for each query and works on the DbHelper handed in by the base
             // class, so its parameters go onto that same command.
             return allPowerChangeStatDataSourceHelper.DoQuery(queryParams);
        }

        /// <summary>
        /// Summary names are grouped in threes by suffix: quantity, total and retail total. The
        /// expressions in the helper also read columns 114 and 214, which are not listed here. The
        /// procedure result must still contain them, or setting those expressions fails.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("QTY301");
            items.Add("TOTAL301");
            items.Add("RetailTOTAL301");
            items.Add("QTY101");
            items.Add("TOTAL101");
            items.Add("RetailTOTAL101");

            items.Add("QTY102");
            items.Add("TOTAL102");
            items.Add("RetailTOTAL102");

            items.Add("QTY103");
            items.Add("TOTAL103");
            items.Add("RetailTOTAL103");

            items.Add("QTY104");
            items.Add("TOTAL104");
            items.Add("RetailTOTAL104");

            items.Add("QTY105");
            items.Add("TOTAL105");
            items.Add("RetailTOTAL105");

            items.Add("QTY106");
            items.Add("TOTAL106");
            items.Add("RetailTOTAL106");

            items.Add("QTY107");
            items.Add("TOTAL107");
            items.Add("RetailTOTAL107");

            items.Add("QTY108");
            items.Add("TOTAL108");
            items.Add("RetailTOTAL108");

            items.Add("QTY109");
            items.Add("TOTAL109");
            items.Add("RetailTOTAL109");

            items.Add("QTY112");
            items.Add("TOTAL112");
            items.Add("RetailTOTAL112");

            items.Add("QTY113");
            items.Add("TOTAL113");
            items.Add("RetailTOTAL113");

            items.Add("QTY115");
            items.Add("TOTAL115");
            items.Add("RetailTOTAL115");

            items.Add("QTY116");
            items.Add("TOTAL116");
            items.Add("RetailTOTAL116");

            items.Add("QTY121");
            items.Add("TOTAL121");
            items.Add("RetailTOTAL121");

            // These three names are not returned by the procedure. The helper adds them as
            // expression columns that sum the 1xx-numbered columns.
            items.Add("RKHJSL");
            items.Add("TOTALRKHJ");
            items.Add("RetailTOTALRKHJ");


            items.Add("QTY201");
            items.Add("TOTAL201");
            items.Add("RetailTOTAL201");

            items.Add("QTY202");
            items.Add("TOTAL202");
            items.Add("RetailTOTAL202");

            items.Add("QTY203");
            items.Add("TOTAL203");
            items.Add("RetailTOTAL203");

            items.Add("QTY204");
            items.Add("TOTAL204");
            items.Add("RetailTOTAL204");

            items.Add("QTY205");
            items.Add("TOTAL205");
            items.Add("RetailTOTAL205");

            items.Add("QTY206");
            items.Add("TOTAL206");
            items.Add("RetailTOTAL206");

            items.Add("QTY207");
            items.Add("TOTAL207");
            items.Add("RetailTOTAL207");

            items.Add("QTY208");
            items.Add("TOTAL208");
            items.Add("RetailTOTAL208");

            items.Add("QTY209");
            items.Add("TOTAL209");
            items.Add("RetailTOTAL209");

            items.Add("QTY212");
            items.Add("TOTAL212");
            items.Add("RetailTOTAL212");

            items.Add("QTY213");
            items.Add("TOTAL213");
            items.Add("RetailTOTAL213");

            items.Add("QTY215");
            items.Add("TOTAL215");
            items.Add("RetailTOTAL215");

            items.Add("QTY216");
            items.Add("TOTAL216");
            items.Add("RetailTOTAL216");

            items.Add("QTY221");
            items.Add("TOTAL221");
            items.Add("RetailTOTAL221");

            // These are the helper's added sums over the 2xx-numbered columns.
            items.Add("CKHJSL");
            items.Add("TOTALCKHJ");
            items.Add("RetailTOTALCKHJ");

            // QTY401, TOTAL401 and RetailTOTAL401 come from the procedure itself. They are
            // separate from the newQTY401 family below, which the helper computes.
            items.Add("QTY401");
            items.Add("TOTAL401");
            items.Add("RetailTOTAL401");

            items.Add("QTY118");
            items.Add("TOTAL118");
            items.Add("RetailTOTAL118");

            items.Add("QTY218");
            items.Add("TOTAL218");
            items.Add("RetailTOTAL218");

            // These are computed in the helper as 301 plus the 1xx sum minus the 2xx sum.
            items.Add("newQTY401");
            items.Add("newTOTAL401");
            items.Add("newRetailTOTAL401");
        }
    }

    /// <summary>
    /// Holds the DbHelper it is given and runs one report query on it. It neither creates nor
    /// disposes the helper.
    /// </summary>
    public class AllPowerChangeStatDataSourceHelper
    {
        private DbHelper dbHelper;

        public AllPowerChangeStatDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // Every key read here (ctypeid, ptypeid, ktypeid, StartDate, Enddate) must be present
            // with a non-null value, since each is converted with ToString. The key spelling must
            // match exactly, including the lowercase d in Enddate.
            dbHelper.AddParameter("BranchId", queryParams["ctypeid"].ToString());
            dbHelper.AddParameter("PtypeId", queryParams["ptypeid"].ToString());
            dbHelper.AddParameter("KtypeId", queryParams["ktypeid"].ToString());
            dbHelper.AddParameter("DateBegin", queryParams["StartDate"].ToString());
            dbHelper.AddParameter("DateEnd", queryParams["Enddate"].ToString());
            // DisplayMode is always sent as 0, whatever the page parameters say.
            dbHelper.AddParameter("DisplayMode", 0);
            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);

            DataTable table = dbHelper.ExecuteProcedure("FZGetAllJXC");
            // Each added column is an expression column, so its value is worked out by the
            // DataTable from other columns in the same row. The sums cover 16 numbered columns:
            // 101 to 109, 118, 112 to 116 and 121. Example: QTY101 = 5, QTY102 = 3 and all others
            // 0 give RKHJSL = 8.
            DataColumn RKHJSLColumn = table.Columns.Add("RKHJSL", typeof(decimal));
            RKHJSLColumn.Expression = "QTY101 + QTY102 + QTY103 + QTY104 + QTY105 + QTY106 + QTY107 + QTY108 + QTY118 + QTY109 + QTY112 + QTY113 + QTY114 + QTY115 + QTY116 + QTY121";
            DataColumn TOTALRKHJColumn = table.Columns.Add("TOTALRKHJ", typeof(decimal));
            TOTALRKHJColumn.Expression = "TOTAL101 + TOTAL102 + TOTAL103 + TOTAL104 + TOTAL105 + TOTAL106 + TOTAL107 + TOTAL108 + TOTAL118 + TOTAL109 + TOTAL112 + TOTAL113 + TOTAL114 + TOTAL115 + TOTAL116 + TOTAL121";
            DataColumn RetailTOTALRKHJColumn = table.Columns.Add("RetailTOTALRKHJ", typeof(decimal));
            RetailTOTALRKHJColumn.Expression = "RetailTOTAL101 + RetailTOTAL102 + RetailTOTAL103 + RetailTOTAL104 + RetailTOTAL105 + RetailTOTAL106 + RetailTOTAL107 + RetailTOTAL108 + RetailTOTAL118 + RetailTOTAL109 + RetailTOTAL112 + RetailTOTAL113 + RetailTOTAL114 + RetailTOTAL115 + RetailTOTAL116 + RetailTOTAL121";
            // This mirrors the columns above, using the same 16 suffixes with 2 in place of 1.
            DataColumn CKHJSLColumn = table.Columns.Add("CKHJSL", typeof(decimal));
            CKHJSLColumn.Expression = "QTY201 + QTY202 + QTY203 + QTY204 + QTY205 + QTY206 + QTY207 + QTY208 + QTY218 + QTY209 + QTY212 + QTY213 + QTY214 + QTY215 + QTY216 + QTY221";
            DataColumn TOTALCKHJColumn = table.Columns.Add("TOTALCKHJ", typeof(decimal));
            TOTALCKHJColumn.Expression = "TOTAL201 + TOTAL202 + TOTAL203 + TOTAL204 + TOTAL205 + TOTAL206 + TOTAL207 + TOTAL208 + TOTAL218 + TOTAL209 + TOTAL212 + TOTAL213 + TOTAL214 + TOTAL215 + TOTAL216 + TOTAL221";
            DataColumn RetailTOTALCKHJColumn = table.Columns.Add("RetailTOTALCKHJ", typeof(decimal));
            RetailTOTALCKHJColumn.Expression = "RetailTOTAL201 + RetailTOTAL202 + RetailTOTAL203 + RetailTOTAL204 + RetailTOTAL205 + RetailTOTAL206 + RetailTOTAL207 + RetailTOTAL208 + RetailTOTAL218 + RetailTOTAL209 + RetailTOTAL212 + RetailTOTAL213 + RetailTOTAL214 + RetailTOTAL215 + RetailTOTAL216 + RetailTOTAL221";
            DataColumn newQTY401Column = table.Columns.Add("newQTY401", typeof(decimal));
            // newQTY401 repeats the two 16-column sums inline instead of naming RKHJSL and CKHJSL.
            // Example: QTY301 = 10, an in-sum of 8 and an out-sum of 3 give 15.
            newQTY401Column.Expression = "QTY301+(QTY101 + QTY102 + QTY103 + QTY104 + QTY105 + QTY106 + QTY107 + QTY108 + QTY118 + QTY109 + QTY112 + QTY113 + QTY114 + QTY115 + QTY116 + QTY121)-(QTY201 + QTY202 + QTY203 + QTY204 + QTY205 + QTY206 + QTY207 + QTY208 + QTY218 + QTY209 + QTY212 + QTY213 + QTY214 + QTY215 + QTY216 + QTY221)";
            DataColumn newTOTAL401Column = table.Columns.Add("newTOTAL401", typeof(decimal));
            newTOTAL401Column.Expression = "TOTAL301+(TOTAL101 + TOTAL102 + TOTAL103 + TOTAL104 + TOTAL105 + TOTAL106 + TOTAL107 + TOTAL108 + TOTAL118 + TOTAL109 + TOTAL112 + TOTAL113 + TOTAL114 + TOTAL115 + TOTAL116 + TOTAL121)-(TOTAL201 + TOTAL202 + TOTAL203 + TOTAL204 + TOTAL205 + TOTAL206 + TOTAL207 + TOTAL208 + TOTAL218 + TOTAL209 + TOTAL212 + TOTAL213 + TOTAL214 + TOTAL215 + TOTAL216 + TOTAL221)";
            DataColumn newRetailTOTAL401Column = table.Columns.Add("newRetailTOTAL401", typeof(decimal));
            newRetailTOTAL401Column.Expression = "RetailTOTAL301+(RetailTOTAL101 + RetailTOTAL102 + RetailTOTAL103 + RetailTOTAL104 + RetailTOTAL105 + RetailTOTAL106 + RetailTOTAL107 + RetailTOTAL108 + RetailTOTAL118 + RetailTOTAL109 + RetailTOTAL112 + RetailTOTAL113 + RetailTOTAL114 + RetailTOTAL115 + RetailTOTAL116 + RetailTOTAL121)-(RetailTOTAL201 + RetailTOTAL202 + RetailTOTAL203 + RetailTOTAL204 + RetailTOTAL205 + RetailTOTAL206 + RetailTOTAL207 + RetailTOTAL208 + RetailTOTAL218 + RetailTOTAL209 + RetailTOTAL212 + RetailTOTAL213 + RetailTOTAL214 + RetailTOTAL215 + RetailTOTAL216 + RetailTOTAL221)";

            DataColumn CBJJColumn = table.Columns.Add("CBJJ", typeof(decimal));
            // CBJJ divides newTOTAL401 by newQTY401, and IIF returns 0 when the quantity is 0. The
            // expression text of both columns is pasted in, so CBJJ does not refer to those
            // columns by name. Example: totals of 300 over a quantity of 15 give 20, and a
            // quantity of 0 gives 0.
            CBJJColumn.Expression = "IIF((" + newQTY401Column.Expression + ")=0,0,(" + newTOTAL401Column.Expression + ")/(" + newQTY401Column.Expression + "))";
            DataColumn RetailCBJJColumn = table.Columns.Add("RetailCBJJ", typeof(decimal));
            // This is the same division as CBJJ, with the retail total as the numerator.
            RetailCBJJColumn.Expression = "IIF((" + newQTY401Column.Expression + ")=0,0,(" + newRetailTOTAL401Column.Expression + ")/(" + newQTY401Column.Expression + "))";
            return table;
        }
    }
}
