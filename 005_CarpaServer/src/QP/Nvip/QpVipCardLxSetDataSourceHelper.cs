/*
 * Reads all VIP card type settings from the Web_nVipCardSet procedure and adds two text columns
 * that turn the numeric discount type and points flag into display labels.
 */
namespace CarpaServer.QP.Nvip
{
	using System;
	using System.Collections.Generic;
	using System.Data;

	using Galbenia.Web.Script;

	public class QpVipCardLxSetDataSourceHelper
	{
		private DbHelper dbHelper;

		public QpVipCardLxSetDataSourceHelper(DbHelper dbHelper)
		{
			this.dbHelper = dbHelper;
		}

		/// <summary>
		/// 数据读取
		/// </summary>
		/// <param name="queryParams"></param>
		/// <returns></returns>
		public DataTable DoQuery(IDictionary<string, object> queryParams)
		{
			return GetResultDataTable(dbHelper.ExecuteProcedure("Web_nVipCardSet"));
		}

        public DataTable GetResultDataTable(DataTable dt)
        {
            // Adding these columns throws if the procedure's result already has a column named yh
            // or jf.
            dt.Columns.Add("yh", typeof(string));
            dt.Columns.Add("jf", typeof(string));
            foreach (DataRow each_row in dt.Rows)
            {
                // Values outside 0 to 5 leave yh empty, a database null in discounttype makes
                // Convert.ToInt32 throw, and for example discounttype 5 gets the member-price
                // label.
                switch (Convert.ToInt32(each_row["discounttype"]))
                {
                    case 0:
                        each_row["yh"] = "不优惠";
                        break;
                    case 1:
                        each_row["yh"] = "预设折扣1";
                        break;
                    case 2:
                        each_row["yh"] = "预设折扣2";
                        break;
                    case 3:
                        each_row["yh"] = "预设折扣3";
                        break;
                    case 4:
                        each_row["yh"] = "预设折扣4";
                        break;
                    case 5:
                        each_row["yh"] = "会员价";
                        break;
                }
                // Only 0 and 1 get a points label; any other value leaves jf empty.
                switch (Convert.ToInt32(each_row["ifJF"]))
                {
                    case 0:
                        each_row["jf"] = "不积分";
                        break;
                    case 1:
                        each_row["jf"] = "参与积分";
                        break;
                }
            }
            return dt;
        }
	}
}
