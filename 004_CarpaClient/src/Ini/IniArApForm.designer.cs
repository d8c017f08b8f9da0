namespace CarpaClient.Ini
{
    public class IniArApForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.HPanel BranchGroup;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
        internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
        internal Galbenia.Windows.Controls.Button btnEdit;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.BranchGroup = base.GetControl<Galbenia.Windows.Controls.HPanel>("BranchGroup");
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPre = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.btnNext = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            this.btnEdit = base.GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
            IniArApAction theAction = ((IniArApAction)(this.Action));
            __button1.Click += new System.EventHandler(theAction.doConfirm);
            this.grid.NonNextLayerDoubleClick += new System.EventHandler(theAction.doEdit);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(theAction.doRowMouseEnter);
            this.btnEdit.Click += new System.EventHandler(theAction.doEdit);
        }
    }
}
