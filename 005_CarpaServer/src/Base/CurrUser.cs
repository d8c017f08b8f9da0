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
        /// <summary>
        /// Shared by every request and user because it is static; it is created lazily on the first
        /// PagerPageSize read and then reused.
        /// </summary>
        static UserDeRowCountHelper userRowCount = null;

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
                // A new DbHelper is opened on every read of this property and disposed before it
                // returns.
                using (Galbenia.Web.Script.DbHelper dbo = AppUtils.CreateDbHelper())
                {
                    // The helper is built with the first connection only, and later reads reuse
                    // that instance after the connection it was given has been disposed.
                    if (null == userRowCount)
                        userRowCount = new UserDeRowCountHelper(dbo);
                    int i = (int)userRowCount.GetOriginalSettings(CurrUser.GetCode());
                    return i;
                }
            }
        }

    }
}
