/*
 * Gathers the hidden id and CreateDate values, the destroyDate editor, the destroyReson memo and
 * the OK button by name. The OK click runs Te_BankAccount_ClosedAction.doOk, and it is the only
 * event this form wires.
 */
using Galbenia.Windows.Controls;


namespace CarpaClient.Base
{
    public class Te_BankAccount_ClosedForm : Form
    {
        internal HiddenField id;
        internal HiddenField CreateDate;
        internal DateEdit destroyDate;
        internal MemoEdit destroyReson;
        internal Button btnOk;

        protected override void InitializeAction()
        {
            id = GetControl<HiddenField>("id");
            CreateDate = GetControl<HiddenField>("CreateDate");
            destroyDate = GetControl<DateEdit>("destroyDate");
            destroyReson = GetControl<MemoEdit>("destroyReson");
            btnOk = GetControl<Button>("btnOk");
            Te_BankAccount_ClosedAction action = (Te_BankAccount_ClosedAction)Action;
			btnOk.Click += action.doOk;
        }
    }
}
