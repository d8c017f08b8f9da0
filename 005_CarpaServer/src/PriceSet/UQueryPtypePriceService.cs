/*
 * Prepares the product price query page by putting the data source, the print permission and two
 * mask strings into the page Context.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;


namespace CarpaServer.PriceSet
{
    public class UQueryPtypePriceService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["UQueryPtypePriceDataSource"] = new UQueryPtypePriceDataSource(this.PageParams);
            Context["enablePrint"] = UserLimit.WJXXCX_DY;
            Context["passWordText"] = UserLimit.WJXXCX_CBCK ? "" : "****";
            Context["hasRetailprice"] = ReplaceText();
        }
        /// <summary>
        /// Returns an empty string for administrators and for users with at least one matching
        /// employeePower row, otherwise ****. Quotes in the user ID are doubled so the value stays
        /// a single SQL literal, and a null ID searches for an empty one.
        /// </summary>
        private string ReplaceText()
        {
            string text = "";
            if (AppUtils.UserInfo.IsAdmin) return text;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                string userId = (AppUtils.UserInfo.UserID ?? "").Replace("'", "''");
                string sqlstr = string.Format(@"SELECT COUNT(1)  FROM employeePower as ep WHERE (ep.EtypeId='{0}'  AND ep.ModuleId in (1201) AND ep.ActionId='LSSJ1')", userId);
                int hasRetailprice = db.ExecuteIntSQL(sqlstr);
                if (hasRetailprice == 0) text = "****";
                return text;
            }
        }
    }
}
