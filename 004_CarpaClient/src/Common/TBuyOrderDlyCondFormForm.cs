/*
 * Builds a report filter window by binding its named controls: a radio list for the list type, a
 * panel of selector edits, and a date range with a save option. It also binds the same buy and
 * sale bill-type check boxes as the order filter page. TBuyOrderDlyCondFormAction handles three
 * events: Loaded, a change of list type, and the OK click.
 */
using CarpaClient.Common;
using System;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Common
{
    /// <summary>
    /// TBuyOrderDlyCondFormAction 编辑窗体生成类
    /// 进销存统计表过滤窗体
    /// </summary>
    public class TBuyOrderDlyCondFormForm : Form
    {
        internal VPanel RadioPanel;
        /// <summary>
        /// ListType is the only input whose change is wired here, to ListTypeChange; the selectors,
        /// dates and check boxes raise no handler from this form.
        /// </summary>
        internal RadioButtonList ListType;
        internal VPanel BaseTypePanel;
        internal GraspXWSelectorEdit Vtype;
        internal GraspXWSelectorEdit Ptype;
        internal GraspXWSelectorEdit Btype;
        internal GraspXWSelectorEdit Etype;
        internal GraspXWSelectorEdit Ktype;
        /// <summary>
        /// Ktype and Ktype2 are two separate selector edits, each looked up by its own name.
        /// </summary>
        internal GraspXWSelectorEdit Ktype2;
        internal GraspXWSelectorEdit Atype;
        internal GraspXWSelectorEdit Rtype;
        internal VPanel DataPanel;
        internal GraspDateEdit BeginDate;
        internal GraspDateEdit EndDate;
        internal CheckBox SaveData;
        internal VPanel ChoseBuyBill;
        internal CheckBox BillBuy;
        internal CheckBox BillBuySale;
        internal CheckBox BillBuySwitch;
        internal CheckBox BillBorrowBuy;
        internal CheckBox BillEntrustedBuy;
        internal VPanel ChoseSaleBill;
        internal CheckBox BillSale;
        internal CheckBox BillSaleSale;
        internal CheckBox BillSaleSwitch;
        internal CheckBox BillBorrowSale;
        internal CheckBox BillEntrustedSale;

        /// <summary>
        /// DebuggerNonUserCode makes the debugger treat this method as non-user code, so with Just
        /// My Code enabled it is stepped over.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            RadioPanel = GetControl<VPanel>("RadioPanel");
            ListType = GetControl<RadioButtonList>("ListType");
            BaseTypePanel = GetControl<VPanel>("BaseTypePanel");
            Vtype = GetControl<GraspXWSelectorEdit>("Vtype");
            Ptype = GetControl<GraspXWSelectorEdit>("Ptype");
            Btype = GetControl<GraspXWSelectorEdit>("Btype");
            Etype = GetControl<GraspXWSelectorEdit>("Etype");
            Ktype = GetControl<GraspXWSelectorEdit>("Ktype");
            Ktype2 = GetControl<GraspXWSelectorEdit>("Ktype2");
            Atype = GetControl<GraspXWSelectorEdit>("Atype");
            Rtype = GetControl<GraspXWSelectorEdit>("Rtype");
            DataPanel = GetControl<VPanel>("DataPanel");
            BeginDate = GetControl<GraspDateEdit>("BeginDate");
            EndDate = GetControl<GraspDateEdit>("EndDate");
            SaveData = GetControl<CheckBox>("SaveData");
            ChoseBuyBill = GetControl<VPanel>("ChoseBuyBill");
            BillBuy = GetControl<CheckBox>("BillBuy");
            BillBuySale = GetControl<CheckBox>("BillBuySale");
            BillBuySwitch = GetControl<CheckBox>("BillBuySwitch");
            BillBorrowBuy = GetControl<CheckBox>("BillBorrowBuy");
            BillEntrustedBuy = GetControl<CheckBox>("BillEntrustedBuy");
            ChoseSaleBill = GetControl<VPanel>("ChoseSaleBill");
            BillSale = GetControl<CheckBox>("BillSale");
            BillSaleSale = GetControl<CheckBox>("BillSaleSale");
            BillSaleSwitch = GetControl<CheckBox>("BillSaleSwitch");
            BillBorrowSale = GetControl<CheckBox>("BillBorrowSale");
            BillEntrustedSale = GetControl<CheckBox>("BillEntrustedSale");
            // The OK button lives only in this local, so its click subscription is the only thing
            // tying it to the action.
            GraspOkButton okButton = GetControl<GraspOkButton>("__graspOkButton1");
            // All controls are assigned before the action is cast and its handlers attached.
            // Moving a subscription above its GetControl call would dereference a null field and
            // throw.
            TBuyOrderDlyCondFormAction action = (TBuyOrderDlyCondFormAction)base.Action;
            base.Loaded += action.DoFormLoaded;
            ListType.Change += action.ListTypeChange;
            okButton.Click += action.DoOK;
        }
    }
}
