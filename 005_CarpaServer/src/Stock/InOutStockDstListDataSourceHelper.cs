/*
 * Binds the report filters from the page parameters to the parameters of the FZGetStockInOut
 * stored procedure and returns the table it produces. The helper only adds parameters to the
 * DbHelper it is given and executes on it; it does not open or dispose that DbHelper, which stays
 * with the caller.
 */
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Stock
{
	public class InOutStockDstListDataSourceHelper
	{
		private DbHelper dbHelper;
		public InOutStockDstListDataSourceHelper(DbHelper dbHelper)
		{
			this.dbHelper = dbHelper;
		}

		public DataTable DoQuery(IHashObject queryParams)
		{
            //仓库
            //逗号隔开的多个对象节点的ID字符串
            dbHelper.AddParameter("BranchIdList", queryParams["ctypeid"].ToString());
            dbHelper.AddParameter("KtypeidList", queryParams["ktypeid"].ToString());
            //查询商品节点的ID字符串
            dbHelper.AddParameter("PtypeiD", queryParams["ptypeid"].ToString());
            //起始日期//
            dbHelper.AddParameter("DateBegin", queryParams["StartDate"].ToString());
            //截止日期
            dbHelper.AddParameter("DateEnd", queryParams["Enddate"].ToString());
            //显示类型 0.合计 1.单价  2.数量
            dbHelper.AddParameter("Mode", 2);
            // An empty attribute ID becomes -1. For example, otypeid1 = "" binds attrib1 = -1,
            // while otypeid1 = "12" binds the value as given.
            dbHelper.AddParameter("attrib1", queryParams["otypeid1"].ToString() == "" ? -1 : queryParams["otypeid1"]);
            dbHelper.AddParameter("attrib2", queryParams["otypeid2"].ToString() == "" ? -1 : queryParams["otypeid2"]);
            dbHelper.AddParameter("attrib3", queryParams["otypeid3"].ToString() == "" ? -1 : queryParams["otypeid3"]);
            dbHelper.AddParameter("attrib4", queryParams["otypeid4"].ToString() == "" ? -1 : queryParams["otypeid4"]);
            dbHelper.AddParameter("attrib5", queryParams["otypeid5"].ToString() == "" ? -1 : queryParams["otypeid5"]);
            dbHelper.AddParameter("attrib6", queryParams["otypeid6"].ToString() == "" ? -1 : queryParams["otypeid6"]);
            dbHelper.AddParameter("attrib7", queryParams["otypeid7"].ToString() == "" ? -1 : queryParams["otypeid7"]);
            dbHelper.AddParameter("attrib8", queryParams["otypeid8"].ToString() == "" ? -1 : queryParams["otypeid8"]);
            // Parent attribute IDs use "0" rather than an empty string as the unset marker. For
            // example, otypeParentId3 = "0" binds attribTypeid3 = -1, and any other value passes
            // through unchanged.
            dbHelper.AddParameter("attribTypeid1", queryParams["otypeParentId1"].ToString() == "0" ? -1 : queryParams["otypeParentId1"]);
            dbHelper.AddParameter("attribTypeid2", queryParams["otypeParentId2"].ToString() == "0" ? -1 : queryParams["otypeParentId2"]);
            dbHelper.AddParameter("attribTypeid3", queryParams["otypeParentId3"].ToString() == "0" ? -1 : queryParams["otypeParentId3"]);
            dbHelper.AddParameter("attribTypeid4", queryParams["otypeParentId4"].ToString() == "0" ? -1 : queryParams["otypeParentId4"]);
            dbHelper.AddParameter("attribTypeid5", queryParams["otypeParentId5"].ToString() == "0" ? -1 : queryParams["otypeParentId5"]);
            dbHelper.AddParameter("attribTypeid6", queryParams["otypeParentId6"].ToString() == "0" ? -1 : queryParams["otypeParentId6"]);
            dbHelper.AddParameter("attribTypeid7", queryParams["otypeParentId7"].ToString() == "0" ? -1 : queryParams["otypeParentId7"]);
            dbHelper.AddParameter("attribTypeid8", queryParams["otypeParentId8"].ToString() == "0" ? -1 : queryParams["otypeParentId8"]);
            // OperatorId comes from the logged-in user, not from the page parameters.
            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);

            DataTable dt = dbHelper.ExecuteProcedure("FZGetStockInOut");
			return dt;
		}
	}
}
