/*
 * Pager data source for the fixed-asset list, which runs Web_QueryAcFixedAssets with the page
 * parameters.
 */
using System;
using System.Data;

using Galbenia.Web.Common;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
    /// <summary>
    /// 固定资产数据层
    /// </summary>
    [Serializable]
    public class AcFixedAssets : XWDbPagerDataSource
    {
        public AcFixedAssets(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // The constructor fixes deleted to 0, and DoQuery adds the current user's id as
            // opertiorid. Both values are written onto the page parameter object itself.
            queryParams["deleted"] = 0;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
           
            queryParams["opertiorid"] = UserInfo.UserID;
            return AppUtilsFunction.ExecuteProcedure("Web_QueryAcFixedAssets", queryParams);
        }
    }

   
}
