/*
 * Resolves a caption, an alarm grid and three alarm buttons by name, then hands the form's Loading
 * event, the grid's selection changes and each button click to WarningModifyDetailAction.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Other
{
    public class WarningModifyDetailForm : Form
    {
        internal Label Caption;
        internal XWGrid Grid;
        internal GraspButton CancleAlarm;
        internal GraspButton RegainAlarm;
        internal GraspButton DelayAlarm;

        protected override void InitializeAction()
        {
            Caption = GetControl<Label>("Caption");
            Grid = GetControl<XWGrid>("Grid");
            CancleAlarm = GetControl<GraspButton>("CancleAlarm");
            RegainAlarm = GetControl<GraspButton>("RegainAlarm");
            DelayAlarm = GetControl<GraspButton>("DelayAlarm");
            var action = (WarningModifyDetailAction)Action;
            Loading += action.DoLoading;
            // Each of the three buttons below has its own handler, separate from this grid
            // selection handler.
            Grid.SelectionChanged += action.DoSelectionChanged;
            CancleAlarm.Click += action.DoCancleAlarmClick;
            RegainAlarm.Click += action.DoRegainAlarmClick;
            DelayAlarm.Click += action.DoDelayAlarmClick;
        }
    }
}
