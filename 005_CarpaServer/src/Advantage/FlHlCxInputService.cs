/*
 * Sets the default date range for the category summary query form, from the first day of the month
 * to the current date. When UserConfig.BtypeAll is on, btypeall switches from 1 to 3 and the label
 * uses the 往来单位 wording.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Advantage
{
    /// <summary>
    /// 分类汇总查询的查询条件界面对应的Service类
    /// </summary>
    [NeedLogin]
    public class FlHlCxInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["startdate"] = SysData.MothFirstDay;
            Context["enddate"] = AppUtils.GetCruDate(); ;
            int btypeall = 1;
            string btypename = "客户名称：";
            if (UserConfig.BtypeAll)
            {
                btypeall = 3;
                btypename = "往来单位：";
            }
            Context["btypeall"] = btypeall;
            Context["btypename"] = btypename;
        }
    }
}
