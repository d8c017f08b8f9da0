using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Other
{
    public class FrmPrintBillForm : Form
    {
        internal ButtonEdit Located;
        internal XWGrid Grid;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.Located = base.GetControl<ButtonEdit>("Located");
            this.Grid = base.GetControl<XWGrid>("Grid");
            CheckBoxColumn cl_Grid_checkBoxColumn1 = base.GetControl<CheckBoxColumn>("__卍Grid卍checkBoxColumn1");
            TextColumn cl_Grid_textColumn1 = base.GetControl<TextColumn>("__卍Grid卍textColumn1");
            TextColumn cl_Grid_textColumn2 = base.GetControl<TextColumn>("__卍Grid卍textColumn2");
            GraspControls.GraspButton cl___graspButton1 = base.GetControl<GraspControls.GraspButton>("__graspButton1");
            GraspControls.GraspButton cl___graspButton2 = base.GetControl<GraspControls.GraspButton>("__graspButton2");
            GraspControls.GraspButton cl___graspButton3 = base.GetControl<GraspControls.GraspButton>("__graspButton3");
            GraspControls.GraspButton cl___graspButton4 = base.GetControl<GraspControls.GraspButton>("__graspButton4");
            FrmPrintBillAction action = (FrmPrintBillAction)this.Action;
            base.Closing += action.DoFormClosing;
            this.Located.ButtonClick += action.DoFindClick;
            this.Grid.Change += action.DoCellEdit;
            cl_Grid_checkBoxColumn1.Change += action.DoControlChange;
            cl_Grid_textColumn1.Change += action.DoPasswordChanged;
            cl_Grid_textColumn2.Change += action.DoPasswordOKChanged;
            cl_Grid_textColumn2.EnterPress += action.DoEnterPress;
            cl___graspButton1.Click += action.DoAllSetClick;
            cl___graspButton2.Click += action.DoAllCancelClick;
            cl___graspButton3.Click += action.DoHelpClick;
            cl___graspButton4.Click += action.DoOkClick;
        }
    }
}
