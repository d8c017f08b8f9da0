/*
 * Binds a form with two grids to UserGroupManageAction. Both grids are exposed as fields but get
 * no events. The two buttons held in locals call doAdd and doDel.
 */
namespace CarpaClient.Service {
    using Galbenia.Windows.Controls;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    
    public class UserGroupManageForm : Form {
        
        internal XWGrid grid;
        internal XWGrid grid1;
        
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.grid = base.GetControl<XWGrid>("grid");
            Button __button1 = base.GetControl<Button>("__button1");
            // The lookups alternate between grids and buttons, but handlers are attached only
            // after every lookup has run.
            this.grid1 = base.GetControl<XWGrid>("grid1");
            Button __button2 = base.GetControl<Button>("__button2");
            UserGroupManageAction action = ((UserGroupManageAction)(this.Action));
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new System.EventHandler(action.doAdd);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button2)).Click += new System.EventHandler(action.doDel);
        }
    }
}
