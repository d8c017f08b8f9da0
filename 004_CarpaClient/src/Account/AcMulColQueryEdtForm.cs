/*
 * Looks up this form's selectors, text and memo boxes, drop-down, grid, check box and buttons by
 * name, then routes their events to handlers on AcMulColQueryEdtAction. Controls kept in internal
 * fields stay reachable after setup. The grid's selector column and the cast action are locals,
 * used only for wiring. Each control is fetched before its events are subscribed, and the action
 * is cast before any subscription.
 */
#pragma warning disable 1591

namespace CarpaClient.Account {
    
    public class AcMulColQueryEdtForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.XWSelectorEdit StypeId;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit atypeid;
        
        internal Galbenia.Windows.Controls.TextEdit accountname;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit cid;
        
        internal Galbenia.Windows.Controls.DropDownEdit ascid;
        
        internal Galbenia.Windows.Controls.Button btnSort;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.CheckBox ispublic;
        
        internal Galbenia.Windows.Controls.MemoEdit comment;
        
        internal Galbenia.Windows.Controls.Button btnOK;

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this method, which fills the fields and
        /// attaches handlers in one pass.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.StypeId = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("StypeId");
            this.atypeid = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("atypeid");
            this.accountname = this.GetControl<Galbenia.Windows.Controls.TextEdit>("accountname");
            this.cid = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("cid");
            this.ascid = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("ascid");
            this.btnSort = this.GetControl<Galbenia.Windows.Controls.Button>("btnSort");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The selector column is held only in a local, because only its ButtonClick and
            // EnterPress subscriptions below use it.
            Galbenia.Windows.Controls.SelectorColumn __卍grid卍selectorColumn1 = this.GetControl<Galbenia.Windows.Controls.SelectorColumn>("__卍grid卍selectorColumn1");
            this.ispublic = this.GetControl<Galbenia.Windows.Controls.CheckBox>("ispublic");
            this.comment = this.GetControl<Galbenia.Windows.Controls.MemoEdit>("comment");
            this.btnOK = this.GetControl<Galbenia.Windows.Controls.Button>("btnOK");
            AcMulColQueryEdtAction __action = ((AcMulColQueryEdtAction)(this.Action));
            // StypeId, atypeid and ascid each send their Change event to a different handler.
            this.StypeId.Change += new System.EventHandler(__action.onDeleteData);
            this.atypeid.Change += new System.EventHandler(__action.onSelectAssist);
            this.ascid.Change += new System.EventHandler(__action.onReBindGrid);
            this.btnSort.Click += new System.EventHandler(__action.doAutoSort);
            // The grid and the selector column raise typed event args, such as
            // DataGridCellBeginEditEventArgs, SelectorButtonClickEventArgs and
            // SelectorEnterPressEventArgs, so each action method has to accept its argument type.
            this.grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(__action.onDisableFdc);
            __卍grid卍selectorColumn1.ButtonClick += new System.EventHandler<Galbenia.Windows.Controls.SelectorButtonClickEventArgs>(__action.doGetDataSource);
            __卍grid卍selectorColumn1.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.SelectorEnterPressEventArgs>(__action.doNext);
            this.btnOK.Click += new System.EventHandler(__action.doConfirm);
        }
    }
}

#pragma warning restore 1591
