#region File metadata

// Generated from: Js_BassetReportMonthForm
// Namespace:      CarpaClient.Account
// File name:      Js_BassetReportMonthForm.cs

#endregion

namespace CarpaClient.Account
{
    using System;
    using Galbenia.Windows.Controls;

    /// <summary>
    /// Class Js_BassetReportMonthForm.
    /// </summary>
    public class Js_BassetReportMonthForm : Form
    {
        /// <summary>
        /// Every control field here is internal, so other code in the same assembly can reach it.
        /// InitializeAction fills each one by name.
        /// </summary>
        internal TextLabel sfullname;

        internal XWGrid grid;

        internal XWPrintButton btnPrint;

        internal HSpacer printPannel;

        internal Button btnStype;

        internal Button btnToggleZero;

        internal Button btnItemLevel;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // Each lookup passes a string that has to match a control name in the form layout, so
            // renaming a control in the layout means changing this string too.
            this.sfullname = base.GetControl<TextLabel>("sfullname");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");

            // Actions
            ReportAction _action1 = base.GetControl<ReportAction>("__reportAction1");
            this.printPannel = base.GetControl<HSpacer>("printPannel");
            this.btnStype = base.GetControl<Button>("btnStype");
            this.btnToggleZero = base.GetControl<Button>("btnToggleZero");
            this.btnItemLevel = base.GetControl<Button>("btnItemLevel");

            // Actions
            Js_BassetReportMonthAction _action2 = ((Js_BassetReportMonthAction)(this.Action));

            // The cast above throws InvalidCastException if Action is not a
            // Js_BassetReportMonthAction. All fields are filled before this wiring because the
            // Click subscriptions below go through btnStype, btnToggleZero and btnItemLevel, and a
            // null field there would throw NullReferenceException.
            _action1.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(_action2.doGetReportMasterData);
            this.btnStype.Click += new EventHandler(_action2.doShowStypeSelect);
            this.btnToggleZero.Click += new EventHandler(_action2.ToggleZeroClick);
            this.btnItemLevel.Click += new EventHandler(_action2.ItemLevelClick);
        }
    }
}
