using System;
using System.Collections.Generic;
using CarpaServer.Base;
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
        /// 客户的字段：客户管理页所读的 crm_btype 列（同往来单位的，BtypePageHelper.Fields）、所选的两个联系人（linkmanid1、linkmanid2）
        /// </summary>
        private static readonly string[] Fields = new List<string>(BtypePageHelper.Fields) { "LinkManID1", "LinkManID2" }.ToArray();

        /// <summary>
        /// 未删除的客户 id；无此客户时为 null
        /// </summary>
        public IHashObject GetCustomer(int id)
        {
            dbHelper.AddParameter("@id", id);
            // crm_btype as CustomerManagementService lists it
            return dbHelper.SelectFirstRow("select a.* from crm_btype a where a.id = @id and a.deleted = 0");
        }

        /// <summary>
        /// 新增客户：页面送来的字段，联系人为所选的 contactID1、contactID2，制单人为当前操作员
        /// </summary>
        public void AddCustomer(IHashObject data)
        {
            IDictionary<string, object> values = BaseRecordHelper.Pick(Contacts(data), Fields);
            values["createorName"] = UserInfo.UserName;
            values["CreateDate"] = DateTime.Now;
            values["deleted"] = 0;
            string columns = "", names = "";
            int i = 0;
            foreach (KeyValuePair<string, object> pair in values)
            {
                columns += (i == 0 ? "" : ", ") + "[" + pair.Key + "]";
                names += (i == 0 ? "" : ", ") + "@p" + i;
                dbHelper.AddParameter("@p" + i++, pair.Value);
            }
            // crm_btype's columns as CustomerManagementService reads them
            object id = dbHelper.ExecuteScalerSQL("INSERT INTO crm_btype (" + columns + ") VALUES (" + names + ") SELECT SCOPE_IDENTITY()");
            LinkContacts(Convert.ToInt32(id), data);
        }

        /// <summary>
        /// 改客户 data["id"]；返回改动的行数
        /// </summary>
        public int ModifyCustomer(IHashObject data)
        {
            int id = data.GetValue<int>("id");
            // crm_btype's id and the columns of Fields
            int count = BaseRecordHelper.Update(dbHelper, "crm_btype", "id", id, Fields, Contacts(data));
            LinkContacts(id, data);
            return count;
        }

        /// <summary>
        /// 页面的 contactID1、contactID2 即客户的 linkmanid1、linkmanid2（空为无联系人）
        /// </summary>
        private static IHashObject Contacts(IHashObject data)
        {
            IHashObject values = data.Clone();
            values["linkmanid1"] = string.IsNullOrEmpty(data.GetValue<string>("contactID1")) ? null : data["contactID1"];
            values["linkmanid2"] = string.IsNullOrEmpty(data.GetValue<string>("contactID2")) ? null : data["contactID2"];
            return values;
        }

        /// <summary>
        /// 所选的联系人归于此客户（联系人按 crm_btypeid 记其客户，ContactManagement_handler 所读的）
        /// </summary>
        private void LinkContacts(int id, IHashObject data)
        {
            dbHelper.AddParameter("@id", id);
            dbHelper.AddParameter("@contact1", data.GetValue<string>("contactID1", ""));
            dbHelper.AddParameter("@contact2", data.GetValue<string>("contactID2", ""));
            // crm_linkman's id and crm_btypeid as ContactManagement_handler reads them
            dbHelper.ExecuteNonQuerySQL("UPDATE crm_linkman SET crm_btypeid = @id WHERE CAST(id AS VARCHAR(20)) IN (@contact1, @contact2)");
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
