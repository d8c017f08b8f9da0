/*
 * Binds the condition form's start and end date controls into internal fields and attaches the
 * action's doConfirm handler to the confirm button's Click event.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Stock {
    public class FactAccountStockDifferenceConditionForm : Form {
        internal DateEdit startdate;
        internal DateEdit enddate;

        protected override void InitializeAction() {
            startdate = GetControl<DateEdit>("startdate");
            enddate = GetControl<DateEdit>("enddate");
            Button confirmButton = GetControl<Button>("__button1");
            // The cast goes through object, so an Action of another type fails only at run time
            // with InvalidCastException.
            FactAccountStockDifferenceConditionAction action = (FactAccountStockDifferenceConditionAction)(object)Action;
            confirmButton.Click += action.doConfirm;
        }
    }
}
