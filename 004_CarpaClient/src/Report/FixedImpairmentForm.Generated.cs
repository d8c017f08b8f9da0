/*
 * Binds the fixed-asset impairment form's selectors, text fields and number fields, then wires
 * three of them to a FixedImpairmentAction. Only Impairment has a Change handler; OriginalValue,
 * AccumulateDepreciation, Residual, ImpairmentTotal and Netvalue are looked up without handlers,
 * so edits to them raise nothing here. ShowVoucher and Submit call DoShowVoucher and DoOk.
 */
namespace CarpaClient.Report
{
    using System;
    using Galbenia.Windows.Controls;
    using Primitives = Galbenia.Windows.Controls.Primitives;
    using GraspControls;
    
    
    public partial class FixedImpairmentForm : Form
    {
        
        #pragma warning disable 169
    	internal GraspXWSelectorEdit FixedAssetsCode;
        internal GraspTextEdit FixedAssetsName;
        internal NumberEdit OriginalValue;
        internal NumberEdit AccumulateDepreciation;
        internal NumberEdit Residual;
        internal NumberEdit ImpairmentTotal;
        internal NumberEdit Netvalue;
        internal NumberEdit Impairment;
        internal GraspXWSelectorEdit Atype;
        internal GraspXWSelectorEdit Ftype;
        internal GraspTextEdit Comment;
        internal GraspButton ShowVoucher;
        internal GraspButton Submit;
        #pragma warning restore 169

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
			this.FixedAssetsCode = this.GetControl<GraspXWSelectorEdit>("FixedAssetsCode");
			this.FixedAssetsName = this.GetControl<GraspTextEdit>("FixedAssetsName");
			this.OriginalValue = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("OriginalValue");
			this.AccumulateDepreciation = this.GetControl<NumberEdit>("AccumulateDepreciation");
			this.Residual = this.GetControl<NumberEdit>("Residual");
			this.ImpairmentTotal = this.GetControl<NumberEdit>("ImpairmentTotal");
			this.Netvalue = this.GetControl<NumberEdit>("Netvalue");
			this.Impairment = this.GetControl<NumberEdit>("Impairment");
			this.Atype = this.GetControl<GraspXWSelectorEdit>("Atype");
			this.Ftype = this.GetControl<GraspXWSelectorEdit>("Ftype");
			this.Comment = this.GetControl<GraspTextEdit>("Comment");
			this.ShowVoucher = this.GetControl<GraspButton>("ShowVoucher");
			this.Submit = this.GetControl<GraspButton>("Submit");

            // The cast throws if Action is not a FixedImpairmentAction; Impairment must be set
            // above or attaching its Change handler would fail.
            FixedImpairmentAction action = ((FixedImpairmentAction)this.Action);
            this.Impairment.Change += action.ImpairmentChange;
            this.ShowVoucher.Click += action.DoShowVoucher;
			this.Submit.Click += action.DoOk;
        }
    }
}
