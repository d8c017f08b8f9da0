/*
 * Prepares the sell/back entry page. Each typeNameX context key names a field, which defaults to
 * an rm-prefixed name. inputType switches the matching key to its rs-prefixed name, so the code
 * passed from the calling list fills that field. SellBackObj carries a fixed bill type list with
 * its names, plus the inputType.
 */
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Stat
{
    [NeedLogin]
    public class StatSellBackInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject billtypeobj = new HashObject();
            string inputType = this.PageParams.GetValue<string>("inputType");  //获取传入参数

            string typeNameP = "rmptype"; string typeNameB = "rmbtype"; string typeNameE = "rmetype"; string typeNameK = "rmktype";
            string typeNameD = "rmdtype"; string typeNameS = "rmstype"; string typeNameSe = "rmsetype";
            // At most one field name changes per call. A missing or unknown inputType keeps every
            // rm name, and typeNameSe has no case, so it is always rmsetype.
            switch (inputType)   //判断来源
            {
                case "B": //客户销售分析, 客户回款分析 列表点击来此，编码给对应客户栏位
                    typeNameB = "rsbtype";
                    break;
                case "P": //商品销售统计   列表点击来此，编码给对应商品栏位
                    typeNameP = "rsptype";
                    break;
                case "K": //仓库销售分析   列表点击来此，编码给对应仓库栏位
                    typeNameK = "rsktype";
                    break;
                case "E": //人员销售分析   列表点击来此，编码给对应人员栏位
                    typeNameE = "rsetype";
                    break;
                case "D": //部门零售统计   列表点击来此，编码给对应部门栏位
                    typeNameD = "rsdtype";
                    break;
                case "S": //商店零售统计   列表点击来此，编码给对应商店栏位
                    typeNameS = "rsstype";
                    break;
                default:
                    break;
            }
            //业务类型参数
            billtypeobj["billType"] = "11,45,305,141,160";
            billtypeobj["billTypeName"] = "销售出库单,销售退货单,零售单,委托代销结算单,销售换货单";
            //其他基础类型参数
            base.Context["typeNameP"] = typeNameP;
            base.Context["typeNameB"] = typeNameB;
            base.Context["typeNameE"] = typeNameE;
            base.Context["typeNameK"] = typeNameK;
            base.Context["typeNameD"] = typeNameD;
            base.Context["typeNameS"] = typeNameS;
            base.Context["typeNameSe"] = typeNameSe;
            //来源参数
            billtypeobj["inputType"] = inputType;
            base.Context["SellBackObj"] = billtypeobj;  //设置转跳参数
        }
    }
}
