/*
 * Looks up five number boxes and confirm and cancel buttons, then attaches change and focus events
 * to ModifyCommIniAction. Each number box has its own Change handler. Qty, Price and Total share
 * DoGotFocus. Total and CostTotal also react when focus leaves them. Cancel gets no handler here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Init
{
    public class ModifyCommIniForm : Galbenia.Windows.Controls.Form {
        internal Galbenia.Windows.Controls.NumberEdit Qty;
        internal Galbenia.Windows.Controls.NumberEdit Price;
        internal Galbenia.Windows.Controls.NumberEdit Total;
        internal Galbenia.Windows.Controls.NumberEdit CostPrice;
        internal Galbenia.Windows.Controls.NumberEdit CostTotal;
        internal GraspControls.GraspButton Confirm;
        internal Galbenia.Windows.Controls.CancelButton Cancel;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.Qty = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("Qty");
            this.Price = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("Price");
            this.Total = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("Total");
            this.CostPrice = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("CostPrice");
            this.CostTotal = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("CostTotal");
            this.Confirm = base.GetControl<GraspControls.GraspButton>("Confirm");
            this.Cancel = base.GetControl<Galbenia.Windows.Controls.CancelButton>("Cancel");
            ModifyCommIniAction __action = ((ModifyCommIniAction)(this.Action));

            #region 注册事件
            this.Qty.Change += __action.DoQtyChanged;
            // DoGotFocus is subscribed once per box, so it runs for whichever of Qty, Price or
            // Total receives focus. CostPrice and CostTotal have no GotFocus handler.
            this.Qty.GotFocus += __action.DoGotFocus;
            this.Price.Change += __action.DoPriceChanged;
            this.Price.GotFocus += __action.DoGotFocus;
            this.Total.Change += __action.DoTotalChanged;
            this.Total.GotFocus += __action.DoGotFocus;
            // Total and CostTotal have LostFocus handlers in addition to Change, so each is called
            // on every edit and once more when focus leaves the box. Qty, Price and CostPrice have
            // Change handlers only.
            this.Total.LostFocus += __action.DoTotalFoucseChanged;
            this.CostPrice.Change += __action.DoCostPriceChanged;
            this.CostTotal.Change += __action.DoCostTotalChanged;
            this.CostTotal.LostFocus += __action.DoCostTotalFoucseChanged;
            this.Confirm.Click += __action.DoConfirmClick;
            #endregion
        }
    }
}
