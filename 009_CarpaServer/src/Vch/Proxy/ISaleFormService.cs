// Written after SaleBillServiceProxy and SendPtypeBillServiceProxy: the calls of theirs that the sale forms' handlers shared on GoodsBillAction (004 Vch/GoodsBillAction.SaleForms) make.
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
    /// <summary>
    /// 销售单、发出商品出库单服务共有的调用(商品成本价、基本信息全名)。
    /// </summary>
    public interface ISaleFormService
    {
        /// <summary>同步调用-获取商品成本价格。</summary>
        string GetPtypeCostPrice(IHashObject param);

        /// <summary>同步调用-取基本信息的全名。</summary>
        string GetBaseFullName(string dbName, string etypeid);
    }
}
