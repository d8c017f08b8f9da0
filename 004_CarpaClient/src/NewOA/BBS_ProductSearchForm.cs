/*
 * Attaches the single button's Click to doSel on BBS_ProductSearchAction; the button is not kept
 * in a field.
 */
using Galbenia.Windows.Controls;


namespace CarpaClient.NewOA
{
    public class BBS_ProductSearchForm : Form
    {
        public BBS_ProductSearchForm() { }
        protected override void InitializeAction()
        {
            Button button1 = GetControl<Button>("__button1");
            BBS_ProductSearchAction action = (BBS_ProductSearchAction)this.Action;
            button1.Click += new System.EventHandler(action.doSel);
        }

    }
}
