/*
 * Prepares the input page of the bill statistics report. It defaults the page parameter cz to "0";
 * when cz is "1" the page switches to the production assembly and disassembly (生产拆装统计) variant,
 * hiding the cz and customer options and using a different default bill type. GetStatBillTypeNames
 * lists the selectable bill types from billname, leaving out the types that StatUtils excludes for
 * this report and ordering the rest by sortid.
 */
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Service;
using CarpaServer.Stat;
using Galbenia.XiWa.Script;
using CarpaServer.Common;




namespace CarpaServer.Vch
{
    using CarpaServer.Vch;

    [NeedLogin]
    public class BillIndexStatReportInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            SetContext(PageParams);
        }

        private void SetContext(IHashObject PageParams)
        {
            PageParams.CheckSetValue("cz", "0");

            Context["btypeall"] = AppUtils.GetBtypeAll("xs");//--客户（单位）全称  
            Context["billTypes"] = GetStatBillTypeNames();

            Context["intBtypeall"] = UserConfig.BtypeAll;//--客户全称  
            // The type name follows the user's full-customer-name setting: "rmbtype" when it is
            // on, "rmjtype" when it is off.
            Context["typename"] = UserConfig.BtypeAll ? "rmbtype" : "rmjtype";
            Context["repname"] = PageParams["cz"].ToString() == "1" ? "生产拆装统计" : "单据统计";
            Context["showCz"] = PageParams["cz"].ToString() == "1" ? false : true;
            Context["showbtype"] = PageParams["cz"].ToString() == "1" ? false : true;
            // With cz "1" the default is "16". Otherwise it is "305" when a listed version tag is
            // present, and "11" when none is.
            Context["defaultValue"] = PageParams["cz"].ToString() == "1" ? "16" : AppUtils.IncludeVersionTag(AppUtils.V3VersionList + "," + AppUtils.A8VersionList + ",Qp_2s,Qp_3s,Qp_4s") ? "305" : "11";

        }

        public IHashObjectList GetStatBillTypeNames()
        {
            string sql = "select * from billname where billtype not in (" + StatUtils.GetExBillTypeList("BillIndexStatReportInput") + ") order by sortid";

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObjectList list = dbHelper.Select(sql);
                return list;
            }
        }
    }
}
