/*
 * Prepares the currency add/edit page and saves it. A non-empty cid puts the page in edit mode and
 * adds an isuse flag from Fn_GetIsUse_Items; without one the page adds a new currency. Save hands
 * the form fields to GP_SaveCurrency.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Base
{
    [NeedLogin]
    public class Ac_CurrencyAddService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // itemNames is the same object as PageParams, so isuse is written into the page
            // parameters as well.
            IHashObject itemNames = PageParams;
            //判断传过来的币种ID是否存在,不存在是添加
            if (PageParams.ContainsKey("cid") && PageParams["cid"].ToString() != "")
            {
                using (DbHelper dbh = AppUtils.CreateDbHelper())
                {
                    dbh.AddParameter("@cid", PageParams["cid"].ToString());
                    itemNames["isuse"] = dbh.ExecuteFirstRowSQL("SELECT [dbo].Fn_GetIsUse_Items(@cid,1) ")[0];
                }
            }
            this.Context["obj"] = itemNames;

            Context["basistype"] = PageParams.GetValue<Int32>("basistype");
        }

        /// <summary>
        /// 保存方法
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public bool Save(HashObject data)
        {
            using (DbHelper objBdb = AppUtils.CreateDbHelper())
            {
                // The procedure's return value is discarded, so Save returns true whenever no
                // exception is thrown.
                objBdb.ExecuteReturnValueProcedure("GP_SaveCurrency", data);
            }
            return true;
        }
    }
}
