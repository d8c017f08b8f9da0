/*
 * Commission detail page of the J kind. Initialize puts a JCommissionDetailDataSource built over
 * PageParams into Context. That source fixes the sort to BillCode ascending, the operator, mtype
 * copied from type, Jtype 2 and a default dealbtypeid. It runs Web_NewJCommissionDetailQuery and
 * sums qty, total and costtotal.
 */
using System;
using Galbenia.XiWa.Script;
using System.Data;
using CarpaServer.Commission;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Commission
{
    [NeedLogin]
    public class NewJ_Js_CommissionDetailBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["JCommissionDetailDataSource"] = new JCommissionDetailDataSource(PageParams);
           
        }
    }

    [Serializable]
    public class JCommissionDetailDataSource : XWDbPagerDataSource
    {
        public JCommissionDetailDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // Shares the page's hash, so these settings also overwrite the matching PageParams
            // keys.
            queryParams = pageParams;
            queryParams["sortfield"] = "BillCode";
            queryParams["sorttype"] = "asc";
            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams["mtype"] = queryParams["type"];
            queryParams["Jtype"] = 2;
            queryParams.CheckSetValue("dealbtypeid", string.Empty);
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_NewJCommissionDetailQuery", queryParams);
        }
        


        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("total");
            items.Add("costtotal");
           
        }
    }
}
