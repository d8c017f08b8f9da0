/*
 * Serves the stype admin settings page. Initialize fills the page from the parameters and four
 * lookups, each made on a new StypeEditService. doSave sends the posted data to the
 * Gp_UpdateStyleAdminUsingSet procedure.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Common;
using CarpaServer;
using CarpaServer.Base;
using CarpaServer.Vch;


namespace CarpaServer.Service
{
    public class AdminStypeSetService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["data"] = PageParams;
            Context["accunitdata"] = (new StypeEditService()).GetAccUnitData(PageParams);
            Context["IsUsedVerify"] = (new StypeEditService()).IsUsedVerify();
            Context["IfOkInit"] = (new StypeEditService()).IfOkInit(PageParams.GetValue<string>("typeid", ""));
            Context["CanChangeVerify"] = (new StypeEditService()).CanChangeVerify();

        }

        [WebMethod]
        public IHashObject doSave(IHashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    int result = dbHelper.ExecuteReturnValueProcedure("Gp_UpdateStyleAdminUsingSet", data);
                    // A return value of 0 means success; any other value gives an error result
                    // with a generic save-failed message.
                    if (result == 0)
                        return VchUtils.CreateOkResult();
                    else
                    {
                        IHashObject vchResult = new HashObject();
                        vchResult["type"] = "error";
                        vchResult["message"] = "系统错误，保存失败";
                        return vchResult;
                    }
                }
                catch (Exception ex)
                {
                    // A PassVch_CheckException is turned into its own Result and is logged only
                    // when it wraps an inner exception; every other exception is rethrown with its
                    // stack trace intact.
                    if (ex is PassVch_CheckException)
                    {
                        if (ex.InnerException != null)
                        {
                            WebUtils.LogError("VoucherRedPass Error", ex);
                        }
                        return ((PassVch_CheckException)ex).Result;
                    }
                    else
                    {
                        throw;
                    }
                }
            }
        }
    }
}
