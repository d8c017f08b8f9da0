namespace CarpaClient.Nvip
{
    using System;
    using Galbenia.Windows.Controls;
    using System.Windows;

    /// <summary>
    /// Member consumption list with a select-all check box and a multi-select grid column.
    /// </summary>
    public class VipConsumeForm : Form
    {
        internal CheckBox ChooseAll;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;
        internal Button jfql;
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.ChooseAll = this.GetControl<CheckBox>("ChooseAll");
            this.grid = this.GetControl<XWGrid>("grid");
            // The column is looked up by a composite generated name that contains the grid name,
            // so renaming the grid also changes this key.
            MultiSelectColumn _RMultiSelectColumn1 = this.GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<HSpacer>("printPannel");
            Button _RButton1 = this.GetControl<Button>("__button1");
            Button _RButton2 = this.GetControl<Button>("__button2");
            Button _RButton3 = this.GetControl<Button>("__button3");
            Button _RButton4 = this.GetControl<Button>("__button4");
            Button _RButton5 = this.GetControl<Button>("__button5");
            this.jfql = this.GetControl<Button>("jfql");
            VipConsumeAction a = (VipConsumeAction)(this.Action);
            // Both Change and Click of ChooseAll are wired, so a single user click can run both
            // handlers. Each must tolerate the other having run.
            this.ChooseAll.Change += new System.EventHandler(a.doCheckChangeAll);
            this.ChooseAll.Click += new System.EventHandler(a.doCheckClickAll);
            // Runs after every data bind, so any state it sets up is rebuilt whenever the grid
            // reloads.
            this.grid.AfterDataBind += new System.EventHandler(a.doBindHistoryData);
            // Fires per row check change, separately from the select-all check box.
            _RMultiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(a.doCheckChange);
            _RButton1.Click += new System.EventHandler(a.doSearch);
            _RButton2.Click += new System.EventHandler(a.doFilter);
            _RButton3.Click += new System.EventHandler(a.doViewMx);
            _RButton4.Click += new System.EventHandler(a.doXf);
            _RButton5.Click += new System.EventHandler(a.doJf);
            // "jfql" has its own field, unlike the five generated buttons, and calls DoClear.
            this.jfql.Click += new System.EventHandler(a.DoClear);
        }
    }
}
