/*
 * Connects a small form to ProduceModelSelectorAction. InitializeAction looks up two text/selector
 * editors, a number editor, a grid and three buttons by their string keys and stores each in a
 * field. It then routes only the three button clicks to the action, which holds all of the
 * behaviour. No handler is attached to the editors or to the grid.
 */
using Galbenia.Windows.Controls;
namespace CarpaClient.Vch
{
    public class ProduceModelSelectorForm : Form
    {
        internal Galbenia.Windows.Controls.TextEdit modelName;
        internal Galbenia.Windows.Controls.XWSelectorEdit ptypeFullName;
        internal Galbenia.Windows.Controls.Button btnQuery;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.NumberEdit modelNum;
        internal Galbenia.Windows.Controls.Button btnUnite;
        internal Galbenia.Windows.Controls.Button btnDisassembly;

        #region InitializeAction

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.modelName = base.GetControl<Galbenia.Windows.Controls.TextEdit>("modelName");
            this.ptypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptypeFullName");
            this.btnQuery = base.GetControl<Galbenia.Windows.Controls.Button>("btnQuery");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.modelNum = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("modelNum");
            this.btnUnite = base.GetControl<Galbenia.Windows.Controls.Button>("btnUnite");
            this.btnDisassembly = base.GetControl<Galbenia.Windows.Controls.Button>("btnDisassembly");
            // The explicit cast throws InvalidCastException if Action holds any other type, so
            // this form works only paired with ProduceModelSelectorAction. The lookups above must
            // run first, because the subscriptions below read those fields.
            ProduceModelSelectorAction action = ((ProduceModelSelectorAction)(this.Action));
            this.btnQuery.Click += new System.EventHandler(action.doQuery);
            this.btnUnite.Click += new System.EventHandler(action.doUnite);
            this.btnDisassembly.Click += new System.EventHandler(action.doDisassembly);
        }
        #endregion
    }
}
