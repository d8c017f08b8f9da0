/*
 * Binds the opening sales serial maintenance view to iniSaledSerialselMaintainAction.
 * InitializeAction fills fields for the title, the bill header, the Subsite selector, the FXGrid,
 * the serial panel and the buttons, and then subscribes handlers. Changing Subsite runs
 * doStypeChange, and the grid's before-change and changed selection events run
 * doSelectionBeforeChanged and doLoadSerial. Enter in five selector columns runs doEnterPress, and
 * a sixth column takes its text from doGetSNDisplayText. The report takes its detail and master
 * data from the action, and VaildataDraft saves through doSave.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using CarpaServer.Proxy;
using CarpaClient.Utils;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 期初销售串号维护View
    /// </summary>
    public class iniSaledSerialselMaintainForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.Label lblTitle;
        internal HiddenField BillType;
        internal HiddenField BillNumberId;
        internal DateEdit BillDate;
        internal TextEdit BillCode;
        internal XWSelectorEdit Subsite;
        internal FXGrid Grid;
        internal ExpandablePageControl SerialPanel;
        internal Galbenia.Windows.Controls.Run SerialPanelRun;
        internal XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.Button VaildataDraft;

        /// <summary>
        /// 开始初始化Action
        /// </summary>
        protected override void InitializeAction()
        {
            this.lblTitle = this.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
            this.BillType = this.GetControl<HiddenField>("BillType");
            this.BillNumberId = this.GetControl<HiddenField>("BillNumberId");
            this.BillDate = this.GetControl<DateEdit>("BillDate");
            this.BillCode = this.GetControl<TextEdit>("BillCode");
            this.Subsite = this.GetControl<XWSelectorEdit>("Subsite");
            this.Grid = this.GetControl<FXGrid>("Grid");
            this.SerialPanel = this.GetControl<ExpandablePageControl>("SerialPanel");
            this.SerialPanelRun = this.GetControl<Galbenia.Windows.Controls.Run>("SerialPanelRun");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.VaildataDraft = this.GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
            // A cast to the wrong action type throws InvalidCastException before any handler is
            // attached.
            iniSaledSerialselMaintainAction action = (iniSaledSerialselMaintainAction)this.Action;
            this.Subsite.Change += action.doStypeChange;
            this.Grid.SelectionBeforeChanged += action.doSelectionBeforeChanged;
            this.Grid.SelectionChanged += action.doLoadSerial;
            // Columns 1 to 5 are fetched as SelectorColumn and all share doEnterPress, so Enter in
            // any of them runs the same handler.
            this.GetControl<SelectorColumn>("__卍Grid卍xWSelectorColumn1").EnterPress += action.doEnterPress;
            this.GetControl<SelectorColumn>("__卍Grid卍xWSelectorColumn2").EnterPress += action.doEnterPress;
            this.GetControl<SelectorColumn>("__卍Grid卍xWSelectorColumn3").EnterPress += action.doEnterPress;
            this.GetControl<SelectorColumn>("__卍Grid卍xWSelectorColumn4").EnterPress += action.doEnterPress;
            this.GetControl<SelectorColumn>("__卍Grid卍xWSelectorColumn5").EnterPress += action.doEnterPress;
            // Column 6 is fetched as TextColumnBase, which is enough to reach GetDisplayText;
            // doGetSNDisplayText supplies the text its cells display.
            this.GetControl<TextColumnBase>("__卍Grid卍xWSelectorColumn6").GetDisplayText += action.doGetSNDisplayText;
            // Both report events are answered by the action, one for the detail list and one for
            // the master data.
            ReportAction patchrep = this.GetControl<ReportAction>("__reportAction1");
            patchrep.InitDetailList += action.doInitReportDetailList;
            patchrep.GetMasterData += action.doGetReportMasterData;
            this.VaildataDraft.Click += action.doSave;
        }
    }
}
