/*
 * Exposes a product grid with three editable number columns and two buttons. Each column's Change
 * event goes to its own CouponPtypeInfoAction handler, and the buttons go to doConfirm and
 * doCancel.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Coupon
{
    public class CouponPtypeInfoForm : Form
    {
        #region 设计器生成的代码
        internal XWGrid GridPtype;
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {

            this.GridPtype = this.GetControl<XWGrid>("GridPtype");

            XWNumberColumn __卍GridPtype卍xWNumberColumn1 = this.GetControl<XWNumberColumn>("__卍GridPtype卍xWNumberColumn1");

            XWNumberColumn __卍GridPtype卍xWNumberColumn2 = this.GetControl<XWNumberColumn>("__卍GridPtype卍xWNumberColumn2");

            XWNumberColumn __卍GridPtype卍xWNumberColumn3 = this.GetControl<XWNumberColumn>("__卍GridPtype卍xWNumberColumn3");

            Button __button1 = this.GetControl<Button>("__button1");

            Button __button2 = this.GetControl<Button>("__button2");

            var action = (CouponPtypeInfoAction)this.Action;

            // The column keys ending in 1, 2 and 3 feed doQtyChange, doCostPriceChange and
            // doCostTotalChange in turn, so swapping two keys above would swap which handler each
            // column calls.
            __卍GridPtype卍xWNumberColumn1.Change += action.doQtyChange;
            __卍GridPtype卍xWNumberColumn2.Change += action.doCostPriceChange;
            __卍GridPtype卍xWNumberColumn3.Change += action.doCostTotalChange;
            __button1.Click += action.doConfirm;
            __button2.Click += action.doCancel;

        }
        #endregion
    }
}
