/*
 * Data source for the SxDz query page: the constructor fills defaults into the page parameters,
 * and DoQuery sends them all to Web_QuerySxDzData. Seven total columns are listed for the summary
 * row.
 */
using System;
using System.Data;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.Web;
using Galbenia.XiWa;


namespace CarpaServer.Repair
{
    [Serializable]
    public class SxDzCxDataSource : XWDbPagerDataSource
    {
        public SxDzCxDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["OperatorID"] = UserInfo.UserID;
            // OperatorID is always the current user. btypeid and dtypeid get "00000" and etypeid
            // gets UserInfo.PublicManEty through setDefaultValue.
            AppUtils.setDefaultValue(queryParams, "btypeid", "00000");
            AppUtils.setDefaultValue(queryParams, "etypeid", UserInfo.PublicManEty);
            AppUtils.setDefaultValue(queryParams, "dtypeid", "00000");
        }

        protected override System.Data.DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {            
            DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_QuerySxDzData", queryParams);            
            return dt;
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("totalqty");
            items.Add("totalmoney");
            items.Add("preferencemoney");
            items.Add("completegoodqty");
            items.Add("completetotal");
            items.Add("nocompletegoodqty");
            items.Add("nocompleteTotal");
        }
    }
}
