/*
 * Hooks a report form's buttons and report action to its Js_BassetReportHistroyBaseAction.
 * InitializeAction fetches the controls, keeping __reportAction1 only as a local. It then casts
 * Action to the action type and subscribes three handlers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using SelneFen.Account;

namespace CarpaClient.Account
{
    /// <summary>
    /// CarpaClient.Account.Js_BassetReportHistroyBaseForm 重要提示：此代码在XwService重新生成窗体时
    /// 可能被覆盖， 建议统一使用Action 类处理事件处理代码. 
    /// </summary>
    public class Js_BassetReportHistroyBaseForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.TextLabel sfullname;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.Button btnToggleZero;
        internal Galbenia.Windows.Controls.Button btnItemLevel;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.sfullname = base.GetControl<Galbenia.Windows.Controls.TextLabel>("sfullname");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // btnPrint is looked up but given no handler here.
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            // __reportAction1 is kept only in this local, and its GetMasterData event is the one
            // place this class attaches code to it.
            Galbenia.Windows.Controls.ReportAction __reportAction1 = base.GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction1");
            this.btnToggleZero = base.GetControl<Galbenia.Windows.Controls.Button>("btnToggleZero");
            this.btnItemLevel = base.GetControl<Galbenia.Windows.Controls.Button>("btnItemLevel");
            Js_BassetReportHistroyBaseAction action = ((Js_BassetReportHistroyBaseAction)(this.Action));
            // GetMasterData passes ReportGetMasterDataEventArgs to doGetReportMasterData, so the
            // handler receives report-specific arguments that a plain EventHandler would not
            // carry.
            __reportAction1.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
            this.btnToggleZero.Click += new System.EventHandler(action.ToggleZeroClick);
            this.btnItemLevel.Click += new System.EventHandler(action.ItemLevelClick);
        }
    }
}
