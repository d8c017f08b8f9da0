/*
 * Runs FZMXZBGetAllList with named parameters, mostly fixed, plus the btypeid, etypeid, date and
 * ctypeid filters from the query, then may drop rows through a view filter.
 */
using System.Data;
using Galbenia.Common;
using Galbenia.Web.Script;

namespace CarpaServer.SaleSystem
{
    public class UQueryConBtypeForDetailDataSourceHelper
    {
        private DbHelper dbHelper;

        public UQueryConBtypeForDetailDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // ifshowred must be present as a boolean; unboxing a null or a value of another type
            // throws.
            var temp = (bool) queryParams["ifshowred"];
            dbHelper.AddParameter("cMode", "QueryConBtype");
            // A fixed literal, not taken from the query.
            dbHelper.AddParameter("szAtypeId", "0000100005");
            dbHelper.AddParameter("szPtypeId", "");
            dbHelper.AddParameter("szBtypeId", queryParams["btypeid"]);
            dbHelper.AddParameter("szEtypeId", queryParams["etypeid"]);
            dbHelper.AddParameter("szKtypeId", "");
            dbHelper.AddParameter("szPeriod", "");
            dbHelper.AddParameter("szBeginData", queryParams["startdate"]);
            dbHelper.AddParameter("szEndData", queryParams["enddate"]);
            dbHelper.AddParameter("ifjs", "0");
            dbHelper.AddParameter("ifstop", "");
            dbHelper.AddParameter("SaleTraitname", "");
            dbHelper.AddParameter("deptid", "");
            dbHelper.AddParameter("@CustType", "");
            // @Branchid takes the ctypeid value.
            dbHelper.AddParameter("@Branchid", queryParams["ctypeid"]);
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
            var resultTable = dbHelper.ExecuteProcedure("FZMXZBGetAllList");
            // When ifshowred is false, the filtered copy replaces the procedure's table.
            if (!temp)//true显示红字冲抵单 
            {
                resultTable = FormatData(resultTable);
            }
            return resultTable;//如果返回的DataTable为空，则查询不到记录
        }

        /// <summary>
        /// 过滤掉红字冲抵单
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        private DataTable FormatData(DataTable table)
        {
            // Setting RowFilter on the table's DefaultView and calling ToTable returns a new table
            // that holds only the rows whose RedOld is not 'T'. The original table's default view
            // keeps this filter.
            DataView dataView = table.DefaultView;
            dataView.RowFilter = "RedOld <>'T' ";
            table = dataView.ToTable();
            return table;
        }

    }
}
