/*
 * Backs the member points rule settings page: Initialize gives the page a data source built from
 * its parameters plus the rule-management permission flag, DealJfSet passes one rule's fields
 * unchanged to the Gp_DealVipJfSet procedure and returns that procedure's return value, and
 * CountJf reports how many rows nVipJfSet holds.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Nvip
{
    [NeedLogin]
    public class VipCardJfSetService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            
            Context["VipCardJfSetDataSource"] = new VipCardJfSetDataSource(PageParams);
            // The raw permission value goes to the page, which uses it under the name showbtn.
            Context["showbtn"] = Limit.LIMIT_VIPJFRULE_MANAGE;

        }
        [WebMethod]
        public int DealJfSet(string ntype,string nid,string title,string total,string jf,string comment,string tvalue)
        {
            int result=0;

            // The same permission is checked here before any database work, so a call without it
            // throws instead of reaching the procedure.
            if (!Convert.ToBoolean(Limit.LIMIT_VIPJFRULE_MANAGE))
            {
                throw new Exception("没有权限！");
            }

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@nType", ntype);
                dbHelper.AddParameter("@nID", nid);
                dbHelper.AddParameter("@strTitle", title);
                dbHelper.AddParameter("@strXf", total);
                dbHelper.AddParameter("@strJf", jf);
                dbHelper.AddParameter("@strComment", comment);
                dbHelper.AddParameter("@strTvalue", tvalue);

                try
                {
                    dbHelper.ExecuteProcedureAndReturnValue("Gp_DealVipJfSet", ref result);
                }
                catch (Exception)
                {
                    // Any database failure is replaced by one fixed message, so the original
                    // exception text never reaches the caller.
                    throw new Exception("执行算法出错！");
                }
            }

            return result;
        }
        [WebMethod]
        public int CountJf()
        {
            int total = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                total = dbHelper.ExecuteIntSQL("select count(*) from nVipJfSet");
            }
            return total;
        }
    }
}
