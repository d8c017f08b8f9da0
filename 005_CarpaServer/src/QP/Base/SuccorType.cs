/*
 * Paged data source for succor types. Its rows come from the QP_Web_SuccorType procedure, run with
 * the page parameters the constructor stores.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;


namespace CarpaServer.QP.Base
{
    [Serializable]
    public class SuccorType : XWDbPagerDataSource
    {
        public SuccorType(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // queryParams is inherited state that DoQuery later passes to the procedure.
            queryParams = pageParams;
        }
   
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            #region 查询数据
            return AppUtilsFunction.ExecuteProcedure("QP_Web_SuccorType", queryParams);
            #endregion
        }
    }
}
