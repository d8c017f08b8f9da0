/*
 * Sets up a gift query condition page. Dates default to the month's first day and the current
 * date. The flag parameter sets the five selector names and the caption.
 */
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.GiveBill
{
    [NeedLogin]
    public class ConditionInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            //初始化日期
            base.Context["startdate"] = SysData.MothFirstDay;
            base.Context["enddate"] = AppUtils.GetCruDate();

            //往来单位类型
            int btypeall = 3;
            string btypename = "客户名称：";
            string ntype = base.PageParams["ntype"].ToString();

            btypename = "往来单位：";
            base.Context["btypeall"] = btypeall;
            base.Context["btypename"] = btypename;
            //往来单位
            string flag = base.PageParams["flag"].ToString();
            // Flag "p", "b" or "e" makes the product, unit or employee selector the rs variant
            // while the others stay rm. These cases also replace btypename with a selector name.
            // Any other flag leaves the selector names and caption unset and btypename as the
            // label.
            switch (flag)
            {
                case "p":
                    base.Context["ptypename"] = "rsptype";
                    base.Context["etypename"] = "rmetype";
                    base.Context["btypename"] = "rmbtype";
                    base.Context["ktypename"] = "rmktype";
                    base.Context["dtypename"] = "rmdtype";
                    // ntype "1" gives the giving caption and any other value the receiving
                    // caption; flag "e" uses a single caption.
                    base.Context["caption"] = ntype == "1" ? "商品赠送查询" : "商品获赠查询";
                    break;
                case "b":
                    base.Context["ptypename"] = "rmptype";
                    base.Context["etypename"] = "rmetype";
                    base.Context["btypename"] = "rsbtype";
                    base.Context["ktypename"] = "rmktype";
                    base.Context["dtypename"] = "rmdtype";
                    base.Context["caption"] = ntype == "1" ? "单位赠送查询" : "单位获赠查询";
                    break;
                case "e":
                    base.Context["ptypename"] = "rmptype";
                    base.Context["etypename"] = "rsetype";
                    base.Context["btypename"] = "rmbtype";
                    base.Context["ktypename"] = "rmktype";
                    base.Context["dtypename"] = "rmdtype";
                    base.Context["caption"] = "职员赠送查询";
                    break;
            }
            base.Context["flag"] = flag;
        }
    }
}
