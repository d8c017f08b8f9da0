#pragma warning disable 1591
namespace CarpaClient.Custom
{
    public class CustomBaseEditForm : Galbenia.Windows.Controls.Form
    { 
        internal Galbenia.Windows.Controls.VPanel PanelTop;
        internal Galbenia.Windows.Controls.HPanel custom1Panel;
        internal Galbenia.Windows.Controls.HPanel custom2Panel;
        internal Galbenia.Windows.Controls.VPanel PanelBottom;
        internal Galbenia.Windows.Controls.HPanel PanelButton;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.PanelTop = this.GetControl<Galbenia.Windows.Controls.VPanel>("PanelTop");
            this.custom1Panel = this.GetControl<Galbenia.Windows.Controls.HPanel>("custom1Panel");
            this.custom2Panel = this.GetControl<Galbenia.Windows.Controls.HPanel>("custom2Panel");
            this.PanelBottom = this.GetControl<Galbenia.Windows.Controls.VPanel>("PanelBottom");
            this.PanelButton = this.GetControl<Galbenia.Windows.Controls.HPanel>("PanelButton");

            CustomBaseEditAction action = (CustomBaseEditAction)this.Action;
            this.Loading += new System.EventHandler(action.FormLoading);
        }
    }
}
#pragma warning restore 1591
