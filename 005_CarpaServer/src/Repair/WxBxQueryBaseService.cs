/*
 * Serves a login-required page that lists WxBx records through a pager source, and looks up one
 * repair receipt on demand. Initialize builds WxBxPagerSource from the page parameters, then
 * SetContext copies the date range, lookup lists and flags into Context for the page.
 * WxBxPagerSource adds the current operator ID to its parameters and runs Web_QueryWxBx with them
 * on each query. PtypeOpertate fetches receipt rows for an ID string and, when there are any,
 * fills the first row's atypeid1 fields from Web_GetAtype.
 */
using System;
using System.Data;

using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

using CarpaServer.Stock;
using CarpaServer.Vch;

using ElreRia.Repair;
namespace CarpaServer.Repair
{
    [Galbenia.Web.Script.NeedLogin]
    public class WxBxQueryBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // The data source is created before SetContext, so it holds the parameters as they
            // arrive from the page.
            Context["WxBxDataSource"] = new WxBxPagerSource(PageParams);
            SetContext(PageParams);
        }

        private void SetContext(IHashObject PageParams)
        {
            // chkPt is false when absent; it only drives the "visible" flag.
            bool chkPt = PageParams.GetValue<bool>("chkPt", false);

            Context["startdate"] = AppUtils.DateToStr(PageParams["startdate"]);
            Context["enddate"] = AppUtils.DateToStr(PageParams["enddate"]);
            Context["state"] = RepairBillUtils.GetCallState();
            Context["baoXiu"] = RepairBillUtils.GetBaoXiu();
            Context["visible"] = chkPt;
            Context["visitVisible"] = Limit.LIMIT_WX_HUIFANG_BILL;
            Context["WX_GOTO_BILL"] = Limit.LIMIT_WX_GOTO_BILL;
            Context["serialVisible"] = AppUtils.CheckCanSerial();
        }

        [WebMethod]
        public IHashObjectList PtypeOpertate(string idStr)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@chvOperatorID", UserInfo.UserID);
                dbHelper.AddParameter("@chvBillType", 171);
                dbHelper.AddParameter("@idStr", idStr); 
                var list = dbHelper.ProcedureSelect("Web_SearchRepairReceive");
                // Returning on an empty result keeps list[0] below from being read on an empty
                // list.
                if (list.Count==0) return list;
                int returnValue = 0;
                // Only the first row is enriched, using its stypeid.
                var dt = dbHelper.ExecuteProcedureAndReturnValue("Web_GetAtype", ref returnValue, "172", list[0].GetValue<string>("stypeid"));
                // With no table or no rows, the list comes back without atypeid1 fields.
                if (dt!=null&&dt.Rows.Count>0)
                {
                        list[0]["atypeid1"]=dt.Rows[0]["atypeid1"];
                        list[0]["atypeid1name"]=dt.Rows[0]["atypeid1name"];
                }
               return list;
            }
        }
    }

   
}

[Serializable]
public class WxBxPagerSource : Galbenia.XiWa.Script.XWDbPagerDataSource
{
    public WxBxPagerSource(IHashObject pageParams)
        : base(CarpaServer.UserInfo.ConnectionString)
    {
        queryParams = pageParams;
        // OperatorID always comes from the signed-in user and replaces any value the client sent.
        queryParams["OperatorID"] = CarpaServer.UserInfo.UserID;
    }

    protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
    {
        return CarpaServer.AppUtilsFunction.ExecuteProcedure("Web_QueryWxBx", queryParams);
    }
}
