using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer
{
    /// <summary>
    /// 单据自定义列的定义（客户端 CostomFieldServerProxy 的服务）：表头列在 CustomBillColumnsDefines
    /// （BillType、CustomerOrder、CustomerCaption、CustomerType），明细列在 CustomBillDetailColumnsDefines（另有 InOrOut），
    /// 同数据修复（020 RepairData）按布局改写的标题。列已去掉时其标题为空，定义行仍留着，同 RepairData
    /// </summary>
    public class CostomFieldServer : PageService
    {
        /// <summary>
        /// 自定义字段改过后，标记当前锁屏的用户（解锁时提示已被管理员修改），同 UserCustomConfig.AddCustomConfigUser
        /// </summary>
        [WebMethod]
        public void AddCustomConfigUser()
        {
            UserCustomConfig.AddCustomConfigUser();
        }

        /// <summary>
        /// 单据 billtype 的一个表头自定义列：order 为列号，CustomerCaption 为标题，culomnType 为类型
        /// </summary>
        public static void SaveCustomBillColumnsDefines(IHashObject column, string billtype)
        {
            SaveDefine("CustomBillColumnsDefines", billtype, null, column);
        }

        /// <summary>
        /// 一个明细自定义列：billType、InOrOut（空为单表格，I/O 为入、出表格）、order、CustomerCaption、culomnType
        /// </summary>
        public static void SaveCustomBillDetailColumnsDefines(IHashObject column)
        {
            SaveDefine("CustomBillDetailColumnsDefines", column.GetValue<string>("billType", ""), column.GetValue<string>("InOrOut", ""), column);
        }

        /// <summary>
        /// 基本信息记录 typeid 的自定义属性值（costom1…costom20），base 类型的属性另带其名称 fullnameN（BindCoustomFieldValues 读的）；无值时为空对象
        /// </summary>
        public static IHashObject GetCostomField(string typeid, string basetype)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@basetype", basetype);
                db.AddParameter("@typeid", typeid ?? "");
                // CustomBaseInforValues: sql/tables.sql (no file names where these values are kept)
                IHashObject values = db.SelectFirstRow("SELECT * FROM CustomBaseInforValues WHERE BaseType = @basetype AND TypeId = @typeid") ?? new HashObject();
                db.AddParameter("@basetype", basetype);
                // CustomBaseInforColumnsDefines' CustomerType (CustomPlusItemEdit) and order column named as in CustomBillColumnsDefines (CustomerOrder)
                foreach (IHashObject define in db.Select("SELECT CustomerOrder, CustomerType FROM CustomBaseInforColumnsDefines WHERE BaseType = @basetype"))
                {
                    string type = define.GetValue<string>("customertype", "");
                    if (System.Array.IndexOf(BaseTables, type.ToLower()) >= 0)
                        values["fullname" + define.GetValue<int>("customerorder")] = AppUtils.GetBaseFullName(type, values.GetValue<string>("costom" + define.GetValue<int>("customerorder"), ""));
                }
                return values;
            }
        }

        /// <summary>
        /// 基本信息记录的自定义属性值：costomField 带 typeid 与页面的 costom1…costomN；为 null 时不改
        /// </summary>
        public static void UpdateCostomField(IHashObject costomField, string basetype)
        {
            if (costomField == null) return;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                string sets = "";
                for (int i = 1; i <= 20; i++)
                {
                    if (!costomField.ContainsKey("costom" + i)) continue;
                    sets += (sets == "" ? "" : ", ") + "costom" + i + " = @costom" + i;
                    db.AddParameter("@costom" + i, costomField["costom" + i]);
                }
                db.AddParameter("@basetype", basetype);
                db.AddParameter("@typeid", costomField.GetValue<string>("typeid", ""));
                // CustomBaseInforValues: sql/tables.sql (no file names where these values are kept)
                db.ExecuteNonQuerySQL("IF NOT EXISTS(SELECT 1 FROM CustomBaseInforValues WHERE BaseType = @basetype AND TypeId = @typeid) "
                    + "INSERT INTO CustomBaseInforValues (BaseType, TypeId) VALUES (@basetype, @typeid)"
                    + (sets == "" ? "" : " UPDATE CustomBaseInforValues SET " + sets + " WHERE BaseType = @basetype AND TypeId = @typeid"));
            }
        }

        /// <summary>
        /// 新增的基本信息记录的自定义属性值（costomField 的 typeid 为新记录的）
        /// </summary>
        public static void AddCostomField(IHashObject costomField, string basetype)
        {
            UpdateCostomField(costomField, basetype);
        }

        /// <summary>
        /// 自定义属性可选的基本信息表（CostomFieldUtils 给 CustomType 的表名）
        /// </summary>
        private static readonly string[] BaseTables = { "stype", "btype", "department", "employee", "ptype", "stock", "areatype" };

        private static void SaveDefine(string table, string billtype, string inOrOut, IHashObject column)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                string key = "BillType = @billtype AND CustomerOrder = @order" + (inOrOut == null ? "" : " AND ISNULL(InOrOut, '') = @inorout");
                db.AddParameter("@billtype", billtype);
                db.AddParameter("@order", column.GetValue<int>("order"));
                db.AddParameter("@caption", column.GetValue<string>("CustomerCaption", ""));
                db.AddParameter("@type", column.GetValue<string>("culomnType", ""));
                if (inOrOut != null)
                    db.AddParameter("@inorout", inOrOut);
                db.ExecuteNonQuerySQL("IF EXISTS(SELECT 1 FROM " + table + " WHERE " + key + ") "
                    + "UPDATE " + table + " SET CustomerCaption = @caption, CustomerType = @type WHERE " + key
                    + " ELSE INSERT INTO " + table + " (BillType, CustomerOrder, CustomerCaption, CustomerType" + (inOrOut == null ? "" : ", InOrOut")
                    + ") VALUES (@billtype, @order, @caption, @type" + (inOrOut == null ? "" : ", @inorout") + ")");
            }
        }
    }
}
