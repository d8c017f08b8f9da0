/*
 * Handles the CRM contact pages. Initialize sets the page size from the user's saved row-count
 * setting and binds a ContactManagementDataSource with no name filter. Delete first checks that
 * the caller owns the contact, then removes it through ContactManagementHelper. The two data
 * sources list contacts from crm_linkman that are not marked deleted. They add an optional name
 * filter and a creator filter, and a text sex column derived from linksex. The helper adds, edits
 * and deletes contacts through stored procedures on a DbHelper that the caller owns.
 */
using System;

using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Common;

using System.Web;
using System.Web.SessionState;
using System.Web.Configuration;
using Galbenia.XiWa.Script;
using System.Data;
using CarpaServer.Service;

namespace CarpaServer.Crm {
    [Galbenia.Web.Script.NeedLogin]
    public class ContactManagementService : PageService {
        public override void Initialize() {
            base.Initialize();
            // The DbHelper is disposed as soon as the setting is read. The data source opens its
            // own connection from the connection string.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper()) {
                var userDeRowCnt = new UserDeRowCountHelper(dbHelper);
                Context["pageSize"] = Convert.ToInt32(userDeRowCnt.GetOriginalSettings(UserInfo.UserID));
            }
            ContactManagementParam param = new ContactManagementParam();
            Context["dataSource"] = new ContactManagementDataSource(AppUtils.ConnectionString, param);
        }
        [WebMethod]
        public void Delete(int id) {
            // Any user ID other than "00001" can delete only contacts they created. If the contact
            // is missing or owned by someone else, the method returns with no error.
            if (UserInfo.UserID != "00001") {
                using (DbHelper checkHelper = AppUtils.CreateDbHelper()) {
                    checkHelper.AddParameter("@id", id);
                    checkHelper.AddParameter("@creator", UserInfo.UserID);
                    DataTable owned = checkHelper.ExecuteSQL("select id from crm_linkman where id = @id and Createor = @creator");
                    if (owned.Rows.Count == 0) {
                        return;
                    }
                }
            }
            // A fresh DbHelper is used, so the @id and @creator parameters added for the ownership
            // check are not on it.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper()) {
                ContactManagementHelper wsHelper = new ContactManagementHelper(dbHelper);
                wsHelper.Delete(id);
            }
        }
    }

    [Serializable]
    public class ContactManagementParam {
        public string name = string.Empty;
    }

    /// <summary>
    /// Lists only contacts that are not linked to a customer, meaning crm_btypeid is null or empty.
    /// </summary>
    [Serializable]
    public class ContactSelectorDataSource : XWDbPagerDataSource<ContactManagementParam> {

        public ContactSelectorDataSource(string connStr, ContactManagementParam param)
            : base(connStr) {
        }

        protected override DataTable DoQuery(DbHelper dbHelper) {

            string sql = "select * from crm_linkman Where deleted = 0 and (crm_btypeid is null or crm_btypeid='')";

            // The name is wrapped in % for a substring match and passed as a parameter rather than
            // spliced into the SQL.
            if (queryParams.name != string.Empty) {
                dbHelper.AddParameter("@name", "%" + queryParams.name + "%");
                sql += " and LinkMan like @name";
            }
            if (UserInfo.UserID != "00001")
            {
                dbHelper.AddParameter("@creator", UserInfo.UserID);
                sql += " and Createor = @creator";
            }                            
            sql += " Order by CreateDate";
            DataTable dt = dbHelper.ExecuteSQL(sql);

            // The (bool) cast needs a non-null linksex. A DBNull value would throw
            // InvalidCastException. True maps to 女 and false to 男.
            dt.Columns.Add("sex", typeof(string));
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                dt.Rows[i]["sex"] = (bool)dt.Rows[i]["linksex"] ? "女" : "男";
            }
            return dt;
        }
    }
    
    [Serializable]
    public class ContactManagementDataSource : XWDbPagerDataSource<ContactManagementParam> {

        public ContactManagementDataSource(string connStr, ContactManagementParam param)
            : base(connStr) {
            queryParams = param;
        }

        protected override DataTable DoQuery(DbHelper dbHelper) {

            // The left join keeps contacts that have no customer, and gives them a null btypename.
            string sql = "select a.*, b.fullName as btypename from crm_linkman a left join Crm_Btype b on a.Crm_Btypeid = b.id  Where a.deleted = 0 ";

            if (queryParams.name != string.Empty) {
                dbHelper.AddParameter("@name", "%" + queryParams.name + "%");
                sql += " and a.LinkMan like @name";
            }
            if (UserInfo.UserID != "00001")
            {
                dbHelper.AddParameter("@creator", UserInfo.UserID);
                sql += " and a.Createor = @creator";
            }                            
            sql += " Order by a.CreateDate";
            DataTable dt = dbHelper.ExecuteSQL(sql);

            dt.Columns.Add(new DataColumn("sex"));

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                dt.Rows[i]["sex"] = (bool)dt.Rows[i]["linksex"] ? "女" : "男";
            }

            return dt;
        }
    }

    [Serializable]
    public class ContactManagementHelper {
        private DbHelper dbHelper;

        public ContactManagementHelper(DbHelper objDhHelper) {
            this.dbHelper = objDhHelper;
        }

        /// <summary>
        /// Add and Edit call the same procedure. Add sends Mode "add" with TypeId -1 in place of an
        /// existing id.
        /// </summary>
        public void Add(IHashObject data) {

            dbHelper.AddParameter("@Mode", "add");
            dbHelper.AddParameter("@TypeId", -1);
            dbHelper.AddParameter("@LinkMan", data["linkman"]);
            dbHelper.AddParameter("@LinkSex", data["linksex"]);
            dbHelper.AddParameter("@LinkBirthDay", data["linkbirthday"]);
            dbHelper.AddParameter("@LinkJob", data["linkjob"]);
            dbHelper.AddParameter("@LinkCall", data["linkcall"]);
            dbHelper.AddParameter("@LinkTel", data["linktel"]);
            dbHelper.AddParameter("@LinkMobile", data["linkmobile"]);
            dbHelper.AddParameter("@LinkEMail", data["linkemail"]);
            dbHelper.AddParameter("@LinkPost", data["linkpost"]);
            dbHelper.AddParameter("@LinkAddress", data["linkaddress"]);
            dbHelper.AddParameter("@LinkComment", data["linkcomment"]);
            dbHelper.AddParameter("@CreateDate", DateTime.Now);
            dbHelper.AddParameter("@OperateId", UserInfo.UserID);
            dbHelper.AddParameter("@OperateName", UserInfo.UserName);
            dbHelper.ExecuteNonQueryProcedure("Gp_UpdateOrInsertCRMLinkMan");
        }

        public void Delete(int id) {
            dbHelper.AddParameter("@intId", id);
            dbHelper.ExecuteNonQueryProcedure("GP_DeleteCRMLinkMan");
        }

        public void Edit(IHashObject data) {

            dbHelper.AddParameter("@Mode", "edit");
            dbHelper.AddParameter("@TypeId", data["id"]);
            dbHelper.AddParameter("@LinkMan", data["linkman"]);
            dbHelper.AddParameter("@LinkSex", data["linksex"]);
            dbHelper.AddParameter("@LinkBirthDay", data["linkbirthday"]);
            dbHelper.AddParameter("@LinkJob", data["linkjob"]);
            dbHelper.AddParameter("@LinkCall", data["linkcall"]);
            dbHelper.AddParameter("@LinkTel", data["linktel"]);
            dbHelper.AddParameter("@LinkMobile", data["linkmobile"]);
            dbHelper.AddParameter("@LinkEMail", data["linkemail"]);
            dbHelper.AddParameter("@LinkPost", data["linkpost"]);
            dbHelper.AddParameter("@LinkAddress", data["linkaddress"]);
            dbHelper.AddParameter("@LinkComment", data["linkcomment"]);
            dbHelper.AddParameter("@CreateDate", DateTime.Now);
            dbHelper.AddParameter("@OperateId", UserInfo.UserID);
            dbHelper.AddParameter("@OperateName", UserInfo.UserName);
            dbHelper.ExecuteNonQueryProcedure("Gp_UpdateOrInsertCRMLinkMan");
        }

        /// <summary>
        /// Returns the first matching row with the customer FullName joined in. Deleted contacts
        /// are excluded.
        /// </summary>
        public IHashObject GetContact(int id) {
            dbHelper.AddParameter("@id", id);
            return dbHelper.SelectFirstRow("select a.*, b.FullName  from crm_linkman a left join Crm_Btype b on a.crm_btypeId = b.id where a.id = @id and a.deleted = 0");
        }
    }
}
