/*
 * Wires a paged stock list with a unit drop-down, print buttons, zero-stock buttons and a sort
 * button to FactStocksDiscLineAction. The form's own Loading event goes to DoFormLoading, while
 * grid summary loads, page changes, unit changes and button clicks each go to their own action
 * method. btnPrint is fetched but gets no handler here, unlike btnPrintAll.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;

namespace CarpaClient.Stock
{
    public class FactStocksDiscLineForm : Form {
        
        #region 代码生成 CarpaClient.Stock.FactStocksDiscLine

        // 单位下拉框
        internal global::Galbenia.Windows.Controls.DropDownEdit unit;
        
        // 列表
        internal global::Galbenia.Windows.Controls.XWGrid grid;
        
        // 数据导航器
        internal global::Galbenia.Windows.Controls.DataPager pgCustomer;
        
        // 打印本页按钮
        internal global::Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        // 打印全部按钮
        internal global::Galbenia.Windows.Controls.XWPrintButton btnPrintAll;
        
        // 打印面板
        internal global::Galbenia.Windows.Controls.HSpacer printPannel;
        
        // 隐藏零库存按钮
        internal global::Galbenia.Windows.Controls.Button btnHiddenZero;
        
        // 显示零库存按钮
        internal global::Galbenia.Windows.Controls.Button btnShowZero;
        
        // 排序按钮
        internal global::Galbenia.Windows.Controls.Button btnorderby;

        /// <summary>
        /// Any control renamed in the layout must be renamed in its lookup key here too, and each
        /// field must be assigned before the subscriptions that use it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.unit = this.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("unit");
            this.grid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
            this.pgCustomer = this.GetControl<global::Galbenia.Windows.Controls.DataPager>("pgCustomer");
            this.btnPrint = this.GetControl<global::Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.btnPrintAll = this.GetControl<global::Galbenia.Windows.Controls.XWPrintButton>("btnPrintAll");
            this.printPannel = this.GetControl<global::Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.btnHiddenZero = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnHiddenZero");
            this.btnShowZero = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnShowZero");
            global::Galbenia.Windows.Controls.Button _button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            this.btnorderby = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnorderby");
            global::Galbenia.Windows.Controls.Button _button2 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button2");
            CarpaClient.Stock.FactStocksDiscLineAction action = ((CarpaClient.Stock.FactStocksDiscLineAction)(this.Action));
            // Loading is attached to the form itself rather than to a control, so DoFormLoading
            // runs as part of the form's lifecycle and not from a user action.
            this.Loading += new System.EventHandler(action.DoFormLoading);
            this.unit.Change += new System.EventHandler(action.doonchange);
            this.grid.SummaryLoaded += new System.EventHandler(action.doSummaryLoaded);
            this.pgCustomer.PageIndexChanged += new System.EventHandler(action.doCustomerPageIndexChanged);
            this.btnPrintAll.Click += new System.EventHandler(action.doFullReportBeforeExecute);
            // Hiding and showing zero quantities use two separate buttons with separate handlers,
            // doHiddenZeroQty and doShowZeroQty, rather than a single toggle.
            this.btnHiddenZero.Click += new System.EventHandler(action.doHiddenZeroQty);
            this.btnShowZero.Click += new System.EventHandler(action.doShowZeroQty);
            _button1.Click += new System.EventHandler(action.doQuery);
            this.btnorderby.Click += new System.EventHandler(action.doorderyby);
            // The second unnamed button is the last one wired, and its click goes to
            // doSelectFreeItem.
            _button2.Click += new System.EventHandler(action.doSelectFreeItem);
        }

        #endregion
    }
}
