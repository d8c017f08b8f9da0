/*
 * Binds the bank card selector's hidden field, filter box, grid and two unnamed buttons. Filtering
 * and selection events go to BankCardSelectorAction.
 */
using System.Windows;
using System.Windows.Ink;
using Carpa.Silverlight;
using CarpaClient;
using Galbenia.Windows.Controls;

namespace CarpaClient.Common
{
    public class BankCardSelectorForm : Form
    {
        internal HiddenField mAty;
        internal TextEdit filter;
        internal XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.mAty = base.GetControl<HiddenField>("mAty");
            this.filter = base.GetControl<TextEdit>("filter");
            Button button1 = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            Button button2 = base.GetControl<Button>("__button2");
            BankCardSelectorAction action = (BankCardSelectorAction)base.Action;
            // Enter in the filter box and a click on button1 both call doFilter.
            this.filter.EnterPress += new System.EventHandler<EnterPressEventArgs>(action.doFilter);
            button1.Click += new System.EventHandler(action.doFilter);
            // Double-clicking a row and clicking button2 go to different handlers, doRowDblClick
            // and doBtnSelectClick.
            this.grid.RowDoubleClick += new System.EventHandler(action.doRowDblClick);
            button2.Click += new System.EventHandler(action.doBtnSelectClick);
        }
    }
}
