/*
 * Prepares a repair input page. It builds a status drop-down, chooses the unit type key by whether
 * all units are allowed, and sets defaults for the header: the current month to date and state -1.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Common;
using Galbenia.Web.Common;
using CarpaServer.Service;

namespace CarpaServer.Repair
{
    [NeedLogin]
    public class WxBxInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string[] tmp = { "全部", "待上门维修", "已上门维修" };
            HashObjectList _statusList = new HashObjectList();
            for (int i = 0; i < tmp.Length; i++)
            {
                HashObject ho = new HashObject();
                // Values are the index minus one, so 全部 is -1, 待上门维修 is 0 and 已上门维修 is 1; the
                // default state -1 therefore selects 全部.
                ho["value"] = i - 1;
                ho["text"] = tmp[i];
                _statusList.Add(ho);
            }
            string type = "rmbtype";
            // The key is rmbtype when UserConfig.BtypeAll is set, and rmjtype otherwise.
            if (!UserConfig.BtypeAll)
            {
                type = "rmjtype";
            }
            Context["btypeName"] = type;
            Context["statusList"] = _statusList;
            HashObject headObj = new HashObject();
            headObj["bTypeLx"] = AppUtils.GetBtypeAll("1");
            headObj["startdate"] = SysData.MothFirstDay;
            headObj["enddate"] = AppUtils.GetCruDate();
            headObj["state"] = -1;
            Context["headObj"] = headObj;
            Context["serialVisible"] = AppUtils.CheckCanSerial() ? true : false;
        }
    }
   
}
