/*
 * Proxy whose only content is the BillSerialDealService endpoint path; it declares no operations
 * beyond those of PageServiceProxy.
 */
using Carpa.Collections;
using Carpa.Net;
/* 单据序列号汇总处理流程
 * 单据序列号汇总处理流程
 * 交易系统(Trade)->操作插件(Vch)->单据序列号汇总处理流程服务端
 */

namespace CarpaServer.Vch.Proxy {
    public class BillSerialDealServiceProxy : Carpa.Net.PageServiceProxy {
        public BillSerialDealServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.BillSerialDealService.ajax") {
        }
    }
}
