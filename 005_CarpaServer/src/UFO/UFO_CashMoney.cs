/*
 * Serves a picker over Ac_CashMoneyItems that leaves out rows whose parid is 'root'. Search
 * filters those rows by a text match on name or code. The paged data source lists every such item,
 * ordered by TypeId, with its code indented by level.
 */
using System;
using System.Data;

using Carpa;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.UFO
{
    [NeedLogin]
    public class UFO_CashMoney : Page
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["CashMoney"] = new UFO_CashMoneySource(new HashObject());
        }

        [WebMethod]
        public DataTable Search(IHashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string chvSql = " SELECT typeid,ParId,Leveal,SonNum,SonCount,UserCode,FullName,sysrow "
                              + " FROM Ac_CashMoneyItems WHERE parid <> 'root' AND (FullName like '%'+@query+'%' or UserCode like '%'+@query+'%')";

                // The query text is matched anywhere in FullName or UserCode through the
                // surrounding '%' wildcards.
                dbHelper.AddParameter("@query", data["query"]);
                return dbHelper.ExecuteSQL(chvSql);
            }
        }
    }

    [Serializable]
    public class UFO_CashMoneySource : DbPagerDataSource
    {
        public UFO_CashMoneySource(IHashObject pageParams) : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["parid"]  = "00000";
            queryParams["chvOperatorID"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // DoQuery opens its own DbHelper instead of using the one passed in.
            using (DbHelper pdbhelper = AppUtils.CreateDbHelper())
            {          
                // @kg holds spaces, and LEFT(@kg,Leveal) prefixes UserCode with Leveal of them
                // when Leveal is above 1. For example, a level 3 item gets three leading spaces
                // and a level 1 item gets none.
                string chvSql = " DECLARE @kg VARCHAR(100)='                    '                                              "
                              + " SELECT typeid,ParId,Leveal,SonNum,SonCount,CASE WHEN Leveal>1 THEN LEFT(@kg,Leveal)+UserCode ELSE UserCode END AS UserCode,FullName,sysrow "
                              + " FROM Ac_CashMoneyItems WHERE parid <> 'root' ORDER BY TypeId ";

                return  pdbhelper.ExecuteSQL(chvSql);
            }
        }
    }
}
