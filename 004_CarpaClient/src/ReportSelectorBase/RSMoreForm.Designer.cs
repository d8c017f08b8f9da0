namespace CarpaClient.ReportSelectorBase {
    
    
    public class RSMoreForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.TextEdit filter;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
        
        internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.filter = this.GetControl<Galbenia.Windows.Controls.TextEdit>("filter");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.MultiSelectColumn 卍grid卍multiSelectColumn1 = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            this.btnPre = this.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.btnNext = this.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            CarpaClient.ReportSelectorBase.RSMoreAction __action_temp = ((CarpaClient.ReportSelectorBase.RSMoreAction)(this.Action));
            this.Loading += new System.EventHandler(__action_temp.doFormLoading);
            this.Loaded += new System.EventHandler(__action_temp.doFormLoaded);
            this.filter.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(__action_temp.doFilter);
            __button1.Click += new System.EventHandler(__action_temp.doFilter);
            this.grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(__action_temp.doGridCellBeginEdit);
            this.grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(__action_temp.doEnterPress);
            this.grid.NonNextLayerDoubleClick += new System.EventHandler(__action_temp.doRowDbClick);
            this.grid.LayerChanging += new System.EventHandler<Galbenia.Windows.Controls.XWGridLayerChangingEventArgs>(__action_temp.DoLayerChanging);
            this.grid.BeforeDataBind += new System.EventHandler(__action_temp.doBindHistoryData);
            this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(__action_temp.doRowRendering);
            卍grid卍multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__action_temp.doCheckBox);
            __button2.Click += new System.EventHandler(__action_temp.doConfirm);
        }
    }
}
