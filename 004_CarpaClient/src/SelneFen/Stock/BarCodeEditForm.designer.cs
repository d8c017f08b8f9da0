#pragma warning disable 1591

namespace SelneFen.Stock {
    
    
    public class BarCodeEditForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.TextEdit userCode;
        
        internal Galbenia.Windows.Controls.TextEdit fullName;
        
        internal Galbenia.Windows.Controls.XWGrid Grid;
        
        internal Galbenia.Windows.Controls.Button btnSave;
        
        internal Galbenia.Windows.Controls.HSpacer hsCustom;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.userCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("userCode");
            this.fullName = base.GetControl<Galbenia.Windows.Controls.TextEdit>("fullName");
            this.Grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn1;
            __卍Grid卍xWNumberColumn1 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            Galbenia.Windows.Controls.NumberColumn __卍Grid卍numberColumn1;
            __卍Grid卍numberColumn1 = base.GetControl<Galbenia.Windows.Controls.NumberColumn>("__卍Grid卍numberColumn1");
            Galbenia.Windows.Controls.DropDownColumn __卍Grid卍dropDownColumn1;
            __卍Grid卍dropDownColumn1 = base.GetControl<Galbenia.Windows.Controls.DropDownColumn>("__卍Grid卍dropDownColumn1");
            this.btnSave = base.GetControl<Galbenia.Windows.Controls.Button>("btnSave");
            this.hsCustom = base.GetControl<Galbenia.Windows.Controls.HSpacer>("hsCustom");
            CarpaClient.Stock.BarCodeEditAction informAction;
            informAction = ((CarpaClient.Stock.BarCodeEditAction)(this.Action));
            this.Grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(informAction.docellbegin);
            __卍Grid卍xWNumberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(informAction.OnStartNumChange);
            __卍Grid卍numberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(informAction.OnEndNumChange);
            __卍Grid卍dropDownColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(informAction.drpdColunmChange);
            this.btnSave.Click += new System.EventHandler(informAction.doModify);
        }
    }
}

#pragma warning restore 1591
