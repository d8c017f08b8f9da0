#pragma warning disable 1591

namespace CarpaClient.Test.DIYsys {
    
    using System;
    using System.Windows;
    using Galbenia.Windows.Controls;

    public class DiyBillForm : Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// DiyBillIndexMrg 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid DiyBillIndexMrg;
        
        /// <summary>
        /// btnPrint 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        /// <summary>
        /// printgird 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.ReportAction printgird;
        
        /// <summary>
        /// btnModify 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnModify;
        
        /// <summary>
        /// btnDel 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnDel;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.DiyBillIndexMrg = base.GetControl<Galbenia.Windows.Controls.XWGrid>("DiyBillIndexMrg");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printgird = base.GetControl<Galbenia.Windows.Controls.ReportAction>("printgird");
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button __button3 = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            this.btnModify = base.GetControl<Galbenia.Windows.Controls.Button>("btnModify");
            this.btnDel = base.GetControl<Galbenia.Windows.Controls.Button>("btnDel");
            // The explicit cast throws if Action is of another type. It runs after every lookup
            // and before any binding.
            DiyBillAction action = ((DiyBillAction)(base.Action));
            // RowDoubleClick is the only non-Click event bound here. Its handler,
            // doShowBillDetail, is a different method from the doShowDetail bound to __button2.
            this.DiyBillIndexMrg.RowDoubleClick += new System.EventHandler(action.doShowBillDetail);
            __button1.Click += new System.EventHandler(action.doShowQuery);
            __button2.Click += new System.EventHandler(action.doShowDetail);
            __button3.Click += new System.EventHandler(action.doShowHistory);
            this.btnModify.Click += new System.EventHandler(action.doModifyBill);
            this.btnDel.Click += new System.EventHandler(action.DelBill);
        }
    }
}
#pragma warning restore 1591
