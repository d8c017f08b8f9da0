/*
 * Fetches this form's labels, grid and OK button into internal fields and connects two events to
 * EnoughMinusTotalShowAction. Pressing Enter on a grid row goes to doRowEnterPress, and the OK
 * button goes to doConfirm. The labels get no handlers here and are exposed as internal fields for
 * other code in the assembly to read or set.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.PromoForBill
{
    public class EnoughMinusTotalShowForm : Form
    {
        internal TextLabel BillCode;
        internal TextLabel FullName;
        internal TextLabel CalculateStyle;
        internal TextLabel ReachCondition;
        internal XWGrid grid;
        internal TextLabel ReduceMoney;
        internal Button btnOK;

        protected override void InitializeAction()
        {
            BillCode = GetControl<TextLabel>("BillCode");
            FullName = GetControl<TextLabel>("FullName");
            CalculateStyle = GetControl<TextLabel>("CalculateStyle");
            ReachCondition = GetControl<TextLabel>("ReachCondition");
            grid = GetControl<XWGrid>("grid");
            ReduceMoney = GetControl<TextLabel>("ReduceMoney");
            btnOK = GetControl<Button>("btnOK");
            EnoughMinusTotalShowAction action = (EnoughMinusTotalShowAction)Action;
            grid.RowEnterPress += new EventHandler<System.ComponentModel.CancelEventArgs>(action.doRowEnterPress);
            btnOK.Click += new EventHandler(action.doConfirm);
        }
    }
}
