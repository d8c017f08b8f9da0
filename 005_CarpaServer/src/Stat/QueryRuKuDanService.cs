/*
 * Prepares a query input page with five type controls and a list of bill types. The inputType
 * parameter (B, E, K, D or S) can switch one of the five control names from its rm default to an
 * rs name. The five names are exposed to the page as typeNameB to typeNameS. The bill type codes
 * and names placed in Context as ruku depend on the product name, the network flag and the QP
 * version.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;
using CarpaServer;

namespace CarpaServer.Stat
{
    /// <summary>
    /// Represents a QueryRuKuDanService.
    /// </summary>
    /// <remarks>在 QueryRuKuDan_Div.htm 中定义。</remarks>
    [NeedLogin]
    public class QueryRuKuDanService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject ruku = new HashObject();
            string inputType = PageParams.GetValue<string>("inputType");
            string tn1 = "rmbtype";//最大控件名称变量（因为web模式时是三个控件前台代码不能实现选择哪两个隐藏哪一个，为了后台代码写轻松点， 定义了基本不可能选用的的控件名称， 用来哪个隐藏哪个）
            string tn2 = "rmetype";
            string tn3 = "rmktype";
            string tn4 = "rmdtype";
            string tn5 = "rmstype";
            // Any other or missing inputType leaves all five names at their defaults.
            switch (inputType)
            {
                case "B":
                    tn1 = "rsbtype";
                    break;
                case "E":
                    tn2 = "rsetype";                    
                    break;
                case "K":
                    tn3 = "rsktype";
                    break;
                case "D":
                    tn4 = "rsdtype";
                    break;
                case "S":
                    tn5 = "rmstype";
                    break;
            }
            //库存表分析网络版不需要显示加盟商表销售数据，现网络版不需要营销通资料。特殊处理
            string product = AppUtils.productName;
            string qpVer = AppUtils.QPVer;

            // If the product is none of V3, QP or A8, ruku gets no billType or billTypeName
            // entries.
            if (product == "V3")
            {
                if (SysData.FxOrNet == false)//非网络版
                {
                    // Codes and names are paired by position in the two comma lists.
                    ruku["billType"] = "11,45,305,141";
                    ruku["billTypeName"] = "销售出库单,销售退货单,零售单,委托代销结算单";
                }
                else
                {
                    ruku["billType"] = "11,45,305,141,160";
                    ruku["billTypeName"] = "销售出库单,销售退货单,零售单,委托代销结算单,销售换货单";
                }
            }
            else if (product == "QP")
            {
                if (qpVer == "2")//专卖
                {
                    ruku["billType"] = "11,45,305,141,160";
                    ruku["billTypeName"] = "销售出库单,销售退货单,零售单,委托代销结算单,销售换货单";
                }
                else
                {
                    ruku["billType"] = "11,45";
                    ruku["billTypeName"] = "销售出库单,销售退货单";
                }
            }
            else if (product == "A8")
            {
                ruku["billType"] = "11,45,305,141,160";
                ruku["billTypeName"] = "销售出库单,销售退货单,零售单,委托代销结算单,销售换货单";
            }

            Context["typeNameB"] = tn1;
            Context["typeNameE"] = tn2;
            Context["typeNameK"] = tn3;
            Context["typeNameD"] = tn4;
            Context["typeNameS"] = tn5;

            // inputType is copied into ruku so the page receives it together with the bill types.
            ruku["inputType"] = inputType;
            Context["ruku"] = ruku;
        }
    }
}
