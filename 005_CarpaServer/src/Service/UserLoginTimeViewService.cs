/*
 * Login-required page that loads, through LogtinTimeSettingHelper, the login-time settings of the
 * employee named by the etypeid page parameter and exposes the list to the page as dataSource.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using CarpaServer.Base;
using CarpaServer.QP.Service;
namespace CarpaServer.Service
{
      [NeedLogin]
    /// <summary>
    ///禁用时间设置 CarpaServer.Service.UserLoginTimeViewService.FormService
    /// </summary>
    public class UserLoginTimeViewService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string eTypeID = PageParams["etypeid"].ToString();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The helper works on this DbHelper, which is disposed once the list has been
                // fetched.
                LogtinTimeSettingHelper helper = new LogtinTimeSettingHelper(dbHelper);
                IHashObjectList dataSource = helper.GetLoginTimeSetting(eTypeID);
                Context["dataSource"] = dataSource;
            }
        }
    }
}
