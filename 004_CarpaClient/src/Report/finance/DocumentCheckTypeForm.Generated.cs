/*
 * Binds a document check filter made of a period range with begin and end months, a date range and
 * a Signed check box, then routes clicks to a DocumentCheckTypeAction. The Period and Date check
 * boxes each have their own click handler. The OK button calls DoOK, while the edits and Signed
 * get no handlers here.
 */
namespace CarpaClient.Report.finance
{
    using System;
    using Galbenia.Windows.Controls;
    using Primitives = Galbenia.Windows.Controls.Primitives;
    using GraspControls;
    
    
    public partial class DocumentCheckTypeForm : Form
    {
        
        #pragma warning disable 169
    	internal Label TitleLable;
        internal CheckBox Period;
        internal DropDownEdit BeginMonth;
        internal DropDownEdit EndMonth;
        internal CheckBox Date;
        internal GraspDateEdit BeginDate;
        internal GraspDateEdit EndDate;
        internal CheckBox Signed;
        #pragma warning restore 169

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
			this.TitleLable = this.GetControl<Label>("TitleLable");
			this.Period = this.GetControl<CheckBox>("Period");
			this.BeginMonth = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("BeginMonth");
			this.EndMonth = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("EndMonth");
			this.Date = this.GetControl<CheckBox>("Date");
			this.BeginDate = this.GetControl<GraspDateEdit>("BeginDate");
			this.EndDate = this.GetControl<GraspDateEdit>("EndDate");
			this.Signed = this.GetControl<CheckBox>("Signed");
			 // The OK button is only a local, reachable through its Click handler alone.
			 GraspOkButton __graspOkButton1 = this.GetControl<GraspOkButton>("__graspOkButton1");

            DocumentCheckTypeAction action = ((DocumentCheckTypeAction)this.Action);
			this.Period.Click += action.OnPeriodClick;
            this.Date.Click += action.OnDateClick;
			__graspOkButton1.Click += action.DoOK;
        }
    }
}
