/*
 * Binds a start date editor, an end date editor and an OK button, whose Click goes to
 * DateTimeFilterAction.doConfirm; the dates are kept in internal fields and get no handlers of
 * their own.
 */
using System;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.Common
{
    public class DateTimeFilterForm : global::Galbenia.Windows.Controls.Form
    {
        internal DateEdit StartDate;
        internal DateEdit EndDate;
        internal Button btnOk;

        protected override void InitializeAction()
        {
            this.StartDate = GetControl<DateEdit>("StartDate");
            this.EndDate = GetControl<DateEdit>("EndDate");
            this.btnOk = GetControl<Button>("btnOk");
            DateTimeFilterAction action =
                (DateTimeFilterAction)Action;
            this.btnOk.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
