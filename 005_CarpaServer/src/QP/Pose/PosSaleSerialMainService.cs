/*
 * Lists POS sale serial records through a paging data source that Initialize creates from the page
 * parameters. The constructor gives every filter key the procedure reads an empty-string default
 * through CheckSetValue and adds the operator ID. Each pager query then passes these parameters to
 * a stored procedure. The pager sums quantity, retail price total, sum and discount.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script; 

namespace CarpaServer.QP.Pose
{
    [NeedLogin]
    public class PosSaleSerialMainService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["list"] = new PosSaleSerialMainDataSource(this.PageParams);
        }
    }

    [Serializable]
    public class PosSaleSerialMainDataSource : XWDbPagerDataSource
    {
        public PosSaleSerialMainDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            queryParams.CheckSetValue("startdate", "");
            queryParams.CheckSetValue("enddate", "");
            queryParams.CheckSetValue("stypeid", "");
            queryParams.CheckSetValue("ktypeid", "");
            queryParams.CheckSetValue("posbillcode", "");
            queryParams.CheckSetValue("possaletype","");
            queryParams.CheckSetValue("posbilltype","");
            queryParams.CheckSetValue("ptypeid","");
            queryParams.CheckSetValue("ecashtypeid","");
            queryParams.CheckSetValue("esaletypeid","");
            queryParams.CheckSetValue("posname","");
            queryParams.CheckSetValue("vipcode", "");
            // The operator ID is set by plain assignment after the defaults, so it replaces any
            // OperatorId the page sent.
            queryParams["OperatorId"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            DataTable dt = dbHelper.ExecuteProcedure("Gp_PosSaleSerialListInfo", queryParams);
            return dt;
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("retailpricetotal");
            items.Add("sum");
            items.Add("discount");
        }
    }
}
