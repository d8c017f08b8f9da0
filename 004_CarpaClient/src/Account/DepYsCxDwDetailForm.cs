/*
 * Binds a detail form's grid and buttons to handlers in its DepYsCxDwDetailAction.
 * InitializeAction looks up each named control through GetControl and stores the ones kept as
 * fields. It then casts the form's Action to the concrete action type and subscribes its methods,
 * so every user event in this form is handled by the action.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Utils;

namespace CarpaClient.Account
{
    /// <summary>
    /// CarpaClient.Account.DepYsCxDwDetailForm 重要提示：此代码在XwService重新生成窗体时
    /// 可能被覆盖， 建议统一使用Action 类处理事件处理代码. 
    /// </summary>
    public class DepYsCxDwDetailForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.Button btnHiddenZero;
        internal Galbenia.Windows.Controls.Button btnShowZero;
        
        /// <summary>
        /// The attribute marks this wiring as non-user code, so a debugger that hides non-user code
        /// steps over it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnHiddenZero = base.GetControl<Galbenia.Windows.Controls.Button>("btnHiddenZero");
            this.btnShowZero = base.GetControl<Galbenia.Windows.Controls.Button>("btnShowZero");
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            DepYsCxDwDetailAction action = ((DepYsCxDwDetailAction)(this.Action));
            // doShowBill is subscribed twice, to a row double-click and to the __button1 click, so
            // both routes reach one handler and any change to it affects both.
            this.grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRowRendering);
            this.btnHiddenZero.Click += new System.EventHandler(action.doHiddenZeroQty);
            this.btnShowZero.Click += new System.EventHandler(action.doShowZeroQty);
            __button1.Click += new System.EventHandler(action.doShowBill);
            __button2.Click += new System.EventHandler(action.doSort);
        }
    }
}
