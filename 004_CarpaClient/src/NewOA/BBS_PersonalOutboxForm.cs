/*
 * Wires the outbox grid the same way as the inbox: grid double-click, row hover, per-row delete,
 * batch delete and add-mail all go to matching handlers on BBS_PersonalOutboxAction.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.NewOA
{
    public class BBS_PersonalOutboxForm : Form
    {
        internal XWGrid grid;

        public BBS_PersonalOutboxForm() { }

        protected override void InitializeAction()
        {
            grid = GetControl<XWGrid>("grid");
            RowDeleteColumn rowDeleteColumn1 = GetControl<RowDeleteColumn>("__卍grid卍rowDeleteColumn1");
            Button button1 = GetControl<Button>("__button1");
            Button button2 = GetControl<Button>("__button2");
            // An Action of the wrong type makes this cast throw before any handler is attached,
            // which leaves the grid and buttons inert.
            BBS_PersonalOutboxAction action = (BBS_PersonalOutboxAction)this.Action;

            grid.RowDoubleClick += new System.EventHandler(action.doCheck);
            grid.RowMouseEnter += new System.EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            rowDeleteColumn1.Click += new System.EventHandler<RowDeleteColumnClickEventArgs>(action.doDel);
            button1.Click += new System.EventHandler(action.doBatchDel);
            button2.Click += new System.EventHandler(action.doAddMail);
        }
    }
}
