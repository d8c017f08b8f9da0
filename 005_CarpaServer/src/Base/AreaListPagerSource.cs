/*
 * Lists area records page by page. The constructor adds ifDeleted 0, the operator id and the table
 * name AreaType to the page parameters, and DoQuery hands the set to BaseUtils.SelE.
 */
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System;
using System.Data;
namespace CarpaServer.Base
{
    [Serializable]
    public class AreaListPagerSource : XWDbPagerDataSource
    {
        public AreaListPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["ifDeleted"] = 0;
            queryParams["chvOperatorID"] = UserInfo.UserID;
            queryParams["DbName"] = "AreaType";
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return BaseUtils.SelE(queryParams);

        }
    }
}
