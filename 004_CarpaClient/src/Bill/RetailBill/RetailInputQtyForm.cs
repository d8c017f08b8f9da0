/*
 * Binds two quantity inputs and two buttons. It sends key presses in both inputs to one DoKeyDown
 * handler and the Confirm click to DoConfirm on the RetailInputQtyAction.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using System.Windows.Controls;
using GraspControls;

namespace CarpaClient.Bill.RetailBill
{
    public class RetailInputQtyForm  : Form
    {
        internal Galbenia.Windows.Controls.NumberEdit qty;
        internal Galbenia.Windows.Controls.NumberEdit pgqty;
        internal GraspControls.GraspButton Confirm;
        /// <summary>
        /// CalBtn is looked up but gets no handler in this method.
        /// </summary>
        internal GraspControls.GraspCancelButton CalBtn;

        #region InitializeAction
        protected override void InitializeAction()
        {
            qty = GetControl<Galbenia.Windows.Controls.NumberEdit>("qty");
            pgqty = GetControl<Galbenia.Windows.Controls.NumberEdit>("pgqty");
            Confirm = GetControl<GraspControls.GraspButton>("Confirm");
            CalBtn = GetControl<GraspControls.GraspCancelButton>("CalBtn");

            var action = (RetailInputQtyAction)(this.Action);
            // Both number fields share DoKeyDown, so the same key handling applies whichever one
            // has focus.
            this.qty.KeyDown += action.DoKeyDown;
            this.pgqty.KeyDown += action.DoKeyDown;
            this.Confirm.Click += action.DoConfirm;
        }
        #endregion
    }
}
