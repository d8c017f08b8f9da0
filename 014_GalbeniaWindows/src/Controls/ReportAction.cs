using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Carpa.Collections;
using Galbenia.Windows.Common;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// The report of a page, run by its print button (the button's Action) or by code: it gathers
    /// the report's style, its master part (the form's report controls, then GetMasterData) and a
    /// detail table for each grid that Grid names (the grid's rows, InitDetailData for each row,
    /// then InitDetailList), and hands them to the report control of the hosting page, which
    /// prints, previews or exports them under ReportName.
    /// </summary>
    public class ReportAction : Control, IAction
    {
        internal const string ElementId = "Report";
        IHashObject pageParams;

        public ReportAction()
        {
            AllowPrint = true;
            AllowExport = true;
        }

        public string ReportName { get; set; }

        /// <summary>
        /// The names of the form's grids whose rows are the report's details, separated by commas.
        /// </summary>
        public string Grid { get; set; }

        public IHashObject PageParams
        {
            get { return pageParams ?? (pageParams = new HashObject()); }
            set { pageParams = value; }
        }

        public bool AllowPrint { get; set; }

        public bool AllowExport { get; set; }

        public bool AllowPreviewEdit { get; set; }

        public bool AllowDesign { get; set; }

        /// <summary>
        /// The kind of document the report exports to (1: a Word document, else a workbook).
        /// </summary>
        public int ReportFlag { get; set; }

        public event EventHandler BeforeExecute;

        public event EventHandler<ReportInitStyleEventArgs> InitReportStyle;

        public event EventHandler<ReportGetMasterDataEventArgs> GetMasterData;

        public event EventHandler<ReportInitDetailDataEventArgs> InitDetailData;

        public event EventHandler<ReportInitDetailListEventArgs> InitDetailList;

        /// <summary>
        /// Prints at once when ClientSettings.PrintOnExecuteForReport is set, else previews.
        /// </summary>
        public void Execute()
        {
            Execute(ClientSettings.PrintOnExecuteForReport ? ReportExecuteAction.Print : ReportExecuteAction.Preview);
        }

        public void Execute(ReportExecuteAction executeAction)
        {
            bool export = executeAction == ReportExecuteAction.Export || executeAction == ReportExecuteAction.ExportToExcel || executeAction == ReportExecuteAction.ExportReport;
            UIUtils.CheckError(export ? !AllowExport : !AllowPrint, export ? "该报表不允许导出" : "该报表不允许打印");
            EventHandler before = BeforeExecute;
            if (before != null) before(this, EventArgs.Empty);

            ReportInitStyleEventArgs style = new ReportInitStyleEventArgs(null, -1);
            if (InitReportStyle != null) InitReportStyle(this, style);

            ReportGetMasterDataEventArgs master = new ReportGetMasterDataEventArgs(executeAction);
            Form form = Form;
            if (form != null)
            {
                master.Data = form.DataController.Data.Clone();
                foreach (IReportControl control in form.Elements.OfType<IReportControl>().Where(c => c.ReportVisible))
                {
                    string field = ((IControl)control).Name;
                    master.AddMasterField(control.ReportField, field, false);
                    master.Data[field] = control.ReportText;
                }
            }
            if (GetMasterData != null) GetMasterData(this, master);

            List<object> details = new List<object>();
            foreach (string name in (Grid ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                DataGrid grid = form == null ? null : form.FindControl<DataGrid>(name.Trim());
                UIUtils.CheckError(grid == null, "报表的表格“{0}”不存在", name.Trim());
                details.Add(DetailTable(executeAction, grid));
            }

            PageObject.Call(ElementId, executeAction.ToString(), ReportName, ReportFlag, style.StyleIndex < 0 ? null : style.Styles[style.StyleIndex],
                new HashObject(new[] { "fields", "data" }, master.MasterFields.ToList(), master.Data), details);
        }

        HashObject DetailTable(ReportExecuteAction executeAction, DataGrid grid)
        {
            IList rows = grid.SaveData();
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
