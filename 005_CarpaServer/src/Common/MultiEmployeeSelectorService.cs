/*
 * Builds the context for the employee multi-select page: a data source made from the page
 * parameters, the start and end dates echoed back as strings, the user's PublicManEty value, and
 * two fixed limits of 5 and 30.
 */
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Common
{
    [NeedLogin]
    public class MultiEmployeeSelectorService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["FillEmployeeMultiDataSource"] = new FillEmployeeMultiDataSource(PageParams);
            //进出系统次数提示
            Context["sysCount"] = 5;
            Context["startdate"] = PageParams["startdate"].ToString();
            Context["enddate"] = PageParams["enddate"].ToString();
            Context["metypeid"] = UserInfo.PublicManEty;
            //录入sys记录上限
            Context["sysInputCount"] = 30;
        }
    }
}
