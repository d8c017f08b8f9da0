/*
 * Loads the sale plan editor's name, begin date, end date and comment into internal fields, and
 * sends the one button's click to SalePlanEditAction.doSave. None of the edits is subscribed, so
 * the only thing that calls the action is that click.
 */
namespace CarpaClient.SalePlan
{
    using Galbenia.Windows.Controls;
    
    
    public class SalePlanEditForm : Galbenia.Windows.Controls.Form
    {
#region This part of the code is maintained by the designer and should not be modified manually.
        internal Galbenia.Windows.Controls.TextEdit nSalePlanName;
        
        internal Galbenia.Windows.Controls.DateEdit nSalePlanBeginDate;
        
        internal Galbenia.Windows.Controls.DateEdit nSalePlanEndDate;
        
        internal Galbenia.Windows.Controls.MemoEdit nComment;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            // Because the fields are internal, code elsewhere in the assembly can read the entered
            // values through the form.
            this.nSalePlanName = this.GetControl<Galbenia.Windows.Controls.TextEdit>("nSalePlanName");
            this.nSalePlanBeginDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("nSalePlanBeginDate");
            this.nSalePlanEndDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("nSalePlanEndDate");
            this.nComment = this.GetControl<Galbenia.Windows.Controls.MemoEdit>("nComment");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // The cast has to succeed before doSave can be attached.
            SalePlanEditAction action = ((SalePlanEditAction)(this.Action));
            __button1.Click += new System.EventHandler(action.doSave);
        }
#endregion
    }
}
