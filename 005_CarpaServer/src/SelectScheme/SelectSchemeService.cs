/*
 * Query page for saved query schemes. Initialize points the base query page at SchemeDataSource
 * and the Web_QuerySchemeCX procedure for the logged-in operator, with reportname and inputtype
 * from the page and schemeid set to 0. DelData deletes a scheme only after confirming that it
 * belongs to the logged-in operator.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;

namespace CarpaServer.SelectScheme
{
    [NeedLogin]
    /// <summary>
    /// 方案查询数据服务。
    /// </summary>
    public class SelectSchemeService : XWDbQueryPageService
    {
        /// <summary>
        /// 初始化页面。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            PagerDataSourceName = "SchemeDataSource";
            ProcedureName = "Web_QuerySchemeCX";
            QueryParams["OperatorId"] = UserInfo.UserID;
            // reportname and inputtype must both be present in the page parameters.
            QueryParams["reportName"] = PageParams["reportname"].ToString();
            QueryParams["schemeid"] = 0;
            QueryParams["inputtype"] = PageParams["inputtype"].ToString();
        }
        /// <summary>
        /// 查询数据选中删除方法
        /// </summary>
        /// <param name="data">方案Id</param>
        [WebMethod]
        public void DelData(IHashObject data)
        {
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {               
                // The scheme must exist with this operator's ETypeid; the id is converted to
                // decimal for the comparison. A count of 0 throws UnauthorizedAccessException
                // before Qp_DeleteScheme runs.
                if (System.Convert.ToInt32(dbhelper.ExecuteScalerSQL("SELECT COUNT(*) FROM Scheme WHERE SchemeId=@schemeid AND ETypeid=@etypeid",
                    new[] { "@schemeid", "@etypeid" }, new object[] { System.Convert.ToDecimal(data["schemeid"]), UserInfo.UserID })) == 0)
                    throw new System.UnauthorizedAccessException();
                dbhelper.AddParameter("@schemeid", data["schemeid"].ToString());
                dbhelper.ExecuteReturnValueProcedure("Qp_DeleteScheme");
            }             
        }
    }
}
