/*
 * Handles company registration on the page. EshopCompanyRegister forwards the form fields, each
 * defaulting to "", to Eshop.EshopCompanyProductRegister. When the reply's code is "0", it stores
 * the returned appkey and appsecret in CommonService.App. Any exception becomes a reply with code
 * -1 and the exception message, so the caller always gets a code to check.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.WebShop
{
    public class RegisterDztService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }


        /// <summary>
        /// 公司注册
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public IHashObject EshopCompanyRegister(IHashObject obj)
        {
            try
            {
                IHashObject retObj;
                    // Argument order follows EshopCompanyProductRegister's parameter list; the
                    // seventh argument is always "" and the eighth is the fixed text "服装.net".
                    retObj = Eshop.EshopCompanyProductRegister(obj.GetValue("CompanyName", ""), obj.GetValue("ddlHy", ""), obj.GetValue("contactName", ""),
                          obj.GetValue("tel", ""), obj.GetValue("email", ""), obj.GetValue("address", ""), "", "服装.net", obj.GetValue("password", "")
                          );
                    var appkey = retObj.GetValue<string>("appkey");
                    var appsecret = retObj.GetValue<string>("appsecret");
                    // appkey and appsecret are read from every reply but stored only when code is
                    // "0".
                    if (retObj.GetValue<string>("code") == "0")
                    {
                        CommonService.App.Appkey = appkey;
                        CommonService.App.AppSecret = appsecret;
                    }

                return retObj;
            }
            catch(Exception ex)
            {
                IHashObject retObj = new HashObject();
                retObj["code"] =  -1;
                retObj["msg"] =  ex.Message;
                return retObj;
            }
        }
    }
}
