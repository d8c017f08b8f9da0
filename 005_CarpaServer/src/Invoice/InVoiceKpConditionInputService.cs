/*
 * Builds the default conditions for the invoicing statistics page. It fills a HashObject with this
 * month's date range, the business-unit level from AppUtils.GetBtypeAll and the bill types to
 * include. Those bill types depend on whether the type is "buy" and on the product edition. The
 * object is exposed as obj, along with a title and the column name for the unit level.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

using System.Web;
using System.Web.SessionState;

namespace CarpaServer.Invoice {
    [NeedLogin]
    public class InVoiceKpConditionInputService : PageService {
        public override void Initialize() {
            base.Initialize();

            string type = string.Empty;
            string BtypeName = "结算单位：";
            string spacer = "";

            // The type parameter is optional and stays empty when absent.
            if (PageParams.ContainsKey("type")) {
                type = PageParams["type"].ToString();
            }

            HashObject o = new HashObject();
            o["startdate"] = SysData.MothFirstDay;
            o["enddate"] = SysData.CruDate;
            o["bTypeLx"] = type == "sale" ? AppUtils.GetBtypeAll("1") : AppUtils.GetBtypeAll("cg");
            o["type"] = type;


            if (type == "sale")
            {
                if (AppUtils.GetBtypeAll("1") == "1")
                {
                    BtypeName = "结算单位：";
                }
            }
            else
            {
                if (AppUtils.GetBtypeAll("cg") == "2")
                {
                    BtypeName = "结算单位：";
                }
            }


            //采购
            if (type == "buy") {
                // billType and billTypeName are parallel comma lists. The nth name labels the nth
                // type code, so both must be edited together.
                o["billType"] = "34,6,161,145";
                o["billTypeName"] = "采购入库单,采购退货单,采购换货单,受托代销结算单";
            } else {//销售
                // Product QP adds two more sales bill types. When QPVer is "2", the final one in
                // the longer list is left out.
                if (AppUtils.productName == "QP")
                {
                    if (AppUtils.QPVer == "2")
                    {
                        o["billType"] = "11,45,160,141,305,178";
                        o["billTypeName"] = "销售出库单,销售退货单,销售换货单,委托代销结算单,零售单,快修单";
                    }
                    else
                    {
                        o["billType"] = "11,45,160,141,305,178,195";
                        o["billTypeName"] = "销售出库单,销售退货单,销售换货单,委托代销结算单,零售单,快修单,维修结算单";
                    }
                }
                else {
                    o["billType"] = "11,45,160,141,305";
                    o["billTypeName"] = "销售出库单,销售退货单,销售换货单,委托代销结算单,零售单";
                }
            }

            Context["obj"] = o;
            Context["title"] = type == "sale" ? "销售开票统计" : "采购开票统计";

            // Only levels "1", "2" and "3" set TypeName. Any other value leaves it unset in the
            // context.
            switch (o["bTypeLx"].ToString())
            {
                case "3":
                    Context["TypeName"] = "rmbtype";
                    break;
                case "2":
                    Context["TypeName"] = "rmgtype";
                    break;
                case "1":
                    Context["TypeName"] = "rmjtype";
                    break;
            }

            Context["type"] = type;
            Context["bTypeLx"] = o["bTypeLx"];
            Context["spacer"] = spacer;
            Context["BtypeName"] = BtypeName;
        }
    }
}
