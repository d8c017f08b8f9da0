/*
 * Builds a date-choice dialog from a rblDateLimit radio list, a customTime panel and start and end
 * date editors. A change of the radio selection calls DateSelectChange, and the OK button calls
 * btnOK on DateSelectAction. The panel and date editors are only stored here, with no handlers of
 * their own.
 */
#pragma warning disable 1591

namespace CarpaClient.vch
{
    
    
    /// <summary>
    /// DateSelectForm
    /// </summary>
    public class DateSelectForm : global::Galbenia.Windows.Controls.Form
    {
        
        internal global::Galbenia.Windows.Controls.RadioButtonList rblDateLimit;
        
        internal global::Galbenia.Windows.Controls.HPanel customTime;
        
        internal global::Galbenia.Windows.Controls.DateEdit dtStartDate;
        
        internal global::Galbenia.Windows.Controls.DateEdit dtEndDate;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.rblDateLimit = this.GetControl<global::Galbenia.Windows.Controls.RadioButtonList>("rblDateLimit");
            this.customTime = this.GetControl<global::Galbenia.Windows.Controls.HPanel>("customTime");
            this.dtStartDate = this.GetControl<global::Galbenia.Windows.Controls.DateEdit>("dtStartDate");
            this.dtEndDate = this.GetControl<global::Galbenia.Windows.Controls.DateEdit>("dtEndDate");
            // The OK button is fetched as an OkButton, not a plain Button, and is kept only as a
            // local.
            global::Galbenia.Windows.Controls.OkButton __okButton1 = this.GetControl<global::Galbenia.Windows.Controls.OkButton>("__okButton1");
            // A direct cast: an Action of another type throws InvalidCastException here.
            DateSelectAction __action = ((DateSelectAction)(this.Action));
            // The radio list is read from a field assigned above, so this line must stay after its
            // lookup or it throws NullReferenceException.
            this.rblDateLimit.Change += __action.DateSelectChange;
            __okButton1.Click += __action.btnOK;
        }
    }
}

#pragma warning restore 1591
