/*
 * Fetches the header, grid, total and logistics controls of a WdShop exception-order form into
 * fields and wires two events to WdExceptionOrderDealAction. Only a change on the Stock selector
 * and a click on the doOk button reach the action. Every other field is assigned here and left for
 * other code to read or fill. The Button field doOk and the action's handler doOk share a name but
 * are distinct members of different classes.
 */
namespace CarpaClient.WdShop
{
    using Carpa.Silverlight;
    using Carpa.Silverlight.Framework;
    using Galbenia.Windows.Controls;
    using CarpaClient;
    using CarpaClient.Sale;
    using CarpaClient.Vch;
    using System;
    using System.Diagnostics;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    public class WdExceptionOrderDealForm : Form
    {
        internal Galbenia.Windows.Controls.Label lblTitle;
        internal VPanel FlowPanelParent;
        internal TextEdit billtype;
        internal TextEdit wdname;
        internal DateEdit BillDate;
        internal TextEdit BillCode;
        internal XWSelectorEdit Stock;
        internal XWSelectorEdit Employee;
        internal XWGrid grid;
        internal NumberEdit TotalInmoney;
        internal TextEdit WayBillcode;
        internal XWSelectorEdit Tel;
        internal NumberEdit LogisticFee;
        internal Galbenia.Windows.Controls.Button doOk;

        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            lblTitle = GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
            FlowPanelParent = GetControl<VPanel>("FlowPanelParent");
            billtype = GetControl<TextEdit>("billtype");
            wdname = GetControl<TextEdit>("wdname");
            BillDate = GetControl<DateEdit>("BillDate");
            BillCode = GetControl<TextEdit>("BillCode");
            this.Stock = GetControl<XWSelectorEdit>("Stock");
            Employee = GetControl<XWSelectorEdit>("Employee");
            grid = GetControl<XWGrid>("grid");
            TotalInmoney = GetControl<NumberEdit>("TotalInmoney");
            WayBillcode = GetControl<TextEdit>("WayBillcode");
            Tel = GetControl<XWSelectorEdit>("Tel");
            LogisticFee = GetControl<NumberEdit>("LogisticFee");
            doOk = GetControl<Galbenia.Windows.Controls.Button>("doOk");
            // The cast throws InvalidCastException if Action is not a WdExceptionOrderDealAction.
            // The lookups before it have already assigned all fields.
            WdExceptionOrderDealAction action = (WdExceptionOrderDealAction)base.Action;
            // Changing the selected Stock value calls doSaleKtypeChange. No other selector or edit
            // on this form notifies the action.
            this.Stock.Change += action.doSaleKtypeChange;
            doOk.Click += action.doOk;
        }

        public WdExceptionOrderDealForm()
        {
        }
    }
}
