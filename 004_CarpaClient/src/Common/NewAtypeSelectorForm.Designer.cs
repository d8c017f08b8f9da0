namespace CarpaClient.Common
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
    
    public class NewAtypeSelectorForm : Form
    {
        
        internal Galbenia.Windows.Controls.HiddenField mAty;
        
        internal Galbenia.Windows.Controls.HiddenField ifmult;
        
        internal Galbenia.Windows.Controls.TextEdit filter;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        protected override void InitializeAction()
        {
            this.mAty = base.GetControl<Galbenia.Windows.Controls.HiddenField>("mAty");
            this.ifmult = base.GetControl<Galbenia.Windows.Controls.HiddenField>("ifmult");
            this.filter = base.GetControl<Galbenia.Windows.Controls.TextEdit>("filter");
            Galbenia.Windows.Controls.Button button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            NewAtypeSelectorAction action = ((NewAtypeSelectorAction)(this.Action));
            filter.EnterPress += new EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doFilter);
            button1.Click += new EventHandler(action.doFilter);
            grid.RowDoubleClick += new EventHandler(action.doRowDbl_Click);
            button2.Click += new EventHandler(action.doBtnSelectClick);
        }
    }
}
