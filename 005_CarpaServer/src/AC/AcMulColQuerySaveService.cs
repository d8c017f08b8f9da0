/*
 * Saves and lists auxiliary multi-column query setups. Initialize puts a pager source under
 * "list"; the source shows the current user's own setups plus every public one. DeleteData removes
 * the chosen setups and their assist rows inside one transaction. It commits only when both tables
 * lost rows.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;

namespace CarpaServer.AC
{
    /// <summary>
    /// 辅助查询条件保存与加载
    /// </summary>
    [NeedLogin]
    public class AcMulColQuerySaveService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // The page parameters are handed to the pager source, which keeps them as its query
            // parameters.
            this.Context["list"] = new AcMulColQuerySavePagerSource(PageParams);
        }

        [WebMethod, NeedSyncProxy]
        public bool DeleteData(string assistids)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Both deletes run in this transaction, so a rollback restores the header rows and
                // the assist rows together.
                dbHelper.BeginTransaction();

                // A null id list is bound as an empty string, so F_Split yields no ids and nothing
                // matches.
                dbHelper.AddParameter("@assistids", assistids ?? string.Empty);
                int deleteCount = dbHelper.ExecuteNonQuerySQL(@"DELETE FROM AC_MULCOLUMNACCOUNT   WHERE ASSISTID IN  (SELECT a FROM F_Split(@assistids,','))");
                // The same id list is bound again, so the second delete targets exactly the ids of
                // the first.
                dbHelper.AddParameter("@assistids", assistids ?? string.Empty);
                int deleteItemCount = dbHelper.ExecuteNonQuerySQL(@"DELETE FROM AC_MULCOLUMNACCOUNT_ASSIST WHERE ASSISTID IN (SELECT a FROM F_Split(@assistids,','))");
                // Commit needs at least one row from each table. Example: ids "3,5" that have
                // header rows but no assist rows give deleteItemCount 0, so both deletes are
                // rolled back and false is returned.
                if (deleteCount > 0 && deleteItemCount > 0)
                {
                    dbHelper.CommitTransaction();
                    return true;
                }
                else
                {
                    dbHelper.RollbackTransaction();
                    return false;
                }
            }
        }

        /// <summary>
        /// Pager source for the saved-setup list; it reads the current user from UserInfo on each
        /// query rather than from the page parameters.
        /// </summary>
        [Serializable]
        private class AcMulColQuerySavePagerSource : XWDbPagerDataSource
        {
            public AcMulColQuerySavePagerSource(IHashObject pageParams): base(UserInfo.ConnectionString)
            {
                this.queryParams = pageParams;
            }
            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                dbHelper.AddParameter("@stypeid", UserInfo.StypeID);
                dbHelper.AddParameter("@userid", UserInfo.UserID);
                // A row with ISPUBLIC=1 is listed only for the user whose stype and id match its
                // creator. A row with ISPUBLIC=0 is listed for everyone. The left join keeps
                // setups whose creator has no employee row; CREATORNAME is then null.
                return dbHelper.ExecuteSQL(@"
                                                   SELECT ACCOUNTNAME,a.COMMENT,a.ASSISTID,CREATOR,b.FULLNAME AS CREATORNAME,CREATORSTYPEID,CASE WHEN ISPUBLIC=1 THEN '仅自己可见' ELSE '公开' END AS ISPUBLIC
                                                   FROM AC_MULCOLUMNACCOUNT a 
                                                   LEFT JOIN EMPLOYEE b ON a.CREATORSTYPEID=b.STYPEID AND a.CREATOR=b.TYPEID 
                                                   WHERE (CREATORSTYPEID=@stypeid AND CREATOR=@userid) OR ISPUBLIC=0 
                                                   ORDER BY ACCOUNTNAME");
            }
        }
    }
}
