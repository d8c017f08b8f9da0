/*
 * Serializable paging data source that lists login users joined to their btype rows. The
 * constructor binds to the current user's connection string and keeps the page parameters as
 * queryParams. DoQuery ignores those parameters and returns every OM_LoginUsers row whose BtypeID
 * matches a btype typeId.
 */
using System;
using System.Data;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;

namespace CarpaServer.Base
{
    [NeedLogin]
    [Serializable]
    class OM_LoginUsersPagerSource : XWDbPagerDataSource
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pageParams"></param>
        public OM_LoginUsersPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString) 
        {
            queryParams = pageParams;
        }

        /// <summary>
        /// 查询"OM_LoginUsers"表
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <returns></returns>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Every column is aliased to lowercase, so the returned column names are fixed
            // whatever the table casing. The comma join with its WHERE match leaves out users that
            // have no matching btype row.
            return dbHelper.ExecuteSQL("SELECT A.TypeID AS typeid,A.BtypeID AS btypeid,B.FullName AS fullname,A.UserCode AS usercode,A.UserName AS username,A.[Date] AS [date],A.[Level] AS [level], " +
                                            "A.TelePhone AS telephone,A.QQ AS qq,A.Email AS email,A.MobilePhone AS mobilephone, " +
                                            "A.Lim AS lim,A.[Password] AS [password] " +
                                            "FROM OM_LoginUsers AS A,btype AS B WHERE A.BtypeID=B.typeId");
        }
    }
}
