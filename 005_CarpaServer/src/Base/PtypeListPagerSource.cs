/*
 * Builds a paged product list by putting fixed filter values into the page's query parameters and
 * passing them to the stored procedure QP_SelP. It adds no summary rows.
 */
using System;
using System.Data;
using System.Web;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;

namespace CarpaServer.Base
{
    [Serializable]
    public class PtypeListPagerSource : XWDbPagerDataSource
    {
        public PtypeListPagerSource(IHashObject pageParams) 
            : base(UserInfo.ConnectionString)
        {
            // The field points at the page's own parameter object. The keys set below therefore
            // replace any values the caller passed under the same names.
            this.queryParams = pageParams;
            queryParams["ifDeleted"] = 0;
            queryParams["chvOperatorID"] = UserInfo.UserID;
            queryParams["DbName"] = "Ptype";
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
                    
            return AppUtilsFunction.ExecuteProcedure("QP_SelP", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {

        }
    }
}
