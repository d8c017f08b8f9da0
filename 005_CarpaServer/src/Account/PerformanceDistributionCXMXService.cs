/*
 * Login-only paged query service for performance-distribution detail rows: it sets the data source
 * name, stored procedure and summed columns, and attaches a processor that blanks repeated
 * bill-level values.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Galbenia.Web;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Account
{
	[NeedLogin]
    public class PerformanceDistributionCXMXService : XWDbQueryPageService
    {

        public override void Initialize()
        {
            base.Initialize();
            // With an empty etypeid the header shows the fixed label 业务员; otherwise it shows the
            // employee's full name looked up by that id.
            this.Context["etype"] = QueryParams["etypeid"].ToString() == "" ? "业务员" : AppUtils.GetBaseFullName("employee", QueryParams["etypeid"].ToString());
            this.PagerDataSourceName = "PerformanceDistributionCXMXDataSource";
            this.ProcedureName = "Web_QueryPerformanceDistributionCXMX";
            this.SummaryFields = "totalmoney,billmaoli,totalinmoney,inmaoli,performance,maoli";
            this.QueryParams["OperatorId"] = UserInfo.UserID;
            this.PagerDataProcessor = new PerformanceDistributionCXMXXWDbPagerDataProcessor();//删相同单据的，总金额，毛利 和比例
        }
    }
}
