/*
 * Configures a paged query page for year-check records that runs through Web_QueryYearCheck.
 * Initialization names the pager data source and sets every text filter to an empty string. It
 * sets nType to "q", YearCheckId to "-1" and OperatorId to the current user. DelData deletes one
 * Qp_YearCheck row by yearcheckid and returns the integer that ExecuteIntSQL gives back.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;

namespace CarpaServer.QP.Base
{
    [NeedLogin]
    public class YearCheckService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            PagerDataSourceName = "YearCheckDataSource";
            ProcedureName = "Web_QueryYearCheck";
            QueryParams["OperatorId"] = UserInfo.UserID;
            QueryParams["wcitypeid"] = "";
            QueryParams["stypeid"] = "";
            QueryParams["YearCheckNo"] = "";
            QueryParams["YearCheckTotal"] = "";
            QueryParams["ReachDate"] = "";
            QueryParams["Comment"] = "";
            QueryParams["Mobile"] = "";
            // These fixed values go to the procedure with every query until the page changes them.
            QueryParams["nType"] = "q";
            QueryParams["YearCheckId"] = "-1";
            Context["ifstype"] = SysData.IfSType;
        }

        [WebMethod]
        public int DelData(IHashObject data)
        {
            int r = 0;
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                helper.AddParameter("@yearcheckid", data["yearcheckid"]);
                r = helper.ExecuteIntSQL("DELETE FROM Qp_YearCheck WHERE yearcheckid = @yearcheckid");
            }
            return r;
        }
    }
}
