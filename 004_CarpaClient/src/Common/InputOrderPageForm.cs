/*
 * Fills the order filter page's fields with its named controls: a title, spacers, panels, a begin
 * and end date, a save option and two panels of buy and sale bill-type check boxes. Only two
 * events are wired. Loaded goes to DoOnLoaded and the OK button's click goes to DoOK on
 * InputOrderPageAction.
 */
using CarpaClient.Common;
using System;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Common
{
    /// <summary>
    /// InputOrderPageAction 编辑窗体生成类
    /// 输入订（销）货单的过滤条件
    /// </summary>
    public class InputOrderPageForm : Form
    {
        /// <summary>
        /// The fields are internal, so other code in the same assembly can read the chosen dates
        /// and check boxes once the form is built.
        /// </summary>
        internal Label TitleLable;
        internal VSpacer FirstSpace;
        internal VPanel BaseTypePanel;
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
        internal VSpacer SecondSpace;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            TitleLable = GetControl<Label>("TitleLable");
            FirstSpace = GetControl<VSpacer>("FirstSpace");
            BaseTypePanel = GetControl<VPanel>("BaseTypePanel");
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
            SecondSpace = GetControl<VSpacer>("SecondSpace");
            // The OK button is kept only in a local, so the click handler attached below is its
            // sole link to the action.
            GraspOkButton okButton = GetControl<GraspOkButton>("__graspOkButton1");
            // Casting to InputOrderPageAction throws InvalidCastException if the form's action is
            // of another type.
            InputOrderPageAction action = (InputOrderPageAction)base.Action;
            base.Loaded += action.DoOnLoaded;
            okButton.Click += action.DoOK;
        }
    }
}
