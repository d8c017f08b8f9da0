namespace CarpaClient.NewOA {
    using System;
    
    
    public class BBS_FullTextSearchForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.TextEdit keyword;
        
        internal Galbenia.Windows.Controls.RadioButton contensearch;
        
        internal Galbenia.Windows.Controls.DropDownEdit content;
        
        internal Galbenia.Windows.Controls.RadioButton authorsearch;
        
        internal Galbenia.Windows.Controls.DropDownEdit author;
        
        internal Galbenia.Windows.Controls.DropDownEdit date;
        
        internal Galbenia.Windows.Controls.DropDownEdit item;
        
        internal Galbenia.Windows.Controls.DropDownEdit sort;
        
        internal Galbenia.Windows.Controls.RadioButton asc;
        
        internal Galbenia.Windows.Controls.RadioButton desc;
        
        internal Galbenia.Windows.Controls.NumberEdit pageSize;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.keyword = base.GetControl<Galbenia.Windows.Controls.TextEdit>("keyword");
            this.contensearch = base.GetControl<Galbenia.Windows.Controls.RadioButton>("contensearch");
            this.content = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("content");
            this.authorsearch = base.GetControl<Galbenia.Windows.Controls.RadioButton>("authorsearch");
            this.author = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("author");
            this.date = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("date");
            this.item = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("item");
            this.sort = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("sort");
            this.asc = base.GetControl<Galbenia.Windows.Controls.RadioButton>("asc");
            this.desc = base.GetControl<Galbenia.Windows.Controls.RadioButton>("desc");
            this.pageSize = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("pageSize");
            Galbenia.Windows.Controls.Button __button1;
            __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2;
            __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button __button3;
            __button3 = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.Button __button4;
            __button4 = base.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            Galbenia.Windows.Controls.Button __button5;
            __button5 = base.GetControl<Galbenia.Windows.Controls.Button>("__button5");
            Galbenia.Windows.Controls.Button __button6;
            __button6 = base.GetControl<Galbenia.Windows.Controls.Button>("__button6");
            BBS_FullTextSearchAction action;
            action = ((BBS_FullTextSearchAction)(this.Action));
            this.contensearch.Change += new System.EventHandler(action.doChange);
            this.authorsearch.Change += new System.EventHandler(action.doChange);
            this.item.Change += new System.EventHandler(action.doItemChanged);
            this.item.ListItemRendering += new System.EventHandler<Galbenia.Windows.Controls.ListItemRenderingEventArgs>(action.doRendering);
            __button1.Click += new System.EventHandler(action.doSearch);
            __button2.Click += new System.EventHandler(action.doGoto);
            __button3.Click += new System.EventHandler(action.doGoto);
            __button4.Click += new System.EventHandler(action.doGoto);
            __button5.Click += new System.EventHandler(action.doGoto);
            __button6.Click += new System.EventHandler(action.doGoto);
        }
    }
}
