/*
 * Binds this form's text boxes, panels, date editors, check box and button to fields. Its only
 * wired event, the SaveBtn click, goes to DoOKClick on a CrmScheduleQtyAction. Every other control
 * has no handler here and remains reachable as an internal field.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;
using CarpaClient;

using Form = Galbenia.Windows.Controls.Form;

namespace CarpaClient.Crm
{
    public class CrmScheduleQtyForm : Form
    {
        //初始化方法*
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            /// Start-UIMapper Generate Code ID0248152196#
            subject = GetControl<GraspTextEdit>("subject");
            caltext = GetControl<GraspTextEdit>("caltext");
            TimePanel = GetControl<VPanel>("TimePanel");
            CreateTimePanel = GetControl<VPanel>("CreateTimePanel");
            CreateBeginDate = GetControl<GraspDateEdit>("CreateBeginDate");
            CreateEndDate = GetControl<GraspDateEdit>("CreateEndDate");
            // SaveData is only looked up here; this method never reads its checked state.
            SaveData = GetControl<Galbenia.Windows.Controls.CheckBox>("SaveData");
            SaveBtn = GetControl<GraspButton>("SaveBtn");
            // The cast throws InvalidCastException when Action is another type, so in that case
            // DoOKClick is never attached.
            var formAction = (CrmScheduleQtyAction)Action;
            this.SaveBtn.Click += formAction.DoOKClick;
            /// -
        }
        /// Start-UIMapper Generate Code ID0248152196@
        internal GraspControls.GraspTextEdit subject;
        internal GraspControls.GraspTextEdit caltext;
        internal Galbenia.Windows.Controls.VPanel TimePanel;
        internal Galbenia.Windows.Controls.VPanel CreateTimePanel;
        internal GraspControls.GraspDateEdit CreateBeginDate;
        internal GraspControls.GraspDateEdit CreateEndDate;
        internal Galbenia.Windows.Controls.CheckBox SaveData;
        internal GraspControls.GraspButton SaveBtn;
        // End-UIMapper Generate Code ID0248152196
    }
}
