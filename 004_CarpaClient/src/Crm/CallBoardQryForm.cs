/*
 * Looks up a query form's text boxes, two date panels, a date range, a checkbox and a button, and
 * stores them in fields. It then sends only the button's click to DoOKClick on CallBoardQryAction.
 * The remaining controls get no handler here and are not read anywhere in this class.
 */
using System;
using GraspControls;

namespace CarpaClient.Crm
{
    public class CallBoardQryForm : Galbenia.Windows.Controls.Form
    {
        internal GraspControls.GraspTextEdit affid;

        internal GraspControls.GraspTextEdit senderer;

        internal GraspControls.GraspTextEdit subject;

        internal Galbenia.Windows.Controls.VPanel TimePanel;

        internal Galbenia.Windows.Controls.VPanel CreateTimePanel;

        internal GraspControls.GraspDateEdit CreateBeginDate;

        internal GraspControls.GraspDateEdit CreateEndDate;

        internal Galbenia.Windows.Controls.CheckBox SaveData;

        internal GraspControls.GraspButton SaveBtn;

        /// <summary>
        /// Needs this.Action to be a CallBoardQryAction, or the cast throws InvalidCastException.
        /// SaveBtn must be assigned before its Click is subscribed, or the subscription would
        /// dereference null.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.affid = base.GetControl<GraspControls.GraspTextEdit>("affid");
            this.senderer = base.GetControl<GraspControls.GraspTextEdit>("senderer");
            this.subject = base.GetControl<GraspControls.GraspTextEdit>("subject");
            this.TimePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("TimePanel");
            this.CreateTimePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("CreateTimePanel");
            this.CreateBeginDate = base.GetControl<GraspControls.GraspDateEdit>("CreateBeginDate");
            this.CreateEndDate = base.GetControl<GraspControls.GraspDateEdit>("CreateEndDate");
            this.SaveData = base.GetControl<Galbenia.Windows.Controls.CheckBox>("SaveData");
            this.SaveBtn = base.GetControl<GraspControls.GraspButton>("SaveBtn");
            CallBoardQryAction __action = ((CallBoardQryAction)(this.Action));

            #region 注册事件
            // This is the only handler attached, so pressing SaveBtn is the single action this
            // method wires on the form.
            this.SaveBtn.Click += __action.DoOKClick;
            #endregion
        }
    }
}
