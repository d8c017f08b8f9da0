/*
 * Sets up a sales preference statistics input page by publishing a fixed list of bill types and
 * the grouping options; option 1 appears only when SysData.IfSType is true.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using CarpaServer.Sale;

namespace CarpaServer.Sale
{
    [NeedLogin]
    public class SalePreferStatInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            IHashObject hashObject = new HashObject();

            // billTypeName and billType are parallel comma lists, so the nth name pairs with the
            // nth code on the next line.
            hashObject["billTypeName"] = "销售出库单,销售退货单,销售换货单,零售单"; 
            hashObject["billType"] = "11,45,160,305";                                

            Context["bill"] = hashObject;

            // Keys 0, 2 and 3 are the same in both lists, so turning IfSType off removes option 1
            // without renumbering the others.
            Context["listitems"] = SysData.IfSType ? "0=按部门统计,1=按分支机构统计,2=按职员统计,3=按往来单位统计" : "0=按部门统计,2=按职员统计,3=按往来单位统计";
        }
    }
}
