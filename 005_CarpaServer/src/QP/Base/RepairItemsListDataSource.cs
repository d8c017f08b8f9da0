/*
 * Paged data source for the repair item list. It runs Qp_QueryRepairItemsList with the page
 * parameters plus the current operator id, then adds display text columns derived from the numeric
 * ItemType and ChargeMode codes.
 */
using System;
using System.Web;

using Galbenia.Web.Script;
using Galbenia.XiWa.Script;


namespace CarpaServer.QP.Base {
	/// <summary>
	/// 维修项目查询
	/// </summary>
	[Serializable]
	public class RepairItemsListDataSource : XWDbPagerDataSource {
		public RepairItemsListDataSource(IHashObject pageParams)
			:base(UserInfo.ConnectionString) {
			queryParams = pageParams;
            queryParams["operatorid"] = UserInfo.UserID;
            // Without a typeid the query falls back to 00000, the same default
            // RepairItemsListService applies to the same PageParams object.
            if (!queryParams.ContainsKey("typeid")) queryParams.Add("typeid", "00000");
		}

		protected override System.Data.DataTable DoQuery(DbHelper dbHelper) {
			System.Data.DataTable dt = AppUtilsFunction.ExecuteProcedure("Qp_QueryRepairItemsList", queryParams);

            dt.Columns.Add("nItemType", typeof(string));
            dt.Columns.Add("nChargeMode", typeof(string));
			foreach (System.Data.DataRow r in dt.Rows) {
                // Only ItemType 0 maps to 维修项目; every other value, including an empty one, maps to
                // 保养项目.
                r["nItemType"] = r["ItemType"].ToString() == "0" ? "维修项目" : "保养项目";
                // ChargeMode values outside 0 to 3 get no case, so nChargeMode stays empty for
                // those rows.
                switch (r["ChargeMode"].ToString())
                {
                    case "0":
                        r["nChargeMode"] = "按工时"; break;
                    case "1":
                        r["nChargeMode"] = "标准价"; break;
                    case "2":
                        r["nChargeMode"] = "最高价"; break;
                    case "3":
                        r["nChargeMode"] = "最低价"; break;
                }   
			}
			return dt;
		}
	}
}
