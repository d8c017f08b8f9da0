/*
 * Bulk-updates product prices. Save passes the page's filter and update expressions to the
 * GP_ProductPriceUpdate procedure inside a transaction. On success it commits and clears the
 * cached ptype base info; on any exception it rolls back and returns false. Initialize only sets
 * the page wording, choosing the scope text from iscomb.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.PriceInfo
{
    /// <summary>
    /// ProductPriceUpdate 服务端脚本
    /// </summary>
    [NeedLogin]
    public class ProductPriceUpdateService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["title"] = "商品";
            Context["scope"] = "系统中";

            // iscomb "1" switches the scope text to the selected items; any other value or a
            // missing key keeps the system-wide text.
            if (PageParams.GetValue<string>("iscomb") == "1")
            {
                Context["scope"] = "选中";
            }
        }

        [Galbenia.Web.Ajax.WebMethod, Galbenia.Web.Ajax.NeedSyncProxy]
        public bool Save(IHashObject data)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                try
                {
                    db.BeginTransaction();
                    db.AddParameter("@OperatorID", UserInfo.UserID);
                    // Missing values go in as empty strings rather than null, so every procedure
                    // parameter is always bound.
                    db.AddParameter("@ptypeidfilter", data.GetValue<string>("ptypeidfilter") ?? string.Empty);
                    db.AddParameter("@ptypefilter", data.GetValue<string>("ptypefilter") ?? string.Empty);
                    db.AddParameter("@unitfilter", data.GetValue<string>("unitfilter") ?? string.Empty);
                    db.AddParameter("@pricefilter", data.GetValue<string>("pricefilter") ?? string.Empty);
                    db.AddParameter("@costpricefilter", data.GetValue<string>("costpricefilter") ?? string.Empty);
                    db.AddParameter("@platformfilters", data.GetValue<string>("platformfilters") ?? string.Empty);
                    db.AddParameter("@updatesql", data.GetValue<string>("updatesql") ?? string.Empty);
                    db.AddParameter("@updatezerosql", data.GetValue<string>("updatezerosql") ?? string.Empty);

                    db.ExecuteNonQueryProcedure("GP_ProductPriceUpdate");
                }
                catch
                {
                    db.RollbackTransaction();
                    return false;
                }
                // The commit sits after the try, so it runs only when the procedure finished
                // without throwing. The cache is cleared after the commit, so the next read picks
                // up the stored prices.
                db.CommitTransaction();
                Galbenia.XiWa.Script.XWProfileCache.Current.ClearBaseInfoCache("ptype");
                return true;
            }
        }
    }
}
