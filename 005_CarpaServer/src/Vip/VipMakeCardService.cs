/*
 * Runs the membership card page. Initialize publishes default dates, a MakeCardPagerSource over
 * the page parameters, and the user's card permissions to the client. Three web methods delete,
 * stop and start cards by passing the client's data to VipPageHelper and returning its integer
 * result unchanged.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Vip
{
    public class VipMakeCardService : PageService
    {
        public override void  Initialize()
        {
            base.Initialize();
            IHashObject Info = new HashObject();
            // These defaults match the ones MakeCardPagerSource uses when the page passes no
            // dates, so the filter fields and the first query agree.
            Info["startdate"] = AppUtils.CheckSysStartDate();
            Info["enddate"] = AppUtils.GetCruDate();
            
            Context["obj"] = Info;
            Context["dataSource"] = new MakeCardPagerSource(PageParams);
            // Each action flag is read from UserLimit once, when the page is built.
            Context["VIPZKGL_DYZK"] = UserLimit.VIPZKGL_DYZK;
            Context["VIPZKGL_PLZK"] = UserLimit.VIPZKGL_PLZK;
            Context["VIPZKGL_XG"] = UserLimit.VIPZKGL_XG;
            Context["VIPZKGL_SC"] = UserLimit.VIPZKGL_SC;
            Context["VIPZKGL_TY"] = UserLimit.VIPZKGL_TY;
            Context["VIPZKGL_QY"] = UserLimit.VIPZKGL_QY;
            Context["enablePrint"] = UserLimit.VIPZKGL_DY;

        }

        /// <summary>
        /// 删除卡片
        /// </summary>
        /// <param name="data">前台传回的数据</param>
        /// <returns></returns>
        [WebMethod]
        public int DelData(IHashObject data)
        {
            int iResult = 0;
            iResult =VipPageHelper.DelDataCard(data);
            return iResult;
        }

        /// <summary>
        /// 停用卡片
        /// </summary>
        /// <param name="data">前台传回的数据</param>
        /// <returns></returns>
        [WebMethod]
        public int StopData(IHashObject data)
        {
            int iResult = 0;
            iResult = VipPageHelper.StopDataCard(data);
            return iResult;
        }

        /// <summary>
        /// 启用卡片
        /// </summary>
        /// <param name="data">前台传回的数据</param>
        /// <returns></returns>
        [WebMethod]
        public int StartData(IHashObject data)
        {
            int iResult = 0;
            iResult = VipPageHelper.StartDataCard(data);
            return iResult;
        }
    }
}
