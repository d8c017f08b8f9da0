/*
 * Lets a logged-in user copy one employee's login time settings to other employees. Initialize
 * puts the source employee id, that employee's full name and a UserConfigBasePagerSource list into
 * Context. Save copies the settings through LogtinTimeSettingHelper.
 */
using System;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Service
{
    [NeedLogin]
    public class UserLoginTimeCopyBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string typeID = PageParams["etypeid"].ToString();
            Context["etypeID"] = typeID;
            Context["pageSize"] = 18;

            IHashObject param = new HashObject();
            param["etypeid"] = PageParams["etypeid"];
            // The list excludes admin and the current user, and the source employee's id is passed
            // as the current user.
            param["containAdmin"] = false;
            param["containSelf"] = false;
            param["currentUserID"] = PageParams["etypeid"];

            using (DbHelper h = AppUtils.CreateDbHelper())
            {
                Context["name"] = AppUtils.GetBaseFullName("employee", typeID);
                Context["dataSource"] = new UserConfigBasePagerSource(param);
            }
        }

        [WebMethod]
        public void Save(HashObject data)
        {
            // idList is a semicolon-separated list of target ids; for example, "A;B" gives two
            // targets. The helper is disposed in finally even if the copy throws.
            string[] etypeIDs = (data["idList"] as string).Split(';');


            DbHelper helper = AppUtils.CreateDbHelper();

            try
            {
                LogtinTimeSettingHelper settingHelper = new LogtinTimeSettingHelper(helper);
                settingHelper.CopyLoginTime(data["etypeID"].ToString(), etypeIDs);
            }
            finally
            {
                if (helper != null) helper.Dispose();
            }

        }


    }
}
