/*
 * Gives the log filter page a default date range and a lookup of base records by code or name.
 * Initialize stores SysData.MothFirstDay and the current date in Context as start and end dates.
 * Search maps dbname to a search-type number and passes it with the text to
 * BillUtils.QueryBaseInfo.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using Carpa;
using CarpaServer.Tray;
using CarpaServer.Base;
namespace CarpaServer.Common
{
    [NeedLogin]
    public class LogFilterService : PageService
    {
        //初始化参数
        public override void Initialize()
        {
            base.Initialize();
            HashObject hashitem = new HashObject();
            hashitem["startdate"] = SysData.MothFirstDay;//单据开始日期
            hashitem["enddate"] = AppUtils.GetCruDate();//单据结束日期
            Context["pds"] = hashitem;
        }



        /// <summary>
        /// 基本信息搜索
        /// </summary>
        /// <param name="dbname"></param>
        /// <param name="usercodeOrfullname"></param>
        /// <param name="billtype"></param>
        /// <returns></returns>
        [NeedSyncProxy, WebMethod]
        public IHashObject Search(string dbname, string usercodeOrfullname,string billtype)
        {
            string strenum = "";
            // Only "employee" is mapped, to the Etype value as a string. Any other name goes to
            // AppUtils.CheckError with a true condition; if that call returns, an empty type
            // string is passed on.
            switch (dbname)
            {
                case "employee":
                    strenum = ((int)BaseTypeOfSearch.Etype).ToString();
                    break;    
                default:
                    AppUtils.CheckError(true, "无此基本信息类型！", "");
                    break;
            }
            return CarpaServer.Vch.BillUtils.QueryBaseInfo(strenum, usercodeOrfullname);
        }

    }
}
