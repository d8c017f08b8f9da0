/*
 * Prepares the sale-plan execution status page by putting two lookup values into the page context.
 * The first is the bill types the report covers. The second is the active sale plans as an id=name
 * string, read once during Initialize.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Stock;
using System.Web;
using CarpaServer;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.SalePlan
{
    [NeedLogin]
    public class SalePlanExecuteStatusQueryService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject bill = new HashObject();
            // Names and codes are parallel comma lists, so the nth name belongs to the nth code.
            bill["billTypeName"] = "销售出库单,销售退货单,销售换货单,零售单,委托代销结算单";
            bill["billType"] = "11,45,160,305,141";
            Context["bill"] = bill;
            Context["planlist"] = getplanlist();
        }

        //初始化销售计划
        private string getplanlist()
        {
            IHashObjectList list = new HashObjectList();

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
               if (SysData.IfSType)
                    list = dbHelper.Select("SELECT id,fullname,totalid FROM StypeSaleAllPlan WHERE ifuse='1'  ORDER BY ID DESC");
                else
                    list = dbHelper.Select("SELECT id,fullname,totalid FROM DtypeSaleAllPlan WHERE ifuse='1'  ORDER BY ID DESC");
                string planlist = string.Empty;
                foreach (IHashObject ho in list)
                {
                    // Rows (7, A) and (5, B) build "7=A,5=B,", and the trailing comma is then
                    // trimmed. No rows leave an empty string.
                    planlist = planlist + ho.GetValue<string>("id", "") + "=" + ho.GetValue<string>("fullname", "") + ",";
                }
                if (planlist.Length > 0) planlist = planlist.TrimEnd(',');
                return planlist;
            }
        }
    }
}
