using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// 价格、成本计算服务：CarpaClient.CalculateData 以同步调用取入库价、出库成本、销售取价等。
    /// </summary>
    public class CalculateDataServiceProxy : PageServiceProxy
    {
        public CalculateDataServiceProxy()
            : base("CarpaServer/CarpaServer.Common.CalculateDataService.ajax")
        {
        }

        /// <summary>同步调用-智能计算的入库价格。</summary>
        public decimal GetInPutPrice(IHashObject data)
        {
            return Invoke<decimal>("GetInPutPrice", new HashObject(new[] { "data" }, new object[] { data }));
        }

        /// <summary>同步调用-按成本算法计算一笔出库的单位成本。</summary>
        public decimal GetOnePCostTotal(IHashObject data)
        {
            return Invoke<decimal>("GetOnePCostTotal", new HashObject(new[] { "data" }, new object[] { data }));
        }

        /// <summary>同步调用-生产（组装、拆分）物料的入库价格。</summary>
        public decimal GetProduceInPutPrice(IHashObject data)
        {
            return Invoke<decimal>("GetProduceInPutPrice", new HashObject(new[] { "data" }, new object[] { data }));
        }

        /// <summary>同步调用-销售类单据取价（traceprice、tracediscount、expandvalue）。</summary>
        public IHashObject DoSaleBillGetPrice(IHashObject data)
        {
            return Invoke<IHashObject>("DoSaleBillGetPrice", new HashObject(new[] { "data" }, new object[] { data }));
        }

        /// <summary>同步调用-优惠、归提等金额类的入库价（returnvalue、tag）。</summary>
        public IHashObject GetComOthInPutPrice(IHashObject data)
        {
            return Invoke<IHashObject>("GetComOthInPutPrice", new HashObject(new[] { "data" }, new object[] { data }));
        }

        /// <summary>同步调用-借出还回的成本价。</summary>
        public decimal GetLendBackPrice(string ptypeid, string btypeid)
        {
            return Invoke<decimal>("GetLendBackPrice", new HashObject(new[] { "ptypeid", "btypeid" }, new object[] { ptypeid, btypeid }));
        }
    }
}
