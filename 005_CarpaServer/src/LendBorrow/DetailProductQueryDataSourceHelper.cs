/*
 * Queries lend and borrow records per product through GP_GetLendBorrowFromPtype on a DbHelper that
 * the caller supplies and disposes. It then adjusts the result table for line type "2".
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using ICSharpCode.SharpZipLib.Zip;

namespace CarpaServer.LendBorrow{
	public class DetailProductQueryDataSourceHelper {
		private DbHelper dbHelper;

		public DetailProductQueryDataSourceHelper(DbHelper dbHelper) {
			this.dbHelper = dbHelper;
		}

		public DataTable DoQuery(IDictionary<string, object> queryParams) {
			string linetype = queryParams["linetype"].ToString();
			// Arguments are positional and must stay in the procedure's parameter order, led by
			// the current user's id; every listed key must exist in queryParams.
			return GetResultTable(dbHelper.ExecuteProcedure("GP_GetLendBorrowFromPtype",
				UserInfo.UserID, queryParams["startdate"], queryParams["enddate"], queryParams["ptypeid"], queryParams["btypeid"], queryParams["etypeid"], queryParams["ktypeid"],
				queryParams["linetype"], queryParams["isson"], queryParams["sortfield"], queryParams["sorttype"], queryParams["showzero"],
				queryParams["billtype"], queryParams["billcode"], queryParams["stypeid"]), linetype);
		}

		public DataTable GetResultTable(DataTable dt, string linetype){
			// Only line type "2" gains a billname column built from billtype and has qty
			// reformatted to four decimals; other tables come back unchanged.
			if(linetype == "2"){
				// 插入单据类型列
				dt.Columns.Add("billname");
				for(int i = 0; i < dt.Rows.Count; i ++){
					dt.Rows[i]["billname"] = AppUtils.ChkBillInfo(dt.Rows[i]["billtype"].ToString());
					dt.Rows[i]["qty"] = AppUtils.FormatNumberZeroQty(dt.Rows[i]["qty"], 4);
				}
			}

			return dt;
		}
	}
}
