/*
 * Prepares a page for deleting a price-protection entry. Initialization builds a hint of the form
 * "pfullname->date到期" and sets both start and end dates to the current date. It also passes
 * priceid through as nid. DelPriceProtect hands the client's nid, state, chk, startdate and
 * enddate to Gp_DelPriceProtect and returns that procedure's return value unchanged.
 */
using Galbenia.Web.Ajax;
using CarpaServer.Common;


namespace CarpaServer.PriceProtect
{
    //未来零售价差额补偿删除
    [Galbenia.Web.Script.NeedLogin]
    public class PriceProtectSetDelService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["r1hint"] = PageParams["pfullname"].ToString() + "->" + PageParams["date"].ToString() + "到期";
            Context["startdate"] = AppUtils.GetCruDate();
            Context["enddate"] = AppUtils.GetCruDate();
            Context["nid"] = PageParams["priceid"].ToString();
        }

        [WebMethod]
        public int DelPriceProtect(Galbenia.Web.Script.HashObject obj)
        {
            int nRet = 0;
            using (Galbenia.Web.Script.DbHelper helper = AppUtils.CreateDbHelper())
            {
                helper.AddParameter("@nid", obj["nid"].ToString());
                helper.AddParameter("@state", obj["state"].ToString());
                helper.AddParameter("@chk", obj["chk"].ToString());
                helper.AddParameter("@startdate", obj["startdate"].ToString());
                helper.AddParameter("@enddate",  obj["enddate"].ToString());

                // The stored procedure's return value is the result; this method never interprets
                // it.
                nRet = helper.ExecuteReturnValueProcedure("Gp_DelPriceProtect");
            }
            return nRet;
        }

    }

}
