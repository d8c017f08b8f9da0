/*
 * Prepares the sales order detail page. Initialize fills missing or null page parameters with
 * empty strings or default dates and writes them back into the page parameters. It then stores
 * them in Context for the page to bind, together with a data source, an operation list and two
 * UserLimit values. GetOperationList is a web method the page can call later to reload the
 * operation list for another operation type and branch.
 */
using System.Collections.Generic;
using System.Collections;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.SaleSystem
{
    public class SalePtypeOrderDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // Each bound falls back on its own: a missing or null start date takes
            // AppUtils.CheckMonthProcDate() and a missing or null end date takes
            // AppUtils.GetCruDate(). A request that carries only startdate therefore keeps it and
            // gets the default end date. The jh pair follows the same rule.
            string startdate = PageParams.ContainsKey("startdate") && null != PageParams["startdate"] ? PageParams["startdate"].ToString() : AppUtils.CheckMonthProcDate();
            string enddate = PageParams.ContainsKey("enddate") && null != PageParams["enddate"] ? PageParams["enddate"].ToString() : AppUtils.GetCruDate();
            string jhstartdate = PageParams.ContainsKey("jhstartdate") && null != PageParams["jhstartdate"] ? PageParams["jhstartdate"].ToString() : AppUtils.CheckMonthProcDate();
            string jhenddate = PageParams.ContainsKey("jhenddate") && null != PageParams["jhenddate"] ? PageParams["jhenddate"].ToString() : AppUtils.GetCruDate();
            IHashObject prms = new HashObject();
            prms = PageParams;
            prms["ptypeid"] = PageParams.ContainsKey("ptypeid") && null != PageParams["ptypeid"] ? PageParams["ptypeid"].ToString() : "";
            prms["pfullname"] = PageParams.ContainsKey("pfullname") && null != PageParams["pfullname"] ? PageParams["pfullname"].ToString() : "";
            prms["ctypeid"] = PageParams.ContainsKey("ctypeid") && null != PageParams["ctypeid"] ? PageParams["ctypeid"].ToString() : "";
            prms["cfullname"] = PageParams.ContainsKey("cfullname") && null != PageParams["cfullname"] ? PageParams["cfullname"].ToString() : "";
            prms["ktypeid"] = PageParams.ContainsKey("ktypeid") && null != PageParams["ktypeid"] ? PageParams["ktypeid"].ToString() : "";
            prms["kfullname"] = PageParams.ContainsKey("kfullname") && null != PageParams["kfullname"] ? PageParams["kfullname"].ToString() : "";
            prms["btypeid"] = PageParams.ContainsKey("btypeid") && null != PageParams["btypeid"] ? PageParams["btypeid"].ToString() : "";
            prms["bfullname"] = PageParams.ContainsKey("bfullname") && null != PageParams["bfullname"] ? PageParams["bfullname"].ToString() : "";
            prms["etypeid"] = PageParams.ContainsKey("etypeid") && null != PageParams["etypeid"] ? PageParams["etypeid"].ToString() : "";
            prms["efullname"] = PageParams.ContainsKey("efullname") && null != PageParams["efullname"] ? PageParams["efullname"].ToString() : "";
            prms["ochildtypeid"] = PageParams.ContainsKey("ochildtypeid") && null != PageParams["ochildtypeid"] ? PageParams["ochildtypeid"].ToString() : "";
            prms["ochildfullname"] = PageParams.ContainsKey("ochildfullname") && null != PageParams["ochildfullname"] ? PageParams["ochildfullname"].ToString() : "";

            // Writing the resolved dates back turns the fallbacks into real entries, so info and
            // the data source both see a complete range.
            prms["startdate"] = startdate;
            prms["enddate"] = enddate;
            prms["jhstartdate"] = jhstartdate;
            prms["jhenddate"] = jhenddate;
            prms["opid"] = PageParams.ContainsKey("opid") && null != PageParams["opid"] ? PageParams["opid"].ToString() : "";

            Context["info"] = prms;
            Context["SalePtypeOrderDetailDataSource"] = new SalePtypeOrderDetailDataSource(PageParams);
            // ctypeid was normalized above, so ToString() here gets an empty string rather than
            // null when the request carried no branch.
            Context["ddlOpTypeSource1"] = SalePageHelper.GetOperationListAndEmptyByOp(1, prms["ctypeid"].ToString());
            Context["enablePrint"] = UserLimit.SPXSDHTJ_DY;
            Context["enableLinkPage"] = UserLimit.KHDHTJ;

            AppUtils.GetDigits(Context);
        }

        [WebMethod]
        public IList GetOperationList(int opType, string branchId)
        {
            return SalePageHelper.GetOperationListByOp(opType, branchId);
        }
    }
}
