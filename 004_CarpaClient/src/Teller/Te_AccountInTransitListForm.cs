/*
 * Binds a list form's grid and two buttons to the action. InitializeAction fetches them by name,
 * casts Action to Te_AccountInTransitListAction, and routes modify clicks to DoModify and delete
 * clicks to DoDelete.
 */
namespace CarpaClient.Teller
{
    using Galbenia.Windows.Controls;
    using System;

    public class Te_AccountInTransitListForm : Form
    {
        internal XWGrid grid;
        internal Button modify;
        internal Button delete;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.grid = base.GetControl<XWGrid>("grid");
            this.modify = base.GetControl<Button>("modify");
            this.delete = base.GetControl<Button>("delete");

            Te_AccountInTransitListAction action = (Te_AccountInTransitListAction) this.Action;
            this.modify.Click += new EventHandler(action.DoModify);
            this.delete.Click += new EventHandler(action.DoDelete);
        }
    }
}
