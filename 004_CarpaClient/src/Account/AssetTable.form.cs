/*
 * Stores BranchGroup and AssetGrid in fields, then sends the three button clicks to
 * AssetTableAction's doConfirm, ShowHistory and Detail handlers. InitializeAction first looks up
 * every control, then casts the form's Action, and only then subscribes.
 */
namespace CarpaClient.Account
{
    using Galbenia.Windows.Controls;
    
    
    public class AssetTableForm : Galbenia.Windows.Controls.Form
    {
#region This part of the code is maintained by the designer and should not be modified manually.
        internal Galbenia.Windows.Controls.HPanel BranchGroup;
        
        internal Galbenia.Windows.Controls.XWGrid AssetGrid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.BranchGroup = this.GetControl<Galbenia.Windows.Controls.HPanel>("BranchGroup");
            // The buttons are held only as locals, so after this method nothing can reach them or
            // unsubscribe them through the form.
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.AssetGrid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("AssetGrid");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button __button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            AssetTableAction action = ((AssetTableAction)(this.Action));
            // Each += adds one more subscription, so if this method ran twice on the same form,
            // each click would run its handler twice.
            __button1.Click += new System.EventHandler(action.doConfirm);
            __button2.Click += new System.EventHandler(action.ShowHistory);
            __button3.Click += new System.EventHandler(action.Detail);
        }
#endregion
    }
}
