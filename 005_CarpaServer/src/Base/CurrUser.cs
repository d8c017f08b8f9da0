/*
 * Static accessors for the signed-in user. The user code and display row count come from AppUtils.
 * The pager page size is read from the database through UserDeRowCountHelper on a DbHelper opened
 * for that read.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Galbenia.Web.Script;
using CarpaServer.Service;

namespace CarpaServer.Base
{
    [Serializable]
    public class CurrUser
    {
        public static string GetCode()
        {
            return AppUtils.UserInfo.UserID;
        }

        public static int DisplayRowCount
        {
            get
            {
                return AppUtils.GetLoginUserDeRowCount();
            }
        }

        public static int PagerPageSize
        {
            get
            {
                using (Galbenia.Web.Script.DbHelper dbo = AppUtils.CreateDbHelper())
                {
                    // The helper is built with this read's connection and used only while it is open.
                    UserDeRowCountHelper rowCount = new UserDeRowCountHelper(dbo);
                    // Each read of PagerPageSize opens a new DbHelper and queries again, so
                    // callers in a loop hit the database every time.
                    int i = (int)rowCount.GetOriginalSettings(CurrUser.GetCode());
                    return i;
                }
            }
        }

    }
}
