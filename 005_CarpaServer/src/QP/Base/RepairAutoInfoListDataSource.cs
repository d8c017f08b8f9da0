/*
 * Paged data source for the repair vehicle info list. The constructor takes the page parameters,
 * adds typeid "00000" when none is given and sets operatorid to the current user. DoQuery passes
 * that hash to Qp_QueryRepairAutoInfoList.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using CarpaServer.Common;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using Galbenia.Web;

namespace CarpaServer.QP.Base
{
    [Serializable]
    public class RepairAutoInfoListDataSource : XWDbPagerDataSource
    {
        public RepairAutoInfoListDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            if (!queryParams.ContainsKey("typeid")) queryParams.Add("typeid", "00000");
            queryParams["operatorid"] = UserInfo.UserID;
        }

        //执行查询（数据专员）
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Qp_QueryRepairAutoInfoList", queryParams);
        }
    }
}
