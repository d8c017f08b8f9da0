/*
 * Serves a year-end page for the current user's branch. Initialize puts the branch ID and full
 * name into the context, and two web methods run YearEndHelper.Save and
 * YearEndHelper.HaveJMPosDraft on their own connections.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Service
{
    public class YearEndJmService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject info = new HashObject();
            //使用加盟方名称
            info["cfullname"] = AppUtils.GetBaseFullName("branch", AppUtils.UserInfo.BranchID);
            info["branchid"] = AppUtils.UserInfo.BranchID;
            this.Context["obj"] = info;
        }

        [WebMethod, NeedSyncProxy]
        public int DoYearEnd(HashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // CommandTimeout is raised to 2000 before Save, and the connection is disposed
                // after Save returns its int result.
                dbHelper.CommandTimeout = 2000;
                YearEndHelper yh = new YearEndHelper(dbHelper);
                return yh.Save(data);
            }
        }

        [WebMethod]
        public bool HavePosDraft(string branchid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Returns the helper's answer for the branch passed in, not necessarily the user's
                // own branch.
                return YearEndHelper.HaveJMPosDraft(dbHelper, branchid);
            }
        }
    }
}
