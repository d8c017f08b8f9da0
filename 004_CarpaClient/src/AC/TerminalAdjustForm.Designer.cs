namespace CarpaClient.AC
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
    
    public class TerminalAdjustForm : Form
    {
        
        internal Galbenia.Windows.Controls.VBlock first;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.VBlock next;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit stype;
        
        internal Galbenia.Windows.Controls.CheckBox cb1;
        
        internal Galbenia.Windows.Controls.CheckBox cb2;
        
        internal Galbenia.Windows.Controls.CheckBox cb3;
        
        internal Galbenia.Windows.Controls.HiddenField cb;
        
        internal Galbenia.Windows.Controls.DateEdit voucherdate;
        
        internal Galbenia.Windows.Controls.DropDownEdit vouchername;
        
        internal Galbenia.Windows.Controls.TextEdit summaryedit;
        
        internal Galbenia.Windows.Controls.Button okbtn;
        
        protected override void InitializeAction()
        {
            this.first = base.GetControl<Galbenia.Windows.Controls.VBlock>("first");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.next = base.GetControl<Galbenia.Windows.Controls.VBlock>("next");
            this.stype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stype");
            this.cb1 = base.GetControl<Galbenia.Windows.Controls.CheckBox>("cb1");
            this.cb2 = base.GetControl<Galbenia.Windows.Controls.CheckBox>("cb2");
            this.cb3 = base.GetControl<Galbenia.Windows.Controls.CheckBox>("cb3");
            this.cb = base.GetControl<Galbenia.Windows.Controls.HiddenField>("cb");
            this.voucherdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("voucherdate");
            this.vouchername = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("vouchername");
            this.summaryedit = base.GetControl<Galbenia.Windows.Controls.TextEdit>("summaryedit");
            Galbenia.Windows.Controls.Button button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            this.okbtn = base.GetControl<Galbenia.Windows.Controls.Button>("okbtn");
            TerminalAdjustAction action = ((TerminalAdjustAction)(this.Action));
            grid.CellBeginEdit += new EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.DoCellBeginEdit);
            button1.Click += new EventHandler(action.doNext);
            stype.Change += new EventHandler(action.DoChange);
            cb1.Click += new EventHandler(action.doClick);
            cb2.Click += new EventHandler(action.doClick);
            cb3.Click += new EventHandler(action.doClick);
            button2.Click += new EventHandler(action.doFirst);
            okbtn.Click += new EventHandler(action.doConfirm);
        }
    }
}
