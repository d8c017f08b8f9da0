/*
 * Data source for the repair auto-type list: the constructor fills defaults into the page
 * parameters, and the query passes them all to QP_QueryRepairAutoTypeList.
 */
using System;
using System.Data;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.XiWa;

namespace CarpaServer.QP.Base
{
    [Serializable]
    public class RepairAutoTypeListDataSource : XWDbPagerDataSource
    {
        public RepairAutoTypeListDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // A missing typeid defaults to "00000"; operatorid is always overwritten with the
            // current user.
            if (!queryParams.ContainsKey("typeid"))
                queryParams.Add("typeid", "00000");
            queryParams["operatorid"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            DataTable dt = AppUtilsFunction.ExecuteProcedure("QP_QueryRepairAutoTypeList", queryParams);
            return dt;
        }
    }
}
