using System;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.Stock {
    /// <summary>
    /// 经销日月报表
    /// </summary>
    public class InOutStockDstListForm : Galbenia.Windows.Controls.Form {

        internal Galbenia.Windows.Controls.HiddenField otypeParentId1;

        internal Galbenia.Windows.Controls.HiddenField otypeParentId2;

        internal Galbenia.Windows.Controls.HiddenField otypeParentId3;

        internal Galbenia.Windows.Controls.HiddenField otypeParentId4;

        internal Galbenia.Windows.Controls.HiddenField otypeParentId5;

        internal Galbenia.Windows.Controls.HiddenField otypeParentId6;

        internal Galbenia.Windows.Controls.HiddenField otypeParentId7;

        internal Galbenia.Windows.Controls.HiddenField otypeParentId8;

        internal Galbenia.Windows.Controls.DateEdit startdate;

        internal Galbenia.Windows.Controls.DateEdit enddate;

        internal Galbenia.Windows.Controls.XWSelectorEdit Branch;

        internal Galbenia.Windows.Controls.XWSelectorEdit mKtype;

        internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;

        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype1;

        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype2;

        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype3;

        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype4;

        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype5;

        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype6;

        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype7;

        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype8;

        internal Galbenia.Windows.Controls.XWGrid grid;


        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.otypeParentId1 = base.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId1");
            this.otypeParentId2 = base.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId2");
            this.otypeParentId3 = base.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId3");
            this.otypeParentId4 = base.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId4");
            this.otypeParentId5 = base.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId5");
            this.otypeParentId6 = base.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId6");
            this.otypeParentId7 = base.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId7");
            this.otypeParentId8 = base.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId8");
            this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.Branch = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
            this.mKtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("mKtype");
            this.sPtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
            this.sOtype1 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype1");
            this.sOtype2 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype2");
            this.sOtype3 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype3");
            this.sOtype4 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype4");
            this.sOtype5 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype5");
            this.sOtype6 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype6");
            this.sOtype7 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype7");
            this.sOtype8 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype8");
            Galbenia.Windows.Controls.Button btn = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");

            InOutStockDstListAction action = ((InOutStockDstListAction)(this.Action));
            btn.Click += action.ShowData;
        }
    }
}
