/*
 * Fetches the report's controls by name and routes three events to Js_BassetReportBase00Action:
 * the report action's master-data request, a search button and a zero toggle button. The panel,
 * label, grid, print button and spacer are only fetched into fields, with no handlers attached
 * here.
 */
using System;

namespace CarpaClient.Account
{
	/// <summary>
	/// 资产折旧表 表单
	/// </summary>
	public class Js_BassetReportBase00Form : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.HPanel stypePanel;
		internal Galbenia.Windows.Controls.TextLabel stypename;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		internal Galbenia.Windows.Controls.HSpacer printPannel;
		internal Galbenia.Windows.Controls.Button serachbtn;
		internal Galbenia.Windows.Controls.Button btnToggleZero;

		protected override void InitializeAction()
        {
            stypePanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            stypename = this.GetControl<Galbenia.Windows.Controls.TextLabel>("stypename");
            grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            serachbtn = this.GetControl<Galbenia.Windows.Controls.Button>("serachbtn");
            btnToggleZero = this.GetControl<Galbenia.Windows.Controls.Button>("btnToggleZero");

            // __reportAction1 is a ReportAction looked up inline and not stored. Its GetMasterData
            // event hands the report's master-data request to the action, using
            // ReportGetMasterDataEventArgs.
            this.GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction1").GetMasterData += new EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(((Js_BassetReportBase00Action)Action).doGetReportMasterData);
            serachbtn.Click += new EventHandler(((Js_BassetReportBase00Action)Action).doStypeSelect);
            // btnToggleZero only triggers ToggleZeroClick, so the form holds no toggle state of
            // its own.
            btnToggleZero.Click += new EventHandler(((Js_BassetReportBase00Action)Action).ToggleZeroClick);
        }
    }
}
