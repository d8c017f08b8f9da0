/*
 * Static helpers for the account settings page. Save and Add open their own DbHelper and forward
 * the form fields to Update and Insert. Those call the FzUpdateA and FzInsertA procedures and
 * clear the cached atype data on success. GetFirstBranch finds the default branch for the list,
 * getTitle builds page titles, and SqlText prepares values for inline SQL.
 */
namespace CarpaServer.Base
{
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using Galbenia.XiWa.Script;
    using System;

    [Serializable]
    internal class AtypePageHelper
    {
        #region 二级会计科目设置界面支持

        public static bool Save(HashObject obj)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                // Convert.ToString turns a null field into an empty string, so every procedure
                // parameter receives a string.
                return Update(helper, Convert.ToString(obj["typeid"]), Convert.ToString(obj["fullname"]), Convert.ToString(obj["name"]), Convert.ToString(obj["usercode"]), Convert.ToString(obj["comment"]), Convert.ToString(obj["namepy"]),Convert.ToString(obj["branchid"]));
            }
        }

        public static bool Add(HashObject obj)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                return Insert(helper, Convert.ToString(obj["parid"]), Convert.ToString(obj["fullname"]), Convert.ToString(obj["name"]), Convert.ToString(obj["usercode"]), Convert.ToString(obj["comment"]), Convert.ToString(obj["namepy"]),Convert.ToString(obj["branchid"]));
            }
        }

        public static IHashObject GetFirstBranch()
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                // Picks the lowest branchid among branches that are not deleted, start with 00004,
                // have sonnum 0 and branchtype 4, and are returned by FN_GetPowerRangeBCList for
                // the current user.
                IHashObject ret = helper.SelectFirstRow("select top 1 branchid,fullname as cfullname from branch where branchid like '00004%' and deleted =0 and sonnum=0  and branchtype=4 and branchid in (select branchid from dbo.FN_GetPowerRangeBCList('" + SqlText(Convert.ToString(AppUtils.UserInfo.UserID)) + "','')) order by branchid");
                // When nothing matches, an object with an empty branchid and cfullname is returned
                // instead of null, so callers can read it directly; IsHaveBranch relies on the
                // empty branchid.
                if (ret == null)
                {
                    ret = new HashObject();
                    ret["branchid"] = "";
                    ret["cfullname"] = "";
                }
                return ret;
            }
        }
        #endregion

        #region 最底层的执行函数
        /// <summary>
        /// Named parameters are added to db before the call. A return value of 0 means success and
        /// clears the atype base info cache; any other value goes to FzInsertError with the parent
        /// id, and the method returns false.
        /// </summary>
        public static bool Insert(DbHelper db, string parid, string fullname, string name, string usercode, string comment, string namepy, string branchid)
        {
            db.AddParameter("parid", parid);
            db.AddParameter("FullName", fullname);
            db.AddParameter("name", name);
            db.AddParameter("UserCode", usercode);
            db.AddParameter("Comment", comment);
            db.AddParameter("NamePy", namepy);
            db.AddParameter("branchid", branchid);
            int result = db.ExecuteReturnValueProcedure("FzInsertA", new object[0]);
            if (result == 0)
            {
                XWProfileCache.Current.InvalidateBaseInfoCache("atype");
                return true;
            }
            BaseUtils.FzInsertError(db, result, parid, "科目");
            return false;
        }

        /// <summary>
        /// Works like Insert but calls FzUpdateA and is keyed by typeid instead of parid; non-zero
        /// results go to FzUpdateError.
        /// </summary>
        public static bool Update(DbHelper db, string typeid, string fullname, string name, string usercode, string comment, string namepy,string branchid)
        {
            db.AddParameter("typeid", typeid);
            db.AddParameter("FullName", fullname);
            db.AddParameter("name", name);
            db.AddParameter("UserCode", usercode);
            db.AddParameter("Comment", comment);
            db.AddParameter("NamePy", namepy);
            db.AddParameter("branchid",branchid);
            int result = db.ExecuteReturnValueProcedure("FzUpdateA", new object[0]);
            if (result == 0)
            {
                XWProfileCache.Current.InvalidateBaseInfoCache("atype");
                return true;
            }
            BaseUtils.FzUpdateError(db, result, typeid, "科目");
            return false;
        }
        #endregion

        #region 辅助函数
        /// <summary>
        /// Types 2, 3 and 4 get their own titles and any other type gets the default. jmtype 1 adds
        /// a prefix, so type 4 with jmtype 1 gives 加盟商费用类型.
        /// </summary>
        public static string getTitle(int type,int jmtype)
        {
            string title = "会计科目";
            switch (type)
            {
                case 2:
                    title = "现金银行";
                    break;
                case 3:
                    title = "其它收入";
                    break;
                case 4:
                    title = "费用类型";
                    break;
            }
            if (jmtype==1)
            {
                title = "加盟商"+title;
            }
            return title;
        }

        /// <summary>
        /// Only three fixed typeids get a specific title; null or any other id returns the default.
        /// </summary>
        public static string getTitle(string typeid)
        {
            string title = "科目信息";
            string str2 = typeid;
            if (str2 != null)
            {
                switch (str2)
                {
                    case "0000100004":
                        title = "银行账户";
                        return title;

                    case "0000300003":
                        title = "其它收入";
                        return title;

                    case "0000400003":
                        title = "费用类型";
                        return title;
                }
            }
            return title;
        }

        /// <summary>
        /// Doubles each single quote for use inside a SQL string literal, so O'Neil becomes
        /// O''Neil; null gives an empty string.
        /// </summary>
        internal static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
        #endregion
    }
}
