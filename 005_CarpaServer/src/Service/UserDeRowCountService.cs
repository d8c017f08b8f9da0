/*
 * Lets a logged-in user view and save their default row count. Page setup and Save each open their
 * own DbHelper and work through UserDeRowCountHelper. That helper reads or updates the
 * UserDeRowCount column of the user's LoginUser row.
 */
namespace CarpaServer.Service
{
    using Galbenia.Common;
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using System;

    [NeedLogin]
    public class UserDeRowCountService : PageService
    {
        public override void Initialize()
        {
            // The stored count is loaded before base.Initialize runs.
            using(DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                UserDeRowCountHelper helper = new UserDeRowCountHelper(dbHelper);
                Context["count"] = helper.GetOriginalSettings(AppUtils.UserInfo.UserID);
                Context["fullName"] = AppUtils.UserInfo.UserName;
            }
            base.Initialize();
        }
        /// <summary>
        /// 保存默认显示行数
        /// </summary>
        /// <param name="data"></param>
        [WebMethod]
        public void Save(HashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                UserDeRowCountHelper helper = new UserDeRowCountHelper(dbHelper);
                string etypeID = AppUtils.UserInfo.UserID;
                // count must parse as an int. A missing or non-numeric value throws before any
                // update is attempted.
                int count = int.Parse(data["count"].ToString());
                helper.Save(etypeID, count);
            }
        }
    }

    public class UserDeRowCountHelper
    {
        private DbHelper dbHelper;

        public UserDeRowCountHelper(DbHelper obj)
        {
            this.dbHelper = obj;
        }

        public void Save(string etypeID, int count)
        {
            dbHelper.AddParameter("@etypeID", etypeID);
            dbHelper.AddParameter("@rowCount", count);
            dbHelper.ExecuteNonQuerySQL("update LoginUser set UserDeRowCount = @rowCount where ETypeId = @etypeID");
        }

        /// <summary>
        /// Returns the user's saved row count, using 14 when nothing usable is stored.
        /// </summary>
        public decimal GetOriginalSettings(string etypeID)
        {
            dbHelper.AddParameter("@etypeID", etypeID);
            object obj = dbHelper.ExecuteScalerSQL("SELECT ISNULL(UserDeRowCount,0) AS UserDeRowCount FROM LoginUser WHERE ETypeId = @etypeID");
            // A null result or a stored 0 both give 14. Because ISNULL turns a NULL column into 0,
            // a NULL column also gives 14, while a stored 25 gives 25.
            decimal rowCount = obj == null || obj.ToString() == "0" ? 14 : Convert.ToDecimal(obj);
            return rowCount;
        }
    }
}
