/*
 * Wires an inbox grid to BBS_PersonalInboxAction. Double-clicking a row runs doCheck, hovering
 * runs doRowMouseEnter and the per-row delete column runs doDel, while two buttons run batch
 * delete and add-mail.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Controls;


namespace CarpaClient.NewOA
{
    public class BBS_PersonalInboxForm : Form
    {
        internal XWGrid grid;

        public BBS_PersonalInboxForm() { }

        protected override void InitializeAction()
        {
            grid = GetControl<XWGrid>("grid");
            // The lookup key must match the column's registered name exactly, marker characters
            // included.
            RowDeleteColumn rowDeleteColumn1 = GetControl<RowDeleteColumn>("__卍grid卍rowDeleteColumn1");
            Button button1 = GetControl<Button>("__button1");
            Button button2 = GetControl<Button>("__button2");
            BBS_PersonalInboxAction action = (BBS_PersonalInboxAction)this.Action;

            grid.RowDoubleClick += new System.EventHandler(action.doCheck);
            grid.RowMouseEnter += new System.EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            rowDeleteColumn1.Click += new System.EventHandler<RowDeleteColumnClickEventArgs>(action.doDel);
            button1.Click += new System.EventHandler(action.doBatchDel);
            button2.Click += new System.EventHandler(action.doAddMail);
        }
    }
}
