/*
 * Runs FZGetAllJXC with the caller's filters and adds eleven computed columns to the result.
 * Inbound sums add seventeen 1xx code columns for quantity, total and retail total, and outbound
 * sums add the matching 2xx codes. A balance column starts from the 301 value, adds the inbound
 * sum and subtracts the outbound sum. Two average columns divide the total balances by the
 * quantity balance. The caller supplies the DbHelper and owns it.
 */
using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.Stock
{
    /// <summary>
    /// 变价统计-明细数据源对象的存储过程调用类。
    /// </summary>
    public class AllPowerChangeStatDetailDataSourceHelper
    {
        /// <summary>
        /// This is the caller's DbHelper: it is never disposed here, and parameters added in
        /// DoQuery are added to it.
        /// </summary>
        private DbHelper dbHelper;

        /// <summary>
        /// 构造函数。该类的调用者必须准备好并传入合格的数据库操作对象。
        /// </summary>
        /// <param name="dbHelper">合格的数据库操作对象</param>
        public AllPowerChangeStatDetailDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// 根据传入的参数调用存储过程生成查询结果
        /// </summary>
        /// <param name="queryParams">键值对查询参数对象。</param>
        /// <returns></returns>
        public DataTable DoQuery(IHashObject queryParams)
        {
            // Key names are case-specific: ctypeid is bound as BranchId, and the date keys are
            // "StartDate" and "Enddate". All five are read with no presence check.
            dbHelper.AddParameter("BranchId", queryParams["ctypeid"].ToString());
            dbHelper.AddParameter("PtypeId", queryParams["ptypeid"].ToString());
            dbHelper.AddParameter("KtypeId", queryParams["ktypeid"].ToString());
            dbHelper.AddParameter("DateBegin", queryParams["StartDate"].ToString());
            dbHelper.AddParameter("DateEnd", queryParams["Enddate"].ToString());
            // DisplayMode is fixed at 2, and OperatorID comes from the logged-in user.
            dbHelper.AddParameter("DisplayMode", 2);
            dbHelper.AddParameter("OperatorID", AppUtils.UserInfo.UserID);
            //执行存储过程
            DataTable dataTable = dbHelper.ExecuteProcedure("FZGetAllJXC");

            DataColumn colRkHJSL = dataTable.Columns.Add("RKHJSL", typeof(decimal));
            // The sum covers 17 codes: 101 to 108, then 118, 109, 112 to 116, 120 and 121. The
            // table must contain every named column for the expression to be valid.
            colRkHJSL.Expression = "QTY101 + QTY102 + QTY103 + QTY104 + QTY105 + QTY106 + QTY107 + QTY108 + QTY118 + QTY109 + QTY112 + QTY113 + QTY114 + QTY115 + QTY116 + QTY120 + QTY121";

            DataColumn colTotalRkHJ = dataTable.Columns.Add("TOTALRKHJ", typeof(decimal));
            colTotalRkHJ.Expression = "TOTAL101 + TOTAL102 + TOTAL103 + TOTAL104 + TOTAL105 + TOTAL106 + TOTAL107 + TOTAL108 + TOTAL118 + TOTAL109 + TOTAL112 + TOTAL113 + TOTAL114 + TOTAL115 + TOTAL116 + TOTAL120 + TOTAL121";

            DataColumn colRetailTotalRkHJ = dataTable.Columns.Add("RetailTOTALRKHJ", typeof(decimal));
            colRetailTotalRkHJ.Expression = "RetailTOTAL101 + RetailTOTAL102 + RetailTOTAL103 + RetailTOTAL104 + RetailTOTAL105 + RetailTOTAL106 + RetailTOTAL107 + RetailTOTAL108 + RetailTOTAL118 + RetailTOTAL109 + RetailTOTAL112 + RetailTOTAL113 + RetailTOTAL114 + RetailTOTAL115 + RetailTOTAL116 + RetailTOTAL120 + RetailTOTAL121";

            DataColumn colCkHJSL = dataTable.Columns.Add("CKHJSL", typeof(decimal));
            // The outbound sums use the same 17 codes shifted to the 2xx range (201 to 208, 218,
            // 209, 212 to 216, 220, 221).
            colCkHJSL.Expression = "QTY201 + QTY202 + QTY203 + QTY204 + QTY205 + QTY206 + QTY207 + QTY208 + QTY218 + QTY209 + QTY212 + QTY213 + QTY214 + QTY215 + QTY216 + QTY220 + QTY221";

            DataColumn ccolTotalCkHJ = dataTable.Columns.Add("TOTALCKHJ", typeof(decimal));
            ccolTotalCkHJ.Expression = "TOTAL201 + TOTAL202 + TOTAL203 + TOTAL204 + TOTAL205 + TOTAL206 + TOTAL207 + TOTAL208 + TOTAL218 + TOTAL209 + TOTAL212 + TOTAL213 + TOTAL214 + TOTAL215 + TOTAL216 + TOTAL220 + TOTAL221";

            DataColumn colRetailTotalCkHJ = dataTable.Columns.Add("RetailTOTALCKHJ", typeof(decimal));
            colRetailTotalCkHJ.Expression = "RetailTOTAL201 + RetailTOTAL202 + RetailTOTAL203 + RetailTOTAL204 + RetailTOTAL205 + RetailTOTAL206 + RetailTOTAL207 + RetailTOTAL208 + RetailTOTAL218 + RetailTOTAL209 + RetailTOTAL212 + RetailTOTAL213 + RetailTOTAL214 + RetailTOTAL215 + RetailTOTAL216 + RetailTOTAL220 + RetailTOTAL221";


            DataColumn colKcSL = dataTable.Columns.Add("newQTY401", typeof(decimal));
            // The inbound and outbound sums are written inline rather than referencing RKHJSL and
            // CKHJSL. Example: QTY301 = 10, inbound 5 and outbound 3 give newQTY401 = 12.
            colKcSL.Expression = "QTY301+(QTY101 + QTY102 + QTY103 + QTY104 + QTY105 + QTY106 + QTY107 + QTY108 + QTY118 + QTY109 + QTY112 + QTY113 + QTY114 + QTY115 + QTY116 + QTY120 + QTY121)-(QTY201 + QTY202 + QTY203 + QTY204 + QTY205 + QTY206 + QTY207 + QTY208 + QTY218 + QTY209 + QTY212 + QTY213 + QTY214 + QTY215 + QTY216 + QTY220 + QTY221)";

            DataColumn colKcTotal = dataTable.Columns.Add("newTOTAL401", typeof(decimal));
            colKcTotal.Expression = "TOTAL301+(TOTAL101 + TOTAL102 + TOTAL103 + TOTAL104 + TOTAL105 + TOTAL106 + TOTAL107 + TOTAL108 + TOTAL118 + TOTAL109 + TOTAL112 + TOTAL113 + TOTAL114 + TOTAL115 + TOTAL116 + TOTAL120 + TOTAL121)-(TOTAL201 + TOTAL202 + TOTAL203 + TOTAL204 + TOTAL205 + TOTAL206 + TOTAL207 + TOTAL208 + TOTAL218 + TOTAL209 + TOTAL212 + TOTAL213 + TOTAL214 + TOTAL215 + TOTAL216 + TOTAL220 + TOTAL221)";

            DataColumn colRetailkcTotal = dataTable.Columns.Add("newRetailTOTAL401", typeof(decimal));
            colRetailkcTotal.Expression = "RetailTOTAL301+(RetailTOTAL101 + RetailTOTAL102 + RetailTOTAL103 + RetailTOTAL104 + RetailTOTAL105 + RetailTOTAL106 + RetailTOTAL107 + RetailTOTAL108 + RetailTOTAL118 + RetailTOTAL109 + RetailTOTAL112 + RetailTOTAL113 + RetailTOTAL114 + RetailTOTAL115 + RetailTOTAL116 + RetailTOTAL120 + RetailTOTAL121)-(RetailTOTAL201 + RetailTOTAL202 + RetailTOTAL203 + RetailTOTAL204 + RetailTOTAL205 + RetailTOTAL206 + RetailTOTAL207 + RetailTOTAL208 + RetailTOTAL218 + RetailTOTAL209 + RetailTOTAL212 + RetailTOTAL213 + RetailTOTAL214 + RetailTOTAL215 + RetailTOTAL216 + RetailTOTAL220 + RetailTOTAL221)";


            DataColumn colCBJJ = dataTable.Columns.Add("CBJJ", typeof(decimal));
            // This reuses the expression text, not the column names, so it works from raw columns.
            // When the quantity balance is 0 the result is 0; otherwise it is the total balance
            // divided by the quantity. Example: a total of 120 and a quantity of 12 give 10.
            colCBJJ.Expression = "IIF((" + colKcSL.Expression + ")=0,0,(" + colKcTotal.Expression + ")/(" + colKcSL.Expression + "))";

            DataColumn colRetailCBJJ = dataTable.Columns.Add("RetailCBJJ", typeof(decimal));
            // Same as CBJJ, but dividing the retail total balance by the quantity balance.
            colRetailCBJJ.Expression = "IIF((" + colKcSL.Expression + ")=0,0,(" + colRetailkcTotal.Expression + ")/(" + colKcSL.Expression + "))";
            return dataTable;
        }
    }
}
