#region using
using Galbenia.Windows.Controls;
#endregion

namespace CarpaClient.Base {
    public class SearchCurrencyForm : Form {
        internal XWGrid CurrencyList;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            CurrencyList = this.GetControl<XWGrid>("CurrencyList");
            Button __button1 = this.GetControl<Button>("__button1");
            SearchCurrencyAction action = (SearchCurrencyAction)Action;
            this.CurrencyList.RowDoubleClick += new System.EventHandler(action.doOk);
            __button1.Click += new System.EventHandler(action.doOk);
        }
    }
}
