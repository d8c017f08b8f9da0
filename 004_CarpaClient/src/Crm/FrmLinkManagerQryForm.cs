/*
 * Binds the contact query form by fetching text, dropdown and date filter controls by layout name.
 * It wires only two events to the query action: the ShowTimeData checkbox and the save button.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Crm
{
    public class FrmLinkManagerQryForm : Form
    {
        internal GraspTextEdit name;
        internal GraspTextEdit usercode;
        internal DropDownEdit sex;
        internal GraspTextEdit duty;
        internal GraspTextEdit diploma;
        internal GraspTextEdit clientid;
        internal ButtonEdit unitname;
        internal CheckBox ShowTimeData;
        internal VPanel TimePanel;
        internal VPanel CreateTimePanel;
        internal GraspDateEdit CreateBeginDate;
        internal GraspDateEdit CreateEndDate;
        internal VPanel BirthTimePanel;
        internal GraspDateEdit BirthBeginDate;
        internal GraspDateEdit BirthEndDate;
        internal GraspButton SaveBtn;

        protected override void InitializeAction()
        {
            name = GetControl<GraspTextEdit>("name");
            usercode = GetControl<GraspTextEdit>("usercode");
            sex = GetControl<DropDownEdit>("sex");
            duty = GetControl<GraspTextEdit>("duty");
            diploma = GetControl<GraspTextEdit>("diploma");
            clientid = GetControl<GraspTextEdit>("clientid");
            unitname = GetControl<ButtonEdit>("unitname");
            // ShowTimeData is subscribed through Click, not Change, so DoQueryChange runs when the
            // box is clicked.
            ShowTimeData = GetControl<CheckBox>("ShowTimeData");
            // The time panels and their begin and end date pairs for creation and birth dates are
            // only fetched here; nothing in this method subscribes to them.
            TimePanel = GetControl<VPanel>("TimePanel");
            CreateTimePanel = GetControl<VPanel>("CreateTimePanel");
            CreateBeginDate = GetControl<GraspDateEdit>("CreateBeginDate");
            CreateEndDate = GetControl<GraspDateEdit>("CreateEndDate");
            BirthTimePanel = GetControl<VPanel>("BirthTimePanel");
            BirthBeginDate = GetControl<GraspDateEdit>("BirthBeginDate");
            BirthEndDate = GetControl<GraspDateEdit>("BirthEndDate");
            SaveBtn = GetControl<GraspButton>("SaveBtn");
            // The cast throws InvalidCastException if the form holds an action of another type.
            FrmLinkManagerQryAction action = (FrmLinkManagerQryAction)Action;
            ShowTimeData.Click += action.DoQueryChange;
            SaveBtn.Click += action.DoOKClick;
        }

        public FrmLinkManagerQryForm()
        {

        }
    }
}
