using Carpa.Collections;
using CarpaServer.Common.Proxy;

namespace CarpaClient
{
    /// <summary>
    /// 单据行的价格、成本计算：入库价、出库单位成本、生产物料入库价、销售取价、优惠类入库价、借出还回价。
    /// 页面在录入行时同步取值，计算在服务端做（CalculateDataServiceProxy）。
    /// </summary>
    public static class CalculateData
    {
        /// <summary>智能计算的入库价格（行的 ptypeid、ktypeid、unit …）。</summary>
        public static decimal GetInPutPrice(IHashObject data)
        {
            return new CalculateDataServiceProxy().GetInPutPrice(data);
        }

        /// <summary>出库的单位成本（ptypeid、ktypeid、ucode、qty、costmode）。</summary>
        public static decimal GetOnePCostTotal(IHashObject data)
        {
            return new CalculateDataServiceProxy().GetOnePCostTotal(data);
        }

        /// <summary>生产类单据物料的入库价格（物料的总成本）。</summary>
        public static decimal GetProduceInPutPrice(IHashObject data)
        {
            return new CalculateDataServiceProxy().GetProduceInPutPrice(data);
        }

        /// <summary>销售类单据取价：返回 traceprice、tracediscount、expandvalue。</summary>
        public static IHashObject DoSaleBillGetPrice(IHashObject data)
        {
            return new CalculateDataServiceProxy().DoSaleBillGetPrice(data);
        }

        /// <summary>优惠、归提等金额类的入库价：返回 returnvalue 与 tag。</summary>
        public static IHashObject GetComOthInPutPrice(IHashObject data)
        {
            return new CalculateDataServiceProxy().GetComOthInPutPrice(data);
        }

        /// <summary>借出还回的成本价（商品、往来单位）。</summary>
        public static decimal GetLendBackPrice(string ptypeid, string btypeid)
        {
            return new CalculateDataServiceProxy().GetLendBackPrice(ptypeid, btypeid);
        }
    }
}
