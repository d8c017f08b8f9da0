/*
 * Prepares the query form for order due-date alarms, either sales or purchase depending on
 * PageParams "type". Initialize builds a default condition object: dates from the month's first
 * day to the current date, a counterpart type code, and day 0. It then puts the field label,
 * lookup type name, page title and date caption into Context for the page. Any type other than
 * "sale" takes the purchase branch.
 */
using CarpaServer.Service;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Ptypes.Ajax.StorageAnalyse
{
    [NeedLogin]
    public class J_OrderAlermConditionInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // This throws if the page is opened without a "type" parameter.
            string type = PageParams["type"].ToString();

            IHashObject ho = new HashObject();
            // Both start dates share the month's first day, and the second end date starts empty.
            ho["startdate"] = ho["startdate1"] = SysData.MothFirstDay;
            ho["enddate"] = AppUtils.GetCruDate(); ;
            ho["enddate1"] = "";
            // Sales pass code "1" and every other type passes "cg".
            ho["bTypeLx"] = type == "sale" ? AppUtils.GetBtypeAll("1") : AppUtils.GetBtypeAll("cg");

            string BtypeName = string.Empty;
            // The label depends on what GetBtypeAll returns: "1" for sales or "2" for purchases
            // selects the specific label, and anything else falls back to the generic counterpart
            // label.
            if (type == "sale")
            {
                if (AppUtils.GetBtypeAll("1") == "1")
                {
                    BtypeName = "客户名称：";
                }
                else
                {
                    BtypeName = "往来单位：";
                }
            }
            else
            {
                if (AppUtils.GetBtypeAll("cg") == "2")
                {
                    BtypeName = "供  货 商：";
                }
                else
                {
                    BtypeName = "往来单位：";
                }
            }

            ho["type"] = type;
            ho["day"] = 0;

            // When UserConfig.BtypeAll is on, both types share "rmbtype"; otherwise sales and
            // purchases use separate lookup names.
            if (type == "sale")
                Context["typename"] = UserConfig.BtypeAll ? "rmbtype" : "rmjtype";
            else
                Context["typename"] = UserConfig.BtypeAll ? "rmbtype" : "rmgtype";

            Context["obj"] = ho;
            Context["BtypeName"] = BtypeName;
            Context["title"] = type == "sale" ? "销售订单到期报警查询" : "采购订单到期报警查询";
            Context["dateTitle"] = type == "sale" ? "交货时间" : "到货时间";

            // These are copied out of obj so the page can read them directly.
            Context["bTypeLx"] = ho["bTypeLx"];
            Context["type"] = ho["type"];
        }
    }
}
