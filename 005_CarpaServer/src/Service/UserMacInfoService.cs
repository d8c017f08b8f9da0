/*
 * Shows the login users from UserMacDataSource and saves each edited row's login check flag, MAC
 * address and hard disk number back to LoginUser, matched by etypeid.
 */
using Galbenia.Web.Script;
using System.Collections;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using System.Collections.Generic;
using System.Security.Permissions;

using System.Web;

namespace CarpaServer.Service
{
    [NeedLogin]
    public class UserMacInfoService : PageService
    {

        public override void Initialize()
        {
            base.Initialize();
            this.Context["UserMacDataSource"] = new UserMacDataSource(PageParams);
        }

        [WebMethod]
        public int SaveData(IList data)
        {
            // Each row is written with its own DbHelper. A missing validatelogin becomes 0 and
            // missing addresses become empty strings. The method always returns 0 when it
            // completes.
            for (int i = 0; i < data.Count; i++)
            {
                IHashObject detail = (IHashObject)data[i];
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    dbHelper.AddParameter("@etypeid", detail["etypeid"]);
                    dbHelper.AddParameter("@validatelogin", detail["validatelogin"] ?? 0);
                    dbHelper.AddParameter("@macaddress", detail["macaddress"] ?? "");
                    dbHelper.AddParameter("@harddiskno", detail["harddiskno"] ?? "");
                    dbHelper.ExecuteNonQuerySQL("update loginuser set validatelogin = @validatelogin,macaddress = @macaddress,harddiskno = @harddiskno where etypeid = @etypeid");
                }
            }
            return 0;
        }
    }
}
