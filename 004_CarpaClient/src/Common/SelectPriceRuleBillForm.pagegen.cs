/*
 * Fetches two selectors, three pairs of DateEdits, a RadioButtonList and a grid by name. It then
 * wires a query button, grid double-click and a confirm button to the action. Only the buttons and
 * the grid get handlers here; the date fields, selectors and RadioButtonList get none.
 */
namespace CarpaClient.Common {
    public class SelectPriceRuleBillForm : Galbenia.Windows.Controls.Form {
        internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
        internal Galbenia.Windows.Controls.XWSelectorEdit PriceTableSelect;
        internal Galbenia.Windows.Controls.DateEdit CheckStart;
        internal Galbenia.Windows.Controls.DateEdit CheckEnd;
        internal Galbenia.Windows.Controls.DateEdit CheckerStart;
        /// <summary>
        /// CheckerEnddate does not follow the Start/End naming of its neighbours. Renaming the
        /// field does not rename the page control, since the string below is what is looked up.
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit CheckerEnddate;
        internal Galbenia.Windows.Controls.DateEdit DeletedrStart;
        internal Galbenia.Windows.Controls.DateEdit DeletedrEnd;
        internal Galbenia.Windows.Controls.RadioButtonList State;
        internal Galbenia.Windows.Controls.XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.Subsite = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
            this.PriceTableSelect = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("PriceTableSelect");
            this.CheckStart = this.GetControl<Galbenia.Windows.Controls.DateEdit>("CheckStart");
            this.CheckEnd = this.GetControl<Galbenia.Windows.Controls.DateEdit>("CheckEnd");
            this.CheckerStart = this.GetControl<Galbenia.Windows.Controls.DateEdit>("CheckerStart");
            this.CheckerEnddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("CheckerEnddate");
            this.DeletedrStart = this.GetControl<Galbenia.Windows.Controls.DateEdit>("DeletedrStart");
            this.DeletedrEnd = this.GetControl<Galbenia.Windows.Controls.DateEdit>("DeletedrEnd");
            this.State = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("State");
            // __button1 and __button2 stay local and are reachable after this method only through
            // their Click subscriptions.
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            SelectPriceRuleBillAction action = (SelectPriceRuleBillAction)base.Action;
            __button1.Click += new System.EventHandler(action.doQuery);
            // The grid double-click and __button2 go to separate handlers, RowDoubleClick and
            // doConfirm.
            grid.RowDoubleClick += new System.EventHandler(action.RowDoubleClick);
            __button2.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
