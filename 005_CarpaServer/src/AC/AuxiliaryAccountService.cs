/*
 * Loads the auxiliary check items shown in a bill detail line. For an unsaved line it echoes the
 * lists the client posted. For a saved line it reads the check items set up for the stype and
 * account from the database. It still takes the selected item values from the posted parameters.
 */
using System.Collections;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.AC
{
    /// <summary>
    /// 辅助核算
    /// </summary>
    [NeedLogin]
    public class AuxiliaryAccountService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // Defaults are set first; AssistItems then replaces both entries.
            this.Context["assist"] = new ArrayList();
            this.Context["assistitem"] = new Galbenia.Web.Script.HashObjectList();
            AssistItems();
        }
        /// <summary>
        /// 加载明细单中的辅助核算
        /// </summary>
        private void AssistItems()
        {
            // Either id missing or not positive counts as unsaved. Example: billnumberid 12 with
            // vbid 0 takes this branch.
            if (PageParams.GetValue<int>("billnumberid", 0) <= 0
                || PageParams.GetValue<int>("vbid", 0) <= 0)
            {
                this.Context["assist"] = PageParams.GetValue<IList>("asslist") ?? new ArrayList();
                this.Context["assistitem"] = PageParams.GetValue<IList>("assistitem") ?? new Galbenia.Web.Script.HashObjectList();
            }
            else
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    // DISTINCT keeps one row per check item even when the join matches it more
                    // than once.
                    string sql = @"SELECT	DISTINCT c.AscIds,
		                                c.UserCode,
                                        c.FullName
                                FROM	Ac_Assist_CheckItems c
                                        INNER JOIN Ac_Account_Assist_CheckItems  i ON c.AscIds=i.Ascids 
                                WHERE   i.STypeId=@stypeid AND i.ATypeId=@typeid ";
                    dbHelper.AddParameter("@stypeid", PageParams.GetValue<string>("stypeid") ?? string.Empty);
                    dbHelper.AddParameter("@typeid", PageParams.GetValue<string>("typeid") ?? string.Empty);
                    this.Context["assist"] = dbHelper.Select(sql.ToString());
                    // This branch has no fallback, so a missing "assistitem" parameter leaves null
                    // in the context.
                    this.Context["assistitem"] = PageParams.GetValue<IList>("assistitem");
                }
            }
        }
    }
}
