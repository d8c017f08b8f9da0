/*
 * Serves the notepad list page and its AJAX calls for the logged-in user. Initialize fills default
 * filters when the page arrives with no parameters and hands them to NotePadListDs, which adds the
 * operator ID and pages through the Web_NotePadList procedure. The web methods that splice an ID
 * string into SQL text first pass it through IsIdList and return 0 or null without touching the
 * database when it fails. The other methods bind the current user and dates as procedure
 * parameters. Each call opens its own DbHelper inside a using block, so no connection is kept
 * between requests.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Galbenia.Web.Script;
using Carpa;
using Galbenia.XiWa.Script;
using Galbenia.XiWa;
using Galbenia.Web.Ajax;

namespace CarpaServer.Help
{
    [NeedLogin]
    public class NotePadListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // Defaults are set only when no parameters were posted at all; a request that carries
            // any parameter keeps its own values, and any key it lacks stays unset. Flag starts at
            // "-1", while the date ranges and Key start empty.
            if (PageParams.Count == 0)
            {
                PageParams["CreateTime1"] = "";
                PageParams["CreateTime2"] = "";
                PageParams["AlertTime1"] = "";
                PageParams["AlertTime2"] = "";
                PageParams["Key"] = "";
                PageParams["Flag"] = "-1";
            }
            // The same PageParams object is passed in, not a copy, so the OperatorID that the data
            // source writes also lands in PageParams.
            Context["NotePadListDs"] = new NotePadListDs(PageParams);
        }

        /// <summary>
        /// 仅允许数字、逗号、括号、空格和负号组成的ID列表
        /// </summary>
        private static bool IsIdList(string ids)
        {
            // Null or empty input is rejected; otherwise every character must be a digit, comma,
            // parenthesis, space or minus sign, so "(3, 7,-1)" passes and "3;7" fails on the
            // semicolon.
            if (string.IsNullOrEmpty(ids)) return false;
            foreach (char ch in ids)
            {
                if (!(ch >= '0' && ch <= '9') && ch != ',' && ch != '(' && ch != ')' && ch != ' ' && ch != '-')
                    return false;
            }
            return true;
        }

        [NeedSyncProxy]
        [WebMethod]
        public int DelData(IHashObject data) 
        {
            int result = 0;
            // The string goes straight after "in", so the caller must send the parentheses:
            // "(3,7)" yields delete from NotePad where id in (3,7).
            string ids = data["id"].ToString();
            if (!IsIdList(ids)) return result;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.ExecuteNonQuerySQL(string.Format("delete from NotePad where id in {0}", ids));

            }
            return result;
        }

        [WebMethod]
        public IHashObjectList GetNotes(DateTime date)
        {
            using (DbHelper tmp = AppUtils.CreateDbHelper())
            {
                // Which notes count for the day is decided by the Web_CurDayNotes procedure from
                // the current user's ID and the given date.
                tmp.AddParameter("@OperatorID", UserInfo.UserID);
                tmp.AddParameter("@CurDate", date);
                return tmp.ProcedureSelect("Web_CurDayNotes");
            }
        }

        [NeedSyncProxy]
        [WebMethod]
        public int SaveScanTimes(string id)
        {
            if (!IsIdList(id)) return 0;
            using (DbHelper tmp = AppUtils.CreateDbHelper())
            {
                // A rejected ID string returns 0 before any connection is opened; otherwise the
                // method returns whatever ExecuteNonQuerySQL returns.
                return tmp.ExecuteNonQuerySQL(string.Format("UPDATE NotePad SET ScanTimes = 1 WHERE ID = {0}", id));
            }
        }

        [NeedSyncProxy]
        [WebMethod]
        public IHashObject GetScheduleList(DateTime beginDateTime, DateTime endDateTime)
        {
            // Titles are cut to 6 characters for a multi-day range and to 30 when the end is
            // exactly one day after the start; a 10-character title in a week view becomes its
            // first 6 characters plus "...".
            int maxLength = 6;
            if (beginDateTime.AddDays(1) == endDateTime)
            {
                maxLength = 30;
            }
            IHashObjectList listResult = new HashObjectList();
            DataTable dtResult;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Dates reach the procedure as short date strings in the server's current culture,
                // so the time of day is dropped.
                dbHelper.AddParameter("@chvStartDate", beginDateTime.ToShortDateString());
                dbHelper.AddParameter("@chvEndDate", endDateTime.ToShortDateString());
                dbHelper.AddParameter("@chvETypeID", UserInfo.UserID);
                dtResult = dbHelper.ExecuteProcedure("spCRM_ScheduleList");
            }
            for (int i = 0; i < dtResult.Rows.Count; ++i)
            {
                IHashObject row = new HashObject();
                row["SchedulerId"] = dtResult.Rows[i]["id"].ToString();
                row["dateTime"] = dtResult.Rows[i]["date"];
                row["hint"] = string.Format("【事件】：{0}", dtResult.Rows[i]["content"]);
                string title = dtResult.Rows[i]["title"].ToString();
                if (title.Length > maxLength)
                {
                    title = title.Substring(0, maxLength) + "...";
                }
                row["title"] = title;
                // A row is editable only when its creatortypeid, as text, equals the current
                // user's ID.
                row["isReadOnly"] = (dtResult.Rows[i]["creatortypeid"].ToString() != UserInfo.UserID);
                listResult.Add(row);
            }
            IHashObject returnValue = new HashObject();
            // TodayDate is the server's date, sent alongside the list.
            returnValue["TodayDate"] = System.DateTime.Today;
            returnValue["list"] = listResult;
            return returnValue;
        }

        [WebMethod]
        public int AddKey(IHashObject data)
        {
            string ids = data["id"].ToString();
            if (!IsIdList(ids)) return 0;
            using (DbHelper tmp = AppUtils.CreateDbHelper())
            {
                // Listed IDs get Importance 0, while DeleteKey below sets the same column to 1.
                // Both need a parenthesised list, as DelData does.
                tmp.ExecuteNonQuerySQL(string.Format("update NotePad SET Importance = 0 where id in {0}", ids));
            }
            return 0;
        }

        [WebMethod]
        public int DeleteKey(IHashObject data)
        {
            string ids = data["id"].ToString();
            if (!IsIdList(ids)) return 0;
            using (DbHelper tmp = AppUtils.CreateDbHelper())
            {
                tmp.ExecuteNonQuerySQL(string.Format("update NotePad SET Importance = 1 where id in {0}", ids));
            }
            return 0;
        }

        [WebMethod]
        public IHashObject GetNotePad(string id)
        {
            if (!IsIdList(id)) return null;
            using (DbHelper tmp = AppUtils.CreateDbHelper())
            {
                // Only alerttime and content of the first matching row come back.
                return tmp.SelectFirstRow(string.Format("select alerttime, content from NotePad WHERE ID = {0}", id));
            }
        }
    }

    [Serializable]
    public class NotePadListDs : XWDbPagerDataSource
    {
        public NotePadListDs(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // queryParams refers to the caller's object, so OperatorID is written into it as well
            // and always holds the current user.
            this.queryParams = pageParams;
            this.queryParams["OperatorID"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The dbHelper argument is not used; the procedure runs through AppUtilsFunction with
            // queryParams, which carries both the filters and OperatorID.
            return AppUtilsFunction.ExecuteProcedure("Web_NotePadList", queryParams);
        }

    }
}
