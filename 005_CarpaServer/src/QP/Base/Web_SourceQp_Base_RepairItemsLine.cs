/*
 * Backs a repair-item detail check page. RepairItemsLineDataSource adds the current user as
 * operatorid and runs QP_QueryRepairItemsLine with the page parameters. It then adds two text
 * columns that turn the numeric ItemType and ChargeMode codes into display labels, row by row,
 * before the grid shows the table.
 */
using System;
using Carpa;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using System.Data;
using CarpaServer;
using System.Web;

using CarpaServer.Utils;

namespace CarpaServer.QP.Base
{
    /// <summary>
    /// 项目明细检查
    /// </summary>
    [NeedLogin]
    public class RepairItemsLineService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["RepairItemsLineDataSource"] = new RepairItemsLineDataSource(this.PageParams);
        }
    }    


    /// <summary>
    /// 报表1数据数据源
    /// </summary>
    [Serializable]
    public class RepairItemsLineDataSource : XWDbPagerDataSource
    {
        public RepairItemsLineDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["operatorid"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The added nItemType and nChargeMode columns sit next to the raw ItemType and
            // ChargeMode columns. Both of the raw columns must be in the procedure result, or the
            // row loop fails.
            DataTable dt = AppUtilsFunction.ExecuteProcedure("QP_QueryRepairItemsLine", queryParams);
            dt.Columns.Add("nItemType", typeof(string));
            dt.Columns.Add("nChargeMode", typeof(string));
            foreach (DataRow row in dt.Rows)
            {
                // Only "0" maps to 维修项目; any other value maps to 保养项目, including an empty string
                // from a null cell.
                row["nItemType"] = (row["ItemType"].ToString() == "0" ? "维修项目" : "保养项目");
                switch (row["ChargeMode"].ToString())
                {
                    case "0":
                        row["nChargeMode"] = "按工时";
                        break;
                    case "1":
                        row["nChargeMode"] = "标准价";
                        break;
                    case "2":
                        row["nChargeMode"] = "最高价";
                        break;
                    case "3":
                        row["nChargeMode"] = "最低价";
                        break;
                    // Codes outside 0–3 leave nChargeMode unset on that row.
                    default:
                        break;
                }
            }
            return dt;
        }
    }
}
