/*
 * Paged data source for lost-customer analysis. It runs Qp_QueryLoseBtypeAnsi with the page
 * parameters and current operator id, then adds an nts decimal column filled from WyeTs through
 * AppUtils.FormatNumberZeroQty.
 */
using System;
using System.Web;

using Galbenia.Web.Script;
using Galbenia.XiWa.Script;


namespace CarpaServer.QP.Stat {
	/// <summary>
	/// 流失客户分析指标计算
	/// </summary>
	[Serializable]
	public class StatLoseBtypeAnsiDataSource : XWDbPagerDataSource {
		public StatLoseBtypeAnsiDataSource(IHashObject pageParams)
			:base(UserInfo.ConnectionString) {
			queryParams = pageParams;
			queryParams["OperatorId"] = UserInfo.UserID;     
		}

		protected override System.Data.DataTable DoQuery(DbHelper dbHelper) {
			System.Data.DataTable dt = AppUtilsFunction.ExecuteProcedure("Qp_QueryLoseBtypeAnsi", queryParams);

			dt.Columns.Add("nts", typeof(decimal));
			foreach (System.Data.DataRow r in dt.Rows) {
				r["nts"] = AppUtils.FormatNumberZeroQty(r["WyeTs"], 0);//如果没有就显示0
			}

			return dt;
		}

	}
}
