using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.QP.Pose
{
    /// <summary>
    /// 小票流水查询条件 (PosFlowReceiptQueryAction): the period with its times, and whether the
    /// times are business or bill times (two boxes that the action keeps exclusive); __button1
    /// confirms.
    /// </summary>
    public class PosFlowReceiptQueryForm : Form
    {
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal TimeEdit starttime;
        internal TimeEdit endtime;
        internal CheckBox ByBuisnessTime;
        internal CheckBox ByBillTime;

        protected override void InitializeAction()
        {
            startdate = GetControl<DateEdit>("startdate");
            enddate = GetControl<DateEdit>("enddate");
            starttime = GetControl<TimeEdit>("starttime");
            endtime = GetControl<TimeEdit>("endtime");
            ByBuisnessTime = GetControl<CheckBox>("ByBuisnessTime");
            ByBillTime = GetControl<CheckBox>("ByBillTime");
            Button confirmButton = GetControl<Button>("__button1");
            PosFlowReceiptQueryAction action = (PosFlowReceiptQueryAction)Action;
            ByBuisnessTime.Change += action.OnBuisnessTimeChange;
            ByBillTime.Change += action.OnBillTimeChange;
            confirmButton.Click += action.doConfirm;
        }
    }
}
