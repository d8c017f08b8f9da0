/*
 * Binds the sale-order alert form's named controls to fields and routes their events to a
 * J_SaleOrderAlertBaseAction, so the form holds no logic of its own. InitializeAction first
 * resolves each control by name. It then casts the form's Action to that action type. Finally it
 * subscribes handlers for form loading, grid double-click, row hover and after-bind, plus the
 * config button and the four alert buttons. The subscriptions depend on the lookups having run
 * first.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Utils;
using CarpaServer.Common;
using CarpaServer.Utils;
using Carpa.Silverlight.Framework;
using CarpaServer.Report;
using CarpaClient.Controls;

namespace CarpaClient.Vch
{
    /// <summary>
    /// The internal fields let other types in the same assembly reach the controls, but only after
    /// InitializeAction has filled them.
    /// </summary>
    public class J_SaleOrderAlertBaseForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.HiddenField type;
        internal Galbenia.Windows.Controls.Label lbltitle;
        internal Galbenia.Windows.Controls.Label lblData;
        internal RFGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.ReportAction tReport;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        internal Galbenia.Windows.Controls.Button btnConfig;
        internal Galbenia.Windows.Controls.Button DelayAlert;
        internal Galbenia.Windows.Controls.Button CancelAlert;
        internal Galbenia.Windows.Controls.Button ResetAlert;
        internal Galbenia.Windows.Controls.Button ShowBill;

        /// <summary>
        /// Left empty because control lookup and event wiring happen in InitializeAction, so every
        /// field stays null until that override has run.
        /// </summary>
        public J_SaleOrderAlertBaseForm()
        {
        }

        /// <summary>
        /// DebuggerNonUserCode marks the method as non-user code, so the debugger steps over this
        /// wiring.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            type = GetControl<Galbenia.Windows.Controls.HiddenField>("type");
            lbltitle = GetControl<Galbenia.Windows.Controls.Label>("lbltitle");
            lblData = GetControl<Galbenia.Windows.Controls.Label>("lblData");
            grid = GetControl<RFGrid>("grid");
            btnPrint = GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            tReport = GetControl<Galbenia.Windows.Controls.ReportAction>("tReport");
            printPannel = GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            btnConfig = GetControl<Galbenia.Windows.Controls.Button>("btnConfig");
            DelayAlert = GetControl<Galbenia.Windows.Controls.Button>("DelayAlert");
            CancelAlert = GetControl<Galbenia.Windows.Controls.Button>("CancelAlert");
            ResetAlert = GetControl<Galbenia.Windows.Controls.Button>("ResetAlert");
            ShowBill = GetControl<Galbenia.Windows.Controls.Button>("ShowBill");

            // This is a direct cast, so an Action of any other type throws InvalidCastException
            // before any handler is attached.
            J_SaleOrderAlertBaseAction action = (J_SaleOrderAlertBaseAction)Action;
            Loading += action.doFormLoading;
            // The grid double-click and the ShowBill button share doShowBill, so the handler gets
            // a different sender depending on which one fired.
            grid.NonNextLayerDoubleClick += action.doShowBill;
            grid.RowMouseEnter += action.doRowMouseEnter;
            grid.AfterDataBind += action.doAfterDataBind;
            btnConfig.Click += action.doInput;
            DelayAlert.Click += action.doDelayAlert;
            CancelAlert.Click += action.doCancelAlert;
            ResetAlert.Click += action.doResetAlert;
            ShowBill.Click += action.doShowBill;
        }
    }
}
