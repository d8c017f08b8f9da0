using Galbenia.Web.Script;

namespace CarpaServer.Crm
{
    /// <summary>
    /// CRM 客户（crm_btype，客户管理页按 deleted = 0 列出的）
    /// </summary>
    public class CustomerManagementHelper
    {
        private readonly DbHelper dbHelper;

        public CustomerManagementHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// 删除客户：置 deleted 为 1，客户管理页不再列出；返回改动的行数
        /// </summary>
        public int DeleteCustomer(int id)
        {
            dbHelper.AddParameter("@id", id);
            return dbHelper.ExecuteNonQuerySQL("UPDATE crm_btype SET deleted = 1 WHERE id = @id");
        }
    }
}
