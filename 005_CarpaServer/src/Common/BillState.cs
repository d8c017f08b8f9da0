/*
 * Bill status codes, marked WebType. Some values mean different things for different bill kinds,
 * as the inline notes say. The numbers run 0 to 15 with no gaps.
 */
using Galbenia.Web.Ajax;

namespace CarpaServer.Common
{
    /// <summary>
    /// 单据状态
    /// </summary>
    [WebType]
    public enum BillState
    {
        /// <summary>
        /// 0 is also the enum default, so an unset BillState reads as PassVch.
        /// </summary>
        PassVch = 0,//已审核
        Auditing = 1,//未审核
        RedBill = 2,//已红冲
        OrderDone = 3,//已转履
        OrderEnd = 4,//结案(现金费用单，发票单)
        OrderUsing = 5, //转应费(电话，汽修,发票单),转应收(零售)
        OrderBuildSale = 6, //转单构建销售单
        IncludeFile = 7, //附件预归档
        InText = 8, //入库附件
        StopBuy = 9, //暂停采购
        PtypeStop = 10,//停用配件 or 代保管费证件是否已开具
        CompleteTotal = 11,//完整扣发
        /// <summary>
        /// Checked as "nonzero means handled" rather than by equality.
        /// </summary>
        Solved = 12,//是否已经处理(记账凭证保存时使用，处理!=0 表示已经处理,结账检验)
        SateNull = 13,//订单是否行已经关闭
        Tally = 14,//是否已经记账 采购价格调整单

        ReCheck = 15,//滞销货物滞销管理登记明细单（滞销天数大于等于滞销天数到库存系数）
    }
}
