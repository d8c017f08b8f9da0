/*
 * Binds a search dialog to its action. Two date edits and an account selector are looked up by
 * name, and the unnamed button's click runs OnSearch.
 */
namespace CarpaClient.Teller
{
    using System;
    using System.Windows;
    using System.Windows.Browser;
    using CarpaClient;
    using Carpa.Silverlight;
    using Galbenia.Windows.Controls;
    
    public class Te_AccountInTransitInputForm : Form
    {
        internal DateEdit businessdate;
        internal DateEdit endbusinessdate;
        internal XWSelectorEdit bankaccount;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.businessdate = this.GetControl<DateEdit>("businessdate");
            this.endbusinessdate = this.GetControl<DateEdit>("endbusinessdate");
            this.bankaccount = this.GetControl<XWSelectorEdit>("bankaccount");
            // The button lives only in a local, since nothing here needs it after its click
            // handler is attached.
            Button button1 = this.GetControl<Button>("__button1");
            Te_AccountInTransitInputAction formAction = this.Action.As<Te_AccountInTransitInputAction>();
            button1.Click += formAction.OnSearch;
        }
        
        public Te_AccountInTransitInputForm()
        {
        }
    }
}
