/*
 * Page service with two product flags set in Context and one web method. CheckPlPd runs the
 * GP_AutoDoStockCheck procedure for a warehouse and goods with the current user, and returns the
 * bill code from its output parameter.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Stock;
using CarpaServer.Base;

namespace CarpaServer.Stock
{
    [NeedLogin]
    public class StockCheckPlpdService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // IfNotQP is false only when the product name is exactly "QP"; showV3 is true only for
            // "V3".
            if (AppUtils.productName == "QP")
            {
                this.Context["IfNotQP"] = false;
            }
            else
            {
                this.Context["IfNotQP"] = true;
            }
            this.Context["showV3"] = (AppUtils.productName == "V3");
        }
        
        [WebMethod]
        public string CheckPlPd(string ptypeid, string ktypeid, string chkValue, string ifwx, string isincludep)
        {
            string ReturnBillCode = "";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("szktypeid", ktypeid);
                dbHelper.AddParameter("szPtypeid", ptypeid);
                dbHelper.AddParameter("szIfUseGoods", chkValue);
                dbHelper.AddParameter("szetypeid", UserInfo.UserID);
                dbHelper.AddParameter("ifwx", ifwx);
                dbHelper.AddParameter("includep", isincludep);
                // The output parameter starts as "" and is read back by name after the procedure
                // runs.
                dbHelper.AddOutputParameter("ReturnBillCode", "");
                try
                {
                    IHashObject obj = dbHelper.ExecuteOutputParameterProcedure("GP_AutoDoStockCheck");
                    ReturnBillCode = obj["ReturnBillCode"].ToString();
                }
                catch (Exception)
                {
                    // Any failure, including a missing output key, is replaced by this generic
                    // exception, and the original error is dropped.
                    throw new Exception("执行盘点算法出错！");
                }
            }
            // Double-bar separators become a full-width semicolon, so "A||B" is returned as "A；B".
            return ReturnBillCode.Replace("||", "；");
        }
    }
}
