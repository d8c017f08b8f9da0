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
