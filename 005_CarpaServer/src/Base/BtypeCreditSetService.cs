/*
 * Serves the business-unit credit limit page. Initialize tells the page to use the rmbtype or
 * rmjtype list, and Save hands the submitted fields to Gp_BtypeCreditSet and returns the
 * procedure's value.
 */
using System;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Base
{
    [NeedLogin]
    public class BtypeCreditSetService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["typename"] = UserConfig.BtypeAll ? "rmbtype" : "rmjtype";
        }

        [WebMethod]
        public int Save(IHashObject data)
        {
            AppUtils.GetBaseInfo("stype", data["stypeid"].ToString(), 1);

            try
            {
                // Overwrites any OperatorId the client sent, so the procedure always records the
                // logged-in user.
                data["OperatorId"] = UserInfo.UserID;
                return AppUtilsFunction.ExecuteProcedureAndReturnValue("Gp_BtypeCreditSet", data);
            }
            catch (Exception)
            {
                throw new Exception("信用额度设置出现错误，请确认后重试！");
            }
        }
    }
}
