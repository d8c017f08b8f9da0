/*
 * Binds a condition chooser with a Ktype selector and three date modes, a day count, a month count
 * or a fixed date, each picked by its own radio button. All three radio buttons send Change to the
 * same DoRBChange handler. The OK button sends Click to DoOK.
 */
namespace CarpaClient.Report.ReportPage
{
    using System;
    using Galbenia.Windows.Controls;
    using Primitives = Galbenia.Windows.Controls.Primitives;
    using GraspControls;
    
    
    public partial class ChooseConditionForm : Form
    {
        #pragma warning disable 169
		internal Galbenia.Windows.Controls.VPanel BaseTypePanel;
		internal GraspXWSelectorEdit Ktype;
		internal Galbenia.Windows.Controls.VPanel DateTypePanel;
		internal RadioButton RBDay;
		internal NumberEdit Days;
		internal RadioButton RBMonth;
		internal NumberEdit Month;
		internal RadioButton RBDate;
		internal GraspDateEdit Date;
        #pragma warning restore 169

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
			this.BaseTypePanel = this.GetControl<VPanel>("BaseTypePanel");
			this.Ktype = this.GetControl<GraspXWSelectorEdit>("Ktype");
			this.DateTypePanel = this.GetControl<VPanel>("DateTypePanel");
			this.RBDay = this.GetControl<Galbenia.Windows.Controls.RadioButton>("RBDay");
			this.Days = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("Days");
			this.RBMonth = this.GetControl<RadioButton>("RBMonth");
			this.Month = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("Month");
			this.RBDate = this.GetControl<RadioButton>("RBDate");
			this.Date = this.GetControl<GraspDateEdit>("Date");
			 // The OK button is held only in a local and reaches the action solely through its
			 // Click handler.
			 GraspOkButton __graspOkButton1 = this.GetControl<GraspOkButton>("__graspOkButton1");

            ChooseConditionAction action = ((ChooseConditionAction)this.Action);
            // Sharing DoRBChange means the same method runs whichever of RBDay, RBMonth or RBDate
            // changes.
            this.RBDay.Change += action.DoRBChange;
            this.RBMonth.Change += action.DoRBChange;
			this.RBDate.Change += action.DoRBChange;
			__graspOkButton1.Click += action.DoOK;
        }
    }
}
