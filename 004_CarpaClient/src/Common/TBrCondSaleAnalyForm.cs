/*
 * Builds a sale-analysis condition form from two pairs of begin and end dates, a SaveData check
 * box and two panels of bill-type check boxes, ChoseBuyBill with five buy-side boxes and
 * ChoseSaleBill with five sale-side boxes. InitializeAction stores every control in an internal
 * field and attaches only two handlers: DoOnLoaded on Loaded and DoOK on the OK button. None of
 * the dates or check boxes has a handler of its own here, so their values take effect only through
 * code that reads these fields.
 */
namespace CarpaClient.Common
{
	using System.Windows.Controls;
	using System.Windows;
	using System.Windows.Ink;
	using System.Windows.Media.Animation;
	using System;
	using Galbenia.Windows.Controls;

    public class TBrCondSaleAnalyForm : Form
    {
        /// <summary>
        /// The field keeps the spelling Lable, the same as the lookup string below. Renaming the
        /// field therefore leaves that string as it is.
        /// </summary>
        internal Galbenia.Windows.Controls.Label Lable;
        internal VPanel BaseTypePanel;
        internal VPanel DataPanel;
        internal GraspControls.GraspDateEdit BeginDate;
        internal GraspControls.GraspDateEdit EndDate;
        internal Galbenia.Windows.Controls.CheckBox SaveData;
        internal VPanel DataPanel2;
        /// <summary>
        /// A second begin and end date pair sits beside the first. No handler is tied to either
        /// pair here, so which range is used is decided wherever the fields are read.
        /// </summary>
        internal GraspControls.GraspDateEdit BeginDate2;
        internal GraspControls.GraspDateEdit EndDate2;
        internal VPanel ChoseBuyBill;
        /// <summary>
        /// The buy-side boxes match the sale-side boxes one for one: BillBuy with BillSale,
        /// BillBuySale with BillSaleSale, BillBuySwitch with BillSaleSwitch, BillBorrowBuy with
        /// BillBorrowSale and BillEntrustedBuy with BillEntrustedSale.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox BillBuy;
        internal Galbenia.Windows.Controls.CheckBox BillBuySale;
        internal Galbenia.Windows.Controls.CheckBox BillBuySwitch;
        internal Galbenia.Windows.Controls.CheckBox BillBorrowBuy;
        internal Galbenia.Windows.Controls.CheckBox BillEntrustedBuy;
        internal VPanel ChoseSaleBill;
        internal Galbenia.Windows.Controls.CheckBox BillSale;
        internal Galbenia.Windows.Controls.CheckBox BillSaleSale;
        internal Galbenia.Windows.Controls.CheckBox BillSaleSwitch;
        internal Galbenia.Windows.Controls.CheckBox BillBorrowSale;
        internal Galbenia.Windows.Controls.CheckBox BillEntrustedSale;

        protected override void InitializeAction()
        {
            this.Lable = this.GetControl<Galbenia.Windows.Controls.Label>("Lable");
            this.BaseTypePanel = this.GetControl<VPanel>("BaseTypePanel");
            this.DataPanel = this.GetControl<VPanel>("DataPanel");
            this.BeginDate = this.GetControl<GraspControls.GraspDateEdit>("BeginDate");
            this.EndDate = this.GetControl<GraspControls.GraspDateEdit>("EndDate");
            this.SaveData = this.GetControl<Galbenia.Windows.Controls.CheckBox>("SaveData");
            this.DataPanel2 = this.GetControl<VPanel>("DataPanel2");
            this.BeginDate2 = this.GetControl<GraspControls.GraspDateEdit>("BeginDate2");
            this.EndDate2 = this.GetControl<GraspControls.GraspDateEdit>("EndDate2");
            this.ChoseBuyBill = this.GetControl<VPanel>("ChoseBuyBill");
            this.BillBuy = this.GetControl<Galbenia.Windows.Controls.CheckBox>("BillBuy");
            this.BillBuySale = this.GetControl<Galbenia.Windows.Controls.CheckBox>("BillBuySale");
            this.BillBuySwitch = this.GetControl<Galbenia.Windows.Controls.CheckBox>("BillBuySwitch");
            this.BillBorrowBuy = this.GetControl<Galbenia.Windows.Controls.CheckBox>("BillBorrowBuy");
            this.BillEntrustedBuy = this.GetControl<Galbenia.Windows.Controls.CheckBox>("BillEntrustedBuy");
            this.ChoseSaleBill = this.GetControl<VPanel>("ChoseSaleBill");
            this.BillSale = this.GetControl<Galbenia.Windows.Controls.CheckBox>("BillSale");
            this.BillSaleSale = this.GetControl<Galbenia.Windows.Controls.CheckBox>("BillSaleSale");
            this.BillSaleSwitch = this.GetControl<Galbenia.Windows.Controls.CheckBox>("BillSaleSwitch");
            this.BillBorrowSale = this.GetControl<Galbenia.Windows.Controls.CheckBox>("BillBorrowSale");
            this.BillEntrustedSale = this.GetControl<Galbenia.Windows.Controls.CheckBox>("BillEntrustedSale");

            // The confirm button is a GraspOkButton, not a plain GraspButton, and it is held in a
            // local only so DoOK can be attached.
            var graspOkButton1 = this.GetControl<GraspControls.GraspOkButton>("__graspOkButton1");

            #region event
            var action = (TBrCondSaleAnalyAction)this.Action;
            // This form subscribes to Loaded rather than Loading, so the action method hooked here
            // is DoOnLoaded.
            this.Loaded += new EventHandler(action.DoOnLoaded);
            graspOkButton1.Click += new EventHandler(action.DoOK);

            #endregion
                }
    }
}
