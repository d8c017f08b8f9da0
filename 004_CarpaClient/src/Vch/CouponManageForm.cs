/*
 * Connects a coupon management grid and three buttons to CouponManageAction. InitializeAction
 * fetches the grid into a field and the buttons into locals, then subscribes the handlers.
 * Double-clicking a grid row and clicking the first button both call doShowBill, so either one
 * opens the same path.
 */
namespace CarpaClient.Vch
{
    using Carpa.Silverlight;
    using Carpa.Silverlight.Framework;
    using Galbenia.Windows.Controls;
    using CarpaClient;
    using System;
    using System.Diagnostics;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    public class CouponManageForm : Form
    {
        internal XWGrid grid;

        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            grid = GetControl<XWGrid>("grid");
            Galbenia.Windows.Controls.Button showBillButton = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button invalidButton = GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button validButton = GetControl<Galbenia.Windows.Controls.Button>("__button3");
            CouponManageAction action = (CouponManageAction)base.Action;
            grid.RowDoubleClick += action.doShowBill;
            // Each time the mouse enters a grid row, doRowMouseEnter is called.
            grid.RowMouseEnter += action.doRowMouseEnter;
            showBillButton.Click += action.doShowBill;
            invalidButton.Click += action.doInvalid;
            validButton.Click += action.doValid;
        }

        public CouponManageForm()
        {
        }
    }
}
