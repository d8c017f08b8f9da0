namespace CarpaClient.Account {
    public class ShouldPorRForm : Galbenia.Windows.Controls.Form {
    
        /// <summary>
        /// Filter 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit Filter;
        
        /// <summary>
        /// grid 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
                this.Filter = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Filter");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
                this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button __button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.Button __button4 = this.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            ShouldPorRAction action = ((ShouldPorRAction)(this.Action));
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new System.EventHandler(action.ShowData);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button2)).Click += new System.EventHandler(action.ShowList);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button3)).Click += new System.EventHandler(action.CheckAccount);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button4)).Click += new System.EventHandler(action.ShowDetail);
        }
    }
}
