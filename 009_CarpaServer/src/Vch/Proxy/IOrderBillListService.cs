// Written after J_SearchOrderBillBaseServiceProxy and CombinationSaleBillListServiceProxy: the calls of theirs that the
// order list handlers shared by their pages (004 CombinationSaleBillListAction<TForm, TService>) make.
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
    /// <summary>
    /// 订单列表服务(订单查询、组合品销售订单查询)共有的调用。
    /// </summary>
    public interface IOrderBillListService
    {
        /// <summary>批量执行／终止订单</summary>
        void BatchExecOrder(IList data, string stopreason, WebServiceSucceedEventHandler<IHashObject> onSuccess);

        /// <summary>检查订单是否允许编辑</summary>
        void IsOrderCanEdit(string billnumberid, WebServiceSucceedEventHandler<int> onSuccess);

        /// <summary>修改订单摘要</summary>
        void EditComment(IHashObject obj, WebServiceSucceedEventHandler onSuccess);
    }
}
