using System;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.PH {
    /// <summary>
    /// 按门店铺货点明细表
    /// </summary>
    public class NBPHBtypeOrderListForm : Galbenia.Windows.Controls.Form {

        internal Galbenia.Windows.Controls.DateEdit startdate;

        internal Galbenia.Windows.Controls.DateEdit enddate;

        internal Galbenia.Windows.Controls.DateEdit jhstartdate;

        internal Galbenia.Windows.Controls.DateEdit jhenddate;

        internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;

        internal Galbenia.Windows.Controls.XWSelectorEdit Branch2;

        internal Galbenia.Windows.Controls.XWSelectorEdit Branch;

        internal Galbenia.Windows.Controls.XWSelectorEdit sOParenttype;

        internal Galbenia.Windows.Controls.XWSelectorEdit sOChildtype;

        internal Galbenia.Windows.Controls.DropDownEdit Filter;

        internal Galbenia.Windows.Controls.DropDownEdit phid;

        internal Galbenia.Windows.Controls.DropDownEdit Opid1;

        internal Galbenia.Windows.Controls.DropDownEdit Opid3;

        internal Galbenia.Windows.Controls.XWGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.jhstartdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("jhstartdate");
            this.jhenddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("jhenddate");
            this.sPtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
            this.Branch2 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch2");
            this.Branch = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
            this.sOParenttype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOParenttype");
            this.sOChildtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOChildtype");
            this.Filter = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Filter");
            this.phid = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("phid");
            this.Opid1 = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Opid1");
            this.Opid3 = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Opid3");
            Galbenia.Windows.Controls.Button btn = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button btnDetail = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            NBPHBtypeOrderListAction action = ((NBPHBtypeOrderListAction)(this.Action));
            phid.Change += action.doPHchange;
            btn.Click += action.doStat;
            btnDetail.Click += action.ShowPtypeOrder;
        }
    }
}
