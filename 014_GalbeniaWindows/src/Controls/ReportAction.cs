using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Browser;
using Carpa.Collections;
using Galbenia.Web.Ajax;
using Galbenia.Windows.Common;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// The report of a page, run by its print button (the button's Action) or by code. It gathers
    /// the report's style, its master part (the form's report controls, then GetMasterData) and a
    /// detail table for each grid that Grid names (the grid's rows, InitDetailData for each row,
    /// then InitDetailList), and hands them to the print control of the hosting page (CPrint, or
    /// the report service's control when UseBelnoRel), which prints, previews, exports or opens
    /// the template designer under ReportName and answers how often it printed and exported. The
    /// application's interceptors decide whether a report runs and follow each run.
    /// </summary>
    public class ReportAction : Control, IAction
    {
        IHashObject pageParams;
        bool? useBelnoRel;
        string control;
        string requiredVersion;

        public ReportAction()
        {
            AllowPrint = true;
            AllowExport = true;
            ShowDetailHeader = true;
        }

        /// <summary>
        /// Decides whether each report runs, and follows each run.
        /// </summary>
        public static IBusinessReportInterceptor BusinessReportInterceptor { get; set; }

        /// <summary>
        /// Sees each report's details before they print.
        /// </summary>
        public static IReportInterceptor Interceptor { get; set; }

        /// <summary>
        /// Sees the print buttons' drop-down panel before it opens (read by the print button).
        /// </summary>
        public static IPrintButtonReportInterceptor DropDownPanelReportInterceptor { get; set; }

        /// <summary>
        /// Sees the print buttons' drop-down panel once it is open (read by the print button).
        /// </summary>
        public static IPrintButtonAfterReportInterceptor AfterDropDownPanelReportInterceptor { get; set; }

        public string ReportName { get; set; }

        readonly List<ReportFields> items = new List<ReportFields>();

        /// <summary>
        /// The groups of master fields that the report's view lists (and pages add to).
        /// </summary>
        public IList<ReportFields> Items
        {
            get { return items; }
        }

        /// <summary>
        /// The button of the form that runs the report (the one whose Action it is); null when none.
        /// </summary>
        public object Owner
        {
            get
            {
                Form form = Form;
                return form == null ? null : form.Elements.OfType<Primitives.ButtonBase>().FirstOrDefault(b => b.Action == this);
            }
        }

        /// <summary>
        /// The names of the form's grids whose rows are the report's details, separated by commas.
        /// </summary>
        public string Grid { get; set; }

        public IHashObject PageParams
        {
            get { return pageParams ?? (pageParams = new HashObject()); }
            set { pageParams = value; }
        }

        /// <summary>
        /// Whether the report may be printed (pages hand it a right's flag, as bool?; null refuses).
        /// </summary>
        public bool? AllowPrint { get; set; }

        /// <summary>
        /// Whether the report may be exported (as AllowPrint).
        /// </summary>
        public bool? AllowExport { get; set; }

        public bool AllowPreviewEdit { get; set; }

        public bool AllowDesign { get; set; }

        /// <summary>
        /// Execute prints at once instead of previewing.
        /// </summary>
        public bool DirectPrint { get; set; }

        /// <summary>
        /// The detail tables print under their column headers.
        /// </summary>
        public bool ShowDetailHeader { get; set; }

        /// <summary>
        /// How many times the report may print in this run; 0 for no limit.
        /// </summary>
        public int PrintTimesLimit { get; set; }

        /// <summary>
        /// The kind of document the report exports to (1: a Word document, else a workbook).
        /// </summary>
        public int ReportFlag { get; set; }

        /// <summary>
        /// The report goes to the report service's control rather than to the print control; by
        /// default as the user chose (ConfigManager.UserConfig["UseBelnoRel"], the system
        /// settings page's print style), else as ClientSettings.DefaultUseBelnoRel says.
        /// </summary>
        public bool UseBelnoRel
        {
            get { return useBelnoRel ?? (Galbenia.Common.ConfigManager.UserConfig["UseBelnoRel"] as bool?) ?? ClientSettings.DefaultUseBelnoRel; }
            set
            {
                useBelnoRel = value;
                control = null;
            }
        }

        public bool IsUsingBelnoRel
        {
            get { return UseBelnoRel; }
        }

        /// <summary>Raised before a print or export; a handler that sets Cancel stops it.</summary>
        public event EventHandler<System.ComponentModel.CancelEventArgs> BeforeExecute;

        public event EventHandler<ReportInitStyleEventArgs> InitReportStyle;

        public event EventHandler<ReportGetMasterDataEventArgs> GetMasterData;

        public event EventHandler<ReportInitDetailDataEventArgs> InitDetailData;

        public event EventHandler<ReportInitDetailListEventArgs> InitDetailList;

        /// <summary>
        /// Prints at once when DirectPrint or ClientSettings.PrintOnExecuteForReport is set, else
        /// previews.
        /// </summary>
        public void Execute()
        {
            Execute(DirectPrint || ClientSettings.PrintOnExecuteForReport ? ReportExecuteAction.Print : ReportExecuteAction.Preview);
        }

        public void PrintDirectly()
        {
            Execute(ReportExecuteAction.Print);
        }

        public void ExportData()
        {
            Execute(ReportExecuteAction.Export);
        }

        public void Execute(ReportExecuteAction executeAction)
        {
            bool export = executeAction == ReportExecuteAction.Export || executeAction == ReportExecuteAction.ExportToExcel || executeAction == ReportExecuteAction.ExportReport;
            UIUtils.CheckError(export ? AllowExport != true : AllowPrint != true, export ? "该报表不允许导出" : "该报表不允许打印");
            EventHandler<System.ComponentModel.CancelEventArgs> before = BeforeExecute;
            if (before != null)
            {
                System.ComponentModel.CancelEventArgs args = new System.ComponentModel.CancelEventArgs();
                before(this, args);
                if (args.Cancel) return;
            }
            IBusinessReportInterceptor business = BusinessReportInterceptor;
            if (business == null) Run(executeAction, null);
            else business.DoCheckReport(new BusinessReportInterceptorCheckReportEventArgs(this, executeAction, check => Run(executeAction, check)));
        }

        /// <summary>
        /// Opens the report's template in the print control's designer.
        /// </summary>
        public void Design()
        {
            UIUtils.CheckError(!AllowDesign, "该报表不允许设计");
            DoInitialize();
            PageObject.Call(control, "Design", ReportName);
        }

        /// <summary>
        /// Whether the page's print control is there in the version that reports need; tells the
        /// user to install it when not.
        /// </summary>
        public bool CheckInstall()
        {
            DoInitialize();
            if (IsInstallReport()) return true;
            MessageBox.Show(string.Format("打印控件未安装或版本低于 {0}，请安装后重新打开页面", requiredVersion));
            return false;
        }

        /// <summary>
        /// Chooses the page's control that takes the report, and the version it needs.
        /// </summary>
        protected virtual void DoInitialize()
        {
            control = UseBelnoRel ? "BelnoRel" : "CPrint";
            requiredVersion = UseBelnoRel ? ClientSettings.RequiredBelnoRelVersion : ClientSettings.RequiredCPrintVersion;
        }

        protected bool IsInstallReport()
        {
            if (control == null) DoInitialize();
            object installed = HtmlPage.Window.Eval(string.Format("(function(c){{return c && c.Version ? String(c.Version) : null;}})(document.getElementById(\"{0}\"))", control));
            Version version, required;
            if (!Version.TryParse(installed as string ?? string.Empty, out version)) return false;
            return !Version.TryParse(requiredVersion ?? string.Empty, out required) || version >= required;
        }

        void Run(ReportExecuteAction executeAction, BusinessReportInterceptorCheckReportEventArgs check)
        {
            if (control == null) DoInitialize();
            ReportInitStyleEventArgs style = new ReportInitStyleEventArgs(null, -1);
            if (InitReportStyle != null) InitReportStyle(this, style);

            ReportGetMasterDataEventArgs master = new ReportGetMasterDataEventArgs(executeAction);
            Form form = Form;
            if (form != null)
            {
                master.Data = form.DataController.Data.Clone();
                foreach (IReportControl reportControl in form.Elements.OfType<IReportControl>().Where(c => c.ReportVisible))
                {
                    string field = ((IControl)reportControl).Name;
                    master.AddMasterField(reportControl.ReportField, field, false);
                    master.Data[field] = reportControl.ReportText;
                }
            }
            foreach (ReportField field in items.SelectMany(group => group.Fields))
            {
                master.AddMasterField(field.FieldName, field.DataField, false, !field.IsVisible);
            }
            if (GetMasterData != null) GetMasterData(this, master);

            List<DataGrid> grids = new List<DataGrid>();
            List<HashObject> details = new List<HashObject>();
            foreach (string name in (Grid ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                DataGrid grid = form == null ? null : form.FindControl<DataGrid>(name.Trim());
                UIUtils.CheckError(grid == null, "报表的表格“{0}”不存在", name.Trim());
                grids.Add(grid);
                details.Add(DetailTable(executeAction, grid));
            }
            if (check != null && check.DetailFields.Count > 0)
            {
                foreach (var table in check.DetailFields.GroupBy(f => f.table))
                {
                    object rows = check.DetailDataList == null ? null : check.DetailDataList.GetValue(table.Key ?? string.Empty);
                    details.Add(new HashObject(new[] { "table", "fields", "rows" }, table.Key, table.ToList(), rows));
                }
            }
            ReportInterceptorBeforePrintEventArgs beforePrint = new ReportInterceptorBeforePrintEventArgs(this, grids.ToArray(), details.SelectMany(d => ((IEnumerable)d["rows"] ?? new object[0]).Cast<object>()).ToList());
            if (Interceptor != null) Interceptor.DoBeforePrint(beforePrint);

            IHashObject options = new HashObject(new[] { "reportFlag", "style", "showDetailHeader", "allowPreviewEdit", "allowExport", "printTimesLimit", "dataDir", "servicePort" },
                ReportFlag, style.StyleIndex < 0 ? null : style.Styles[style.StyleIndex], ShowDetailHeader, AllowPreviewEdit, AllowExport == true,
                PrintTimesLimit > 0 ? (object)PrintTimesLimit : null, ClientSettings.CPrintDataDirName, UseBelnoRel && ClientSettings.DefaultUseBelnoRelService ? ClientSettings.ReportServicePort : null);
            object answer = PageObject.Call(control, executeAction.ToString(), ReportName, options,
                new HashObject(new[] { "fields", "data" }, master.MasterFields.ToList(), master.Data), details, beforePrint.Expansions.ToList());

            IBusinessReportInterceptor business = BusinessReportInterceptor;
            if (business == null) return;
            IHashObject done = answer as IHashObject ?? (answer is string ? (IHashObject)Carpa.Net.WebServiceProxy.ToClient(new JavaScriptSerializer().DeserializeObject((string)answer)) : null);
            if (done == null)
            {
                business.DoNoReport(new BusinessReportInterceptorNoReportEventArgs(this, executeAction));
                return;
            }
            ReportExecuteInfo info = new ReportExecuteInfo { PrintTimes = done.GetValue<int>("printTimes"), ExportTimes = done.GetValue<int>("exportTimes") };
            business.DoAfterReport(new BusinessReportInterceptorAfterReportEventArgs(this, executeAction, info, style.StyleIndex));
        }

        HashObject DetailTable(ReportExecuteAction executeAction, DataGrid grid)
        {
            IHashObjectList rows = grid.SaveData() as IHashObjectList;
            if (rows == null)
            {
                rows = new HashObjectList();
                foreach (IHashObject row in grid.SaveData()) rows.Add(row);
            }
            foreach (IHashObject row in rows)
            {
                if (InitDetailData != null) InitDetailData(this, new ReportInitDetailDataEventArgs(grid, row));
            }
            ReportInitDetailListEventArgs list = new ReportInitDetailListEventArgs(executeAction, rows);
            foreach (Column column in grid.Columns)
            {
                list.AddDetailField(grid.Name, column.Caption, column.DataField, column.IsVisible || column.ReportVisible);
            }
            if (InitDetailList != null) InitDetailList(this, list);
            return new HashObject(new[] { "table", "fields", "rows" }, grid.Name, list.DetailFields.ToList(), list.List);
        }
    }
}
