/*
 * Prepares a base-information page by adding digit settings and six tab-visibility flags to the
 * page context. Administrators see every tab. For other users all flags start false, and each one
 * turns on when an employeepower row for the user has a module id mapped to that tab.
 */
using Galbenia.Web;
using Galbenia.Web.Ajax;
using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.vch
{
	public class ShowBillBaseInfoService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
            AppUtils.GetDigits(Context);
            GetModuleLimit();
        }
        /// <summary>
        /// 查权限
        /// </summary>
        private void GetModuleLimit()
        {

            // Each flag starts as IsAdmin. Non-admins therefore begin with every tab hidden, and
            // the early return leaves admins with every tab visible.
            Context["tpPtypeVisible"] = AppUtils.UserInfo.IsAdmin;
            Context["tpBCtypeVisible"] = AppUtils.UserInfo.IsAdmin;
            Context["tpEtypeVisible"] = AppUtils.UserInfo.IsAdmin;
            Context["tpKtypeVisible"] = AppUtils.UserInfo.IsAdmin;
            Context["tpBtypeVisible"] = AppUtils.UserInfo.IsAdmin;
            Context["tpVipVisible"] = AppUtils.UserInfo.IsAdmin;
            if (AppUtils.UserInfo.IsAdmin) return;
            string strSql = "select * from employeepower where etypeid=@etypeid";
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@etypeid", AppUtils.UserInfo.UserID ?? "");
                IHashObjectList hashObjs = db.Select(strSql);
                // A user with no power rows keeps all tabs hidden, and rows whose module id is not
                // listed below are ignored.
                if (hashObjs == null || hashObjs.Count == 0) return;
                foreach (var item in hashObjs)
                {
                    switch (item.GetValue<string>("moduleid"))
                    {
                        case "010101":
                            Context["tpPtypeVisible"] = true;
                            break;
                        case "0102":
                            Context["tpBtypeVisible"] = true;
                            break;
                        case "0103":
                            Context["tpBCtypeVisible"] = true;
                            break;
                        // Two module ids map to the Ktype tab and two to the Etype tab, and either
                        // one is enough to show that tab.
                        case "0104":
                        case "011001":
                            Context["tpKtypeVisible"] = true;
                            break;
                        case "0106":
                        case "011003":
                            Context["tpEtypeVisible"] = true;
                            break;
                        case "1004":
                            Context["tpVipVisible"] = true;
                            break;
                    }
                }
            }
        }
    }
}
