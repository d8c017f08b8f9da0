/*
 * Sets up the order query page, treating a "type" page parameter of "sale" as sale orders and any
 * other value, or a missing one, as purchase orders. Initialize builds the default condition
 * object and stores it in Context together with the labels, the title, the visibility flags and a
 * currency table. getBTypeName picks the unit label from AppUtils.GetBtypeAll. GetAllCurrencyList
 * reads the currencies that are not deleted and puts an empty first row ahead of them.
 */
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;
using CarpaServer.Vch;

namespace CarpaServer.Service
{
    /// <summary>
    /// 订单 查询界面
    /// </summary>
    [NeedLogin]
    public class J_OrderVchConditionInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            #region 需要初始化数据

            // A missing "type" key leaves an empty string here, and every later comparison then
            // takes the purchase branch.
            string type = string.Empty;
            if (PageParams.ContainsKey("type"))
                type = PageParams["type"].ToString();

            HashObject data = new HashObject();
            // Both dates start at the current date from AppUtils.GetCruDate, so the first query
            // range covers a single day.
            data["startdate"] = data["enddate"] = AppUtils.GetCruDate();
            data["bTypeLx"] = (type == "sale" ? AppUtils.GetBtypeAll("1") : AppUtils.GetBtypeAll("cg"));
            string BtypeName = getBTypeName(type);
            data["type"] = type;
            data["radioname"] = 1;
            Context["obj"] = data;

            if (type == "sale")
            {
                // When UserConfig.BtypeAll is true, both branches give "rmbtype", so sale and
                // purchase differ only when it is false.
                Context["typename"] = UserConfig.BtypeAll ? "rmbtype" : "rmjtype";
            }
            else
            {
                Context["typename"] = UserConfig.BtypeAll ? "rmbtype" : "rmgtype";
            }
            Context["BtypeName"] = BtypeName;

            #endregion

            string title = (type == "sale" ? "销售订单查询" : "采购订单查询");
            Context["title"] = title;

            string dateTitle = (type == "sale" ? "交货时间" : "到货时间");
            Context["dateTitle"] = dateTitle;

            Context["type"] = type;

            Context["bTypeLx"] = data["bTypeLx"];

            // 审核可见性
            Context["auditVisible"] = VchFunctionUtils.getVisible(type);

            // Both branches load the same currency list, and only cidVisible follows
            // SysData.IsForeignCurrency.
            if (SysData.IsForeignCurrency)
            {
                Context["currency"] = GetAllCurrencyList();
                Context["cidVisible"] = true;
            }
            else
            {
                Context["currency"] = GetAllCurrencyList();
                Context["cidVisible"] = false;
            }
        }

        /// <summary>
        /// Calls GetBtypeAll again instead of reusing data["bTypeLx"]. The sale case compares the
        /// result of GetBtypeAll("1") with "1", the purchase case compares GetBtypeAll("cg") with
        /// "2", and any other result falls back to the shared unit label.
        /// </summary>
        private string getBTypeName(string type)
        {
            string BtypeName = string.Empty;
            if (type == "sale")
            {
                if (AppUtils.GetBtypeAll("1") == "1")
                {
                    BtypeName = "客户名称：";
                }
                else
                {
                    BtypeName = "往来单位：";
                }
            }
            else
            {
                if (AppUtils.GetBtypeAll("cg") == "2")
                {
                    BtypeName = "供 货 商：";
                }
                else
                {
                    BtypeName = "往来单位：";
                }
            }
            return BtypeName;
        }
        /// <summary>
        /// Clone copies only the schema, so each row is copied in through ItemArray. With three
        /// currencies that are not deleted, the result has four rows, and row 0 holds only DBNull
        /// values.
        /// </summary>
        public DataTable GetAllCurrencyList()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                DataTable table1 = dbHelper.ExecuteSQL("SELECT * FROM Ac_Currency WHERE Deleted=0");
                DataTable data = table1.Clone();
                DataRow row1 = data.NewRow();
                data.Rows.Add(row1);
                for (int i = 0; i < table1.Rows.Count; i++)
                {
                    DataRow row = table1.Rows[i];
                    DataRow rowq = data.NewRow();
                    rowq.ItemArray = row.ItemArray;
                    data.Rows.Add(rowq);

                }
                return data;
            }
        }
    }
}
