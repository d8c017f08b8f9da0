/*
 * Sets up the price adjustment entry page with a date range from the month's first day to the
 * current date, and two partner selectors configured from the user setting BtypeAll.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;


namespace CarpaServer.PriceProtect
{
    /// <summary>
    /// 调价单
    /// </summary>
    [NeedLogin]
    public class PriceProtectInputService : PageService
    {
        /// <summary>
        ///调价单初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

			// 设置页面属性
            Context["startdate"] = SysData.MothFirstDay;
			Context["enddate"] = AppUtils.GetCruDate();
			int btypeall; 

			bool rmbtype = UserConfig.BtypeAll;   
	
			// With BtypeAll, both selectors get 3 and type name rmbtype; otherwise they get 1 and
			// 2 with rmjtype and rmgtype.
			if(rmbtype)
			{
				btypeall = 3;
				Context["btypeall1"] = btypeall;
				Context["btypeall2"] = btypeall;
			}
			else
			{
				Context["btypeall1"] = 1;
				Context["btypeall2"] = 2;
			}
			Context["typename1"] = rmbtype?"rmbtype":"rmjtype";
			Context["typename2"] = rmbtype?"rmbtype":"rmgtype";
        }
    }
}
