/*
 * Loads the exchange statistics query's date range, sBtype selector and result grid into fields,
 * and attaches the one query button to QryExchangeStatAction.ShowData. Nothing else is subscribed.
 */
namespace CarpaClient.Buy
{
    using Galbenia.Windows.Controls;
    
    
    public class QryExchangeStatForm : Galbenia.Windows.Controls.Form
    {
#region This part of the code is maintained by the designer and should not be modified manually.
        /// <summary>
        /// startdate, enddate and sBtype carry no Change handlers here, so editing them alone does
        /// not call the action.
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit startdate;
        
        internal Galbenia.Windows.Controls.DateEdit enddate;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sBtype;
        
        internal Galbenia.Windows.Controls.XWGrid QryExchangeStatGrid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.sBtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sBtype");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.QryExchangeStatGrid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("QryExchangeStatGrid");
            QryExchangeStatAction action = ((QryExchangeStatAction)(this.Action));
            // ShowData is the only entry point this form gives to the action.
            __button1.Click += new System.EventHandler(action.ShowData);
        }
#endregion
    }
}
