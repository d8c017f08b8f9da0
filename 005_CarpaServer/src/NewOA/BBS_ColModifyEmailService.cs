/*
 * Reads and updates the email address stored for one employee row, keyed by the employeetypeid
 * value from the page or call parameters. Initialize loads that row through getBaseEmail and puts
 * its full name and email into the page context, and the BBSEmail web method writes a new address
 * back; both build their SQL text through SqlText.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System;
using System.Text;
using System.Web;

namespace CarpaServer.NewOA
{
    [NeedLogin]
    public class BBS_ColModifyEmailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject row = null;
            row = getBaseEmail(this.PageParams);
            Context["FullName"] = row["fullname"];
            Context["Email"] = row["email"];
        }

        public IHashObject getBaseEmail(IHashObject queryParams)
        {
            IHashObject row = null;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                row = dbHelper.SelectFirstRow("SELECT [FullName],[Email] FROM employee WHERE [typeId] = '" + SqlText(queryParams["employeetypeid"]) + "'");
            }
            return row;
        }

        [WebMethod]
        public bool BBSEmail(HashObject obj)
        {
            int result = 0;
            bool flg = true;
            StringBuilder sb = new StringBuilder();    
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                result = dbHelper.ExecuteNonQuerySQL("UPDATE employee SET [Email] = '" + SqlText(obj["email"]) + "' WHERE [typeId] = '" + SqlText(obj["employeetypeid"]) + "'");
                // Zero affected rows means no employee row matched the given typeId, so the call
                // reports false.
                if (result <= 0) flg = false;
            }
            return flg;
        }

        private static string SqlText(object value)
        {
            // Doubles every single quote so the value stays one literal inside the quoted SQL,
            // e.g. ab'c becomes ab''c; a null value becomes an empty string through
            // Convert.ToString.
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
