/*
 * Supplies a deferred, paged grid query that calls the FZPosCash procedure with "查" as @Type. It
 * filters by the branch and atypeid values from the page parameters, and fixes @Rec, @TaxRate and
 * @Comment to zero or empty.
 */
using System;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Pos
{
    [Serializable]
    [DelayQuery]
    public class PosAtypeDataSource : XWDbPagerDataSource
    {
        /// <summary>
        /// Stores the page parameter object by reference, so DoQuery reads ctypeid and atypeid from
        /// it only when the query actually runs.
        /// </summary>
        public PosAtypeDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }
        protected override DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            dbHelper.AddParameter("@Type", "查");
            dbHelper.AddParameter("@Rec", 0);
            // The page's ctypeid is what fills @Branchid.
            dbHelper.AddParameter("@Branchid", queryParams["ctypeid"]);
            dbHelper.AddParameter("@AtypeId", queryParams["atypeid"]);
            dbHelper.AddParameter("@TaxRate", 0);
            dbHelper.AddParameter("@Comment", "");

            DataTable dt = dbHelper.ExecuteProcedure("FZPosCash");
            return dt; 
        }
    }
}
