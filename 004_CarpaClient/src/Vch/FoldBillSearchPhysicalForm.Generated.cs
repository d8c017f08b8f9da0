/*
 * Binds a bill search form's filters: a number, a voucher type, five selectors, summary text, a
 * date range and a SaveData check box. Only one button is wired, with its Click going to
 * FoldBillSearchPhysicalAction.DoOK. None of the filter controls get handlers here, so editing
 * them raises nothing in this method.
 */
namespace CarpaClient.Vch
{
    using System;
    using SelneFen.Vch;
    using Galbenia.Windows.Controls;
    using Primitives = Galbenia.Windows.Controls.Primitives;
    using GraspControls;
    
    
    public partial class FoldBillSearchPhysicalForm : Form
    {
        
        #pragma warning disable 169
    	internal TextEdit Number;
        internal DropDownEdit BillVchType;
        internal GraspXWSelectorEdit Btype;
        internal GraspXWSelectorEdit Etype;
        internal GraspXWSelectorEdit Dtype;
        internal GraspXWSelectorEdit Ktype;
        internal GraspXWSelectorEdit Ptype;
        internal TextEdit Summary;
        internal GraspDateEdit BeginDate;
        internal GraspDateEdit EndDate;
        internal CheckBox SaveData;
        #pragma warning restore 169

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
			this.Number = this.GetControl<Galbenia.Windows.Controls.TextEdit>("Number");
			this.BillVchType = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("BillVchType");
			this.Btype = this.GetControl<GraspXWSelectorEdit>("Btype");
			this.Etype = this.GetControl<GraspXWSelectorEdit>("Etype");
			this.Dtype = this.GetControl<GraspXWSelectorEdit>("Dtype");
			this.Ktype = this.GetControl<GraspXWSelectorEdit>("Ktype");
			this.Ptype = this.GetControl<GraspXWSelectorEdit>("Ptype");
			this.Summary = this.GetControl<Galbenia.Windows.Controls.TextEdit>("Summary");
			this.BeginDate = this.GetControl<GraspDateEdit>("BeginDate");
			this.EndDate = this.GetControl<GraspDateEdit>("EndDate");
			this.SaveData = this.GetControl<CheckBox>("SaveData");
			 // The search button is held in a local, not a field, so it stays reachable only
			 // through the DoOK handler attached below.
			 GraspButton __graspButton1 = this.GetControl<GraspButton>("__graspButton1");

            // The cast throws if Action is another type.
            FoldBillSearchPhysicalAction action = ((FoldBillSearchPhysicalAction)this.Action);
            __graspButton1.Click += action.DoOK;
        }
    }
}
