/*
 * Looks up four labels, a theme text box, a memo box and a save button, and sends the button's
 * click to DoSaveClick on CallInputAction. The labels and edit boxes get no handler here and are
 * only stored in fields.
 */
using System;
using GraspControls;

namespace CarpaClient.Crm
{
    public class CallInputForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.Label RelTime;

        internal Galbenia.Windows.Controls.Label Writer;

        internal Galbenia.Windows.Controls.Label lbID;

        internal Galbenia.Windows.Controls.Label lbAffid;

        internal GraspControls.GraspTextEdit Theme;

        internal GraspControls.GraspMemoEdit memAfftext;

        internal GraspControls.GraspButton SaveBtn;

        /// <summary>
        /// Needs this.Action to be a CallInputAction. Otherwise the cast throws
        /// InvalidCastException before SaveBtn is wired.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.RelTime = base.GetControl<Galbenia.Windows.Controls.Label>("RelTime");
            this.Writer = base.GetControl<Galbenia.Windows.Controls.Label>("Writer");
            this.lbID = base.GetControl<Galbenia.Windows.Controls.Label>("lbID");
            this.lbAffid = base.GetControl<Galbenia.Windows.Controls.Label>("lbAffid");
            this.Theme = base.GetControl<GraspControls.GraspTextEdit>("Theme");
            this.memAfftext = base.GetControl<GraspControls.GraspMemoEdit>("memAfftext");
            this.SaveBtn = base.GetControl<GraspControls.GraspButton>("SaveBtn");
            CallInputAction __action = ((CallInputAction)(this.Action));

            #region 注册事件
            this.SaveBtn.Click += __action.DoSaveClick;
            #endregion
        }
    }
}
