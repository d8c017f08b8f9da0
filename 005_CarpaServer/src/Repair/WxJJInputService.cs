/*
 * Prepares the repair input page by building the status dropdown and choosing which customer type
 * field name the page uses, depending on whether the user has all customer types. It also fills
 * the header object with a default month-to-date range, status -1 and a customer type filter, and
 * publishes whether serial numbers are shown.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;


namespace CarpaServer.Repair
{
    [NeedLogin]
    public class WxJJInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            string[] statusArr = { "全部", "待修理", "已换机", "维修完成", "已送修", "已送修返回", "已取件" };
            IHashObjectList statusList = new  HashObjectList();

            for (int i = 0; i < statusArr.Length; i++)
            {

                IHashObject h = new HashObject();
                // Values are one less than the index, so the first entry maps to -1, which matches
                // the header's default state; for example index 3 gets value 2.
                h["value"] = i - 1;
                h["text"] = statusArr[i];
                statusList.Add(h);
            }


            //客户类型
            string btypeNameTemp = "rmbtype";
            if (!UserConfig.BtypeAll)//用户启用了客户类型权限
            {
                btypeNameTemp = "rmjtype";
            }

            Context["btypeName"] = btypeNameTemp;

            Context["statusList"] = statusList;
            HashObject obj = new HashObject();

            obj["bTypeLx"] = AppUtils.GetBtypeAll("1");

            obj["startdate"] = SysData.MothFirstDay;
            obj["enddate"] = AppUtils.GetCruDate();
            obj["state"] = -1;
            Context["headObj"] = obj;

            Context["serialVisible"] = AppUtils.CheckCanSerial();
        }

    }
}
