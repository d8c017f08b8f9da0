namespace CarpaClient.QP.Base
{
    using Galbenia.Windows.Controls;
    using System;
    using System.ComponentModel;

    public class RITypeSelectorForm : Form
    {
        internal TextEdit filter;
        internal XWGrid grid;
        internal XWPrevLayerButton btnPre;
        internal XWNextLayerButton btnNext;
        internal Button btnAdd;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.filter = base.GetControl<Galbenia.Windows.Controls.TextEdit>("filter");
            Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            MultiSelectColumn __卍grid卍multiSelectColumn1 = base.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            this.btnPre = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.btnNext = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            this.btnAdd = base.GetControl<Galbenia.Windows.Controls.Button>("btnAdd");
            Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            RITypeSelectorAction action = (RITypeSelectorAction) base.Action;
            base.Closing += new EventHandler<CancelEventArgs>(action.onClosing);
            this.filter.EnterPress += new EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doFilter);
            __button1.Click += new EventHandler(action.doFilter);
            this.grid.RowMouseEnter += new EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.grid.NonNextLayerDoubleClick += new EventHandler(action.doRowDblClick);
            this.grid.RowEnterPress += new EventHandler<CancelEventArgs>(action.doRowEnterPress);
            __卍grid卍multiSelectColumn1.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCheckSelect);
            this.btnAdd.Click += new EventHandler(action.doAddRItype);
            __button2.Click += new EventHandler(action.doBtnSelectClick);
        }
    }
}
