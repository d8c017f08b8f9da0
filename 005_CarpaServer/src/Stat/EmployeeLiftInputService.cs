/*
 * Prepares the default filter for the salesperson comparison page: a date range from
 * SysData.MothFirstDay to the current date and an empty bill type, published to the page as "obj".
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using CarpaServer.Base;
using CarpaServer.Common;
using System.Web;

namespace CarpaServer.Stat
{
    /// <summary>
    /// 业务员销售对比
    /// </summary>
    [NeedLogin]
    public class EmployeeLiftInputService : PageService
    {
         /// <summary>
        /// 页面加载
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Galbenia.Web.Script.HashObject obj = new Galbenia.Web.Script.HashObject();
            obj["startdate"] = SysData.MothFirstDay;
            obj["enddate"] =AppUtils.GetCruDate();
            obj["billType"] = "";
            Context["obj"] = obj;
        }




    }
}
