/*
 * Pager data source for the invoice payment list. The constructor adds the operator ID, an empty
 * comment and nType, which is copied from type, to the page parameters. DoQuery passes the whole
 * parameter set to the Web_QueryInVoiceHkList procedure through AppUtilsFunction. The five money
 * columns are totalled.
 */
using System;

using System.Web;
using System.Web.SessionState;
using System.Data;

using Galbenia.XiWa.Script;
using Galbenia.Web.Script;

namespace CarpaServer.Invoice {
    [Serializable]
    public class InvHkListDataSource : XWDbPagerDataSource {

        public InvHkListDataSource(IHashObject pageParams) : base(UserInfo.ConnectionString){
            queryParams = pageParams;
            queryParams["OperatorId"] = UserInfo.UserID;
            queryParams["Comment"] = "";
            queryParams["nType"] = queryParams["type"];
        }

        protected override DataTable DoQuery(DbHelper dbHelper){
            return AppUtilsFunction.ExecuteProcedure("Web_QueryInVoiceHkList", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items){
            items.Add("totalmoney");
            items.Add("preferencemoney");
            items.Add("kptotal");
            items.Add("skptotal");
            items.Add("hktotal");
        }
    }
}
