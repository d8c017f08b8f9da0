/*
 * Prepares a commission condition page. It fills a default start date and end date and picks the
 * business unit list from the caller's type parameter. It also chooses which client control id the
 * unit selector uses, and stores the object, label and control id in Context.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Commission
{
    [NeedLogin]
    public class CommissionBpConditionService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            HashObject obj = new HashObject();
            obj["startdate"] = SysData.MothFirstDay;
            obj["enddate"] = AppUtils.GetCruDate();

            // A missing type becomes an empty string, which takes the non-"W" path below.
            string type = PageParams.GetValue<string>("type", string.Empty);
            //根据调用页面的类型显示该页面所需要的业务单位
            obj["bTypeLx"] = type == "W" ? AppUtils.GetBtypeAll("1") : AppUtils.GetBtypeAll("cg");

            //业务传过的调用该页面的类型
            // type='W' 调用佣金提成结算表
            // type='C' 调用供应商佣金统计表
            //zapper中分别设置type的值，以表达以上信息
            string bTypeName = string.Empty;
            string clientId = string.Empty;
            // Every branch sets the same label text, and only clientId differs. "W" gives rmjtype
            // when GetBtypeAll("1") returns "1", otherwise rmbtype. Any other type gives rmgtype
            // when GetBtypeAll("cg") returns "2", otherwise rmbtype.
            if (type == "W")
            {
                if (AppUtils.GetBtypeAll("1") == "1")
                {
                    bTypeName = "结算单位：";
                    clientId = "rmjtype";
                }
                else
                {
                    bTypeName = "结算单位：";
                    clientId = "rmbtype";
                }
            }
            else
            {
                if (AppUtils.GetBtypeAll("cg") == "2")
                {
                    bTypeName = "结算单位：";
                    clientId = "rmgtype";
                }
                else
                {
                    bTypeName = "结算单位：";
                    clientId = "rmbtype";
                }
            }

            obj["type"] = type;
            Context["obj"] = obj;
            Context["BtypeName"] = bTypeName;
            Context["TypeNameClient"] = clientId;
        }
    }
}
