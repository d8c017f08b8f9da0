/*
 * Runs the stored procedure FZGoodsQtyChar with stock filters from the page parameters and returns
 * its table after reformatting the qty and total columns. DoQuery defaults the mode and turns the
 * stop flag into text. It binds each parameter on the caller's DbHelper, sending -1 for unset
 * attribute filters, executes, and passes the result through FormatData.
 */
using System;
using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.Stock
{
	public class UStockStateCharDataSourceHelper
	{
		private DbHelper dbHelper;

		public UStockStateCharDataSourceHelper(DbHelper dbHelper)
		{
			this.dbHelper = dbHelper;
		}


		public DataTable DoQuery(IHashObject queryParams)
		{
			// The mode defaults to "attrib1" only when the key is absent; a stored null is kept
			// and makes the ToString call below throw.
			if (!queryParams.ContainsKey("mode"))
			{
				queryParams["mode"] = "attrib1";
			}
			// Only a boxed false in ContainStop gives "1"; true or any other value or type gives
			// "0".
			string ifStop = queryParams["ContainStop"].Equals(false) ? "1" : "0";

            dbHelper.AddParameter("cMode", queryParams["mode"].ToString());
            // Every value read through ToString here and below must be non-null, or a
            // NullReferenceException is thrown before the procedure runs.
            dbHelper.AddParameter("szPtypeId", queryParams["ptypeid"].ToString());
            dbHelper.AddParameter("szBranchId", queryParams["ctypeid"].ToString());
            dbHelper.AddParameter("szKtypeId", queryParams["ktypeid"].ToString());
            // An empty otypeidN sends -1, otherwise the raw value is passed; e.g. otypeid1 = ""
            // sends attrib1 = -1.
            dbHelper.AddParameter("attrib1", queryParams["otypeid1"].ToString()==""?-1:queryParams["otypeid1"]);
            dbHelper.AddParameter("attrib2", queryParams["otypeid2"].ToString()==""?-1:queryParams["otypeid2"]);
            dbHelper.AddParameter("attrib3", queryParams["otypeid3"].ToString()==""?-1:queryParams["otypeid3"]);
            dbHelper.AddParameter("attrib4", queryParams["otypeid4"].ToString()==""?-1:queryParams["otypeid4"]);
            dbHelper.AddParameter("attrib5", queryParams["otypeid5"].ToString()==""?-1:queryParams["otypeid5"]);
            dbHelper.AddParameter("attrib6", queryParams["otypeid6"].ToString() == ""?-1:queryParams["otypeid6"]);
            dbHelper.AddParameter("attrib7", queryParams["otypeid7"].ToString() == "" ? -1 : queryParams["otypeid7"]);
            dbHelper.AddParameter("attrib8", queryParams["otypeid8"].ToString() == ""?-1:queryParams["otypeid8"]);
            // For the parent ids the unset marker is "0", not empty: otypeParentId1 = "0" sends
            // Assist1TypeID = -1, while "" is passed through unchanged.
            dbHelper.AddParameter("Assist1TypeID", queryParams["otypeParentId1"].ToString() == "0" ? -1 : queryParams["otypeParentId1"]);
           dbHelper.AddParameter("Assist2TypeID", queryParams["otypeParentId2"].ToString() == "0" ? -1 : queryParams["otypeParentId2"]);
            dbHelper.AddParameter("Assist3TypeID", queryParams["otypeParentId3"].ToString() == "0" ? -1 : queryParams["otypeParentId3"]);
            dbHelper.AddParameter("Assist4TypeID", queryParams["otypeParentId4"].ToString() == "0" ? -1 : queryParams["otypeParentId4"]);
            dbHelper.AddParameter("Assist5TypeID", queryParams["otypeParentId5"].ToString() == "0" ? -1 : queryParams["otypeParentId5"]);
            dbHelper.AddParameter("Assist6TypeID", queryParams["otypeParentId6"].ToString() == "0" ? -1 : queryParams["otypeParentId6"]);
            dbHelper.AddParameter("Assist7TypeID", queryParams["otypeParentId7"].ToString() == "0" ? -1 : queryParams["otypeParentId7"]);
            dbHelper.AddParameter("Assist8TypeID", queryParams["otypeParentId8"].ToString() == "0" ? -1 : queryParams["otypeParentId8"]);

            // ifJoin is sent as an empty string on every call.
            dbHelper.AddParameter("ifJoin", "");
            dbHelper.AddParameter("ifStop", ifStop);
            dbHelper.AddParameter("Operatorid", AppUtils.UserInfo.UserID.ToString());
            DataTable table = dbHelper.ExecuteProcedure("FZGoodsQtyChar");
			
            return FormatData(table);
		}
		/// <summary>
		/// Only decimal columns captioned exactly qty or total are rewritten. Each cell goes
		/// through AppUtils.FormatNumberZero with 4 places for qty and 2 for total, and every other
		/// column is left as returned.
		/// </summary>
		private DataTable FormatData(DataTable table)
		{
            foreach (DataRow row in table.Rows)
			{
                foreach (DataColumn column in table.Columns)
				{
					if (column.DataType == typeof(decimal))
					{
                        if (column.Caption == "qty")
						{
                            row[column] = AppUtils.FormatNumberZero(row[column].ToString(), "qty", 4);
						}
                        if (column.Caption == "total")
						{
                            row[column] = AppUtils.FormatNumberZero(row[column].ToString(), "total", 2);
						}
					}
				}
			}
			return table;
		}
	}
}
