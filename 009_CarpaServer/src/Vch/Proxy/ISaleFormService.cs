// Written after SaleBillServiceProxy and SendPtypeBillServiceProxy: the calls of theirs that the sale forms' handlers shared on GoodsBillAction (004 Vch/GoodsBillAction.SaleForms, Vch/GoodsBillAction.LoadSaleOrder) make.
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
    /// <summary>
    /// 销售单、发出商品出库单服务共有的调用(商品成本价、基本信息全名、调入订单)。
    /// </summary>
    public interface ISaleFormService
    {
        /// <summary>同步调用-获取商品成本价格。</summary>
        string GetPtypeCostPrice(IHashObject param);

        /// <summary>同步调用-取基本信息的全名。</summary>
        string GetBaseFullName(string dbName, string etypeid);

        /// <summary>异步调用-调入订单。</summary>
        void LoadOrderBill(IList data, WebServiceSucceedEventHandler<IList> onSuccess);

        /// <summary>同步调用-载入订单时重新取单据编号。</summary>
        IHashObject SaleLoadOrderReGetBillCode(IHashObject bill);

        /// <summary>同步调用-经手人是否已经删除。</summary>
        bool ValidEtypeIsDelete(string etypeid);
    }
}
