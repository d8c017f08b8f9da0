/*
 * Feeds a warning-page grid from FZ_MyAuditing for the current user. Only user "00000", or a user
 * with an employeePower row for module '0903', gets data; everyone else gets an empty table. The
 * permission check opens its own connection, separate from the DbHelper the pager passes into
 * DoQuery.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Galbenia.Web.Script;
using Galbenia.Common;
using Galbenia.XiWa.Script;

namespace CarpaServer.Service
{
    [Serializable]
    [DelayQuery]
    public class WarnListPagerSource : XWDbPagerDataSource
    {
        public WarnListPagerSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            dbHelper.CommandTimeout = 2000;
            DataTable dt = new DataTable();
            // The || short-circuits, so for user "00000" the employeePower query never runs.
            if (AppUtils.UserInfo.UserID.Equals("00000") || SelectPower())
            {
                dt = dbHelper.ExecuteProcedure("FZ_MyAuditing", AppUtils.UserInfo.UserID);//预约单未到
            }
            return dt;
        }

        //权限并显示
        public bool SelectPower()
        {
            bool result = true;
            string etypeid = AppUtils.UserInfo.UserID;

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                result = dbHelper.SelectFirstRow("SELECT * FROM dbo.employeePower WHERE moduleid='0903' and etypeid='" + (etypeid ?? "").Replace("'", "''") + "' ") == null ? false : true;
            }
            return result;
        }
    }
}
