/*
 * Collects 26 named controls of the report template screen into internal fields: query inputs, a
 * page control with TabList and TabChart, a DrpGrid, a chart, the sumGrid summary grid, layout
 * blocks and panels, and the show, print, report and previous/next controls. Unlike most forms
 * here, every control is stored in a field and none is kept only as a local. In this method only
 * sumGrid is subscribed to ReportTemplateAction, which handles its row deletion and its selection
 * changes. The other controls, btnChartQuery and btnShow included, get no handler here.
 */
namespace CarpaClient.SysUtils
{
    using Galbenia.Windows.Controls;
    
    
    public class ReportTemplateForm : Galbenia.Windows.Controls.Form
    {
#region This part of the code is maintained by the designer and should not be modified manually.
        internal Galbenia.Windows.Controls.Label labBaseName;
        
        internal Galbenia.Windows.Controls.HPanel Notice;
        
        internal Galbenia.Windows.Controls.HBlock QueryPanel;
        
        internal Galbenia.Windows.Controls.DropDownEdit QuerySchema;
        
        internal Galbenia.Windows.Controls.RadioButtonList rblDisplayMode;
        
        internal Galbenia.Windows.Controls.CheckBox ShowTotal;
        
        internal Galbenia.Windows.Controls.VBlock AutoBlock;
        
        internal Galbenia.Windows.Controls.PageControl Page;
        
        internal Galbenia.Windows.Controls.TabPage TabList;
        
        /// <summary>
        /// grid is typed CarpaClient.Controls.DrpGrid, not the framework XWGrid, so the type
        /// argument in its lookup must name that class.
        /// </summary>
        internal CarpaClient.Controls.DrpGrid grid;
        
        internal Galbenia.Windows.Controls.TabPage TabChart;
        
        internal Galbenia.Windows.Controls.HBlock plMain;
        
        internal Galbenia.Windows.Controls.VBlock plRight;
        
        internal Galbenia.Windows.Controls.Chart chart;
        
        internal Galbenia.Windows.Controls.VBlock plLeft;
        
        internal Galbenia.Windows.Controls.DropDownEdit drpX;
        
        internal Galbenia.Windows.Controls.XWGrid sumGrid;
        
        internal Galbenia.Windows.Controls.RadioButtonList chartModelList;
        
        internal Galbenia.Windows.Controls.Button btnChartQuery;
        
        internal Galbenia.Windows.Controls.HPanel ButtonListHPanel;
        
        internal Galbenia.Windows.Controls.Button btnShow;
        
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        /// <summary>
        /// acReport is a ReportAction, yet it is found with the same GetControl call as the buttons
        /// and panels.
        /// </summary>
        internal Galbenia.Windows.Controls.ReportAction acReport;
        
        internal Galbenia.Windows.Controls.HPanel ActionBtnList;
        
        internal Galbenia.Windows.Controls.Button preBtn;
        
        internal Galbenia.Windows.Controls.Button nextBtn;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            // Fields are filled in layout order; that order matters only in that each lookup must
            // finish before the subscriptions at the end.
            this.labBaseName = this.GetControl<Galbenia.Windows.Controls.Label>("labBaseName");
            this.Notice = this.GetControl<Galbenia.Windows.Controls.HPanel>("Notice");
            this.QueryPanel = this.GetControl<Galbenia.Windows.Controls.HBlock>("QueryPanel");
            this.QuerySchema = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("QuerySchema");
            this.rblDisplayMode = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("rblDisplayMode");
            this.ShowTotal = this.GetControl<Galbenia.Windows.Controls.CheckBox>("ShowTotal");
            this.AutoBlock = this.GetControl<Galbenia.Windows.Controls.VBlock>("AutoBlock");
            this.Page = this.GetControl<Galbenia.Windows.Controls.PageControl>("Page");
            this.TabList = this.GetControl<Galbenia.Windows.Controls.TabPage>("TabList");
            this.grid = this.GetControl<CarpaClient.Controls.DrpGrid>("grid");
            this.TabChart = this.GetControl<Galbenia.Windows.Controls.TabPage>("TabChart");
            this.plMain = this.GetControl<Galbenia.Windows.Controls.HBlock>("plMain");
            this.plRight = this.GetControl<Galbenia.Windows.Controls.VBlock>("plRight");
            this.chart = this.GetControl<Galbenia.Windows.Controls.Chart>("chart");
            this.plLeft = this.GetControl<Galbenia.Windows.Controls.VBlock>("plLeft");
            this.drpX = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("drpX");
            this.sumGrid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("sumGrid");
            this.chartModelList = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("chartModelList");
            this.btnChartQuery = this.GetControl<Galbenia.Windows.Controls.Button>("btnChartQuery");
            this.ButtonListHPanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("ButtonListHPanel");
            this.btnShow = this.GetControl<Galbenia.Windows.Controls.Button>("btnShow");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.acReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("acReport");
            this.ActionBtnList = this.GetControl<Galbenia.Windows.Controls.HPanel>("ActionBtnList");
            this.preBtn = this.GetControl<Galbenia.Windows.Controls.Button>("preBtn");
            this.nextBtn = this.GetControl<Galbenia.Windows.Controls.Button>("nextBtn");
            ReportTemplateAction action = ((ReportTemplateAction)(this.Action));
            // SelectedRowDeleting passes a CancelEventArgs, so SelectedRowDeleting in the action
            // can set Cancel to veto removing the selected sumGrid row.
            this.sumGrid.SelectedRowDeleting += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.SelectedRowDeleting);
            // SelectionChanged is a plain EventHandler, so the handler has to read the current
            // selection from sumGrid itself.
            this.sumGrid.SelectionChanged += new System.EventHandler(action.SelectionChanged);
        }
#endregion
    }
}
