// Written after ContinuousBillPrintAction, whose page has the same controls: both derive from BillPrintPageAction.
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 订单打印页(~/Vch/OrderBillPrint.gaml, OrderBillPrintService)：同单据连续打印页，RetailRun 中的单据页
    /// 按 billnumberids 依次载入打印。
    /// </summary>
    public class OrderBillPrintAction : BillPrintPageAction<OrderBillPrintForm, OrderBillPrintServiceProxy>
    {
        public OrderBillPrintAction(OrderBillPrintForm form)
            : base(form)
        {
        }

        public OrderBillPrintAction()
        {
        }

        protected override OrderBillPrintForm CreateForm()
        {
            return GamlReader.LoadForm<OrderBillPrintForm>("Vch/OrderBillPrint.gaml");
        }

        protected override HiddenField BillTypeField { get { return Form.billtype; } }

        protected override HiddenField BillNumberIdsField { get { return Form.billnumberids; } }

        protected override Run RetailRun { get { return Form.RetailRun; } }
    }
}
