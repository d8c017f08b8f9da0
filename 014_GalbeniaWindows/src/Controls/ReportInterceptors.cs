using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// Looks at a report's detail before it prints: the grids it comes from, the detail rows, and
    /// may expand a detail column into several (the sizes of a size group).
    /// </summary>
    public interface IReportInterceptor
    {
        void DoBeforePrint(ReportInterceptorBeforePrintEventArgs e);
    }

    /// <summary>One detail column printed as several: the values by key and the printed names by key.</summary>
    public class ReportColumnExpansion
    {
        public string Column;
        public IHashObject Values;
        public IHashObject DesignNames;
        public string Name;
    }

    public class ReportInterceptorBeforePrintEventArgs : EventArgs
    {
        readonly List<ReportColumnExpansion> expansions = new List<ReportColumnExpansion>();

        public ReportInterceptorBeforePrintEventArgs(ReportAction sender, DataGrid[] grids, IList detailList)
        {
            Sender = sender;
            Grids = grids;
            DetailList = detailList;
        }

        public ReportAction Sender { get; private set; }

        public DataGrid[] Grids { get; private set; }

        public IList DetailList { get; private set; }

        public IList<ReportColumnExpansion> Expansions
        {
            get { return expansions; }
        }

        /// <summary>Prints column as one column per key of values, named by designNames, the group named name.</summary>
        public void ExpandColumn(string column, IHashObject values, IHashObject designNames, string name)
        {
            expansions.Add(new ReportColumnExpansion { Column = column, Values = values, DesignNames = designNames, Name = name });
        }
    }

    /// <summary>
    /// The application's hook around every report a ReportAction runs: DoCheckReport decides
    /// whether and how it runs (calling DoReport to go on), DoAfterReport follows a report run,
    /// DoNoReport a report not run.
    /// </summary>
    public interface IBusinessReportInterceptor
    {
        void DoCheckReport(BusinessReportInterceptorCheckReportEventArgs e);

        void DoAfterReport(BusinessReportInterceptorAfterReportEventArgs e);

        void DoNoReport(BusinessReportInterceptorNoReportEventArgs e);
    }

    public abstract class BusinessReportInterceptorEventArgs : EventArgs
    {
        protected BusinessReportInterceptorEventArgs(ReportAction sender, ReportExecuteAction executeAction)
        {
            Sender = sender;
            ExecuteAction = executeAction;
        }

        public ReportAction Sender { get; private set; }

        public Form Form
        {
            get { return Sender.Form; }
        }

        public ReportExecuteAction ExecuteAction { get; private set; }
    }

    /// <summary>Asked before a report runs; DoReport runs it, with the detail fields and rows added here.</summary>
    public class BusinessReportInterceptorCheckReportEventArgs : BusinessReportInterceptorEventArgs
    {
        readonly Action<BusinessReportInterceptorCheckReportEventArgs> doReport;
        readonly List<DetailFieldData> detailFields = new List<DetailFieldData>();

        public BusinessReportInterceptorCheckReportEventArgs(ReportAction sender, ReportExecuteAction executeAction, Action<BusinessReportInterceptorCheckReportEventArgs> doReport)
            : base(sender, executeAction)
        {
            this.doReport = doReport;
        }

        public IList<DetailFieldData> DetailFields
        {
            get { return detailFields; }
        }

        /// <summary>Detail rows by table (grid) name, for the fields added by table.</summary>
        public IHashObject DetailDataList { get; set; }

        public void AddDetailField(string table, string name, string dataField, bool visible)
        {
            detailFields.Add(new DetailFieldData { table = table, name = name, dataField = dataField, visible = visible });
        }

        public void DoReport()
        {
            doReport(this);
        }
    }

    /// <summary>How often a report was printed and exported.</summary>
    public class ReportExecuteInfo
    {
        public int PrintTimes { get; set; }

        public int ExportTimes { get; set; }
    }

    public class BusinessReportInterceptorAfterReportEventArgs : BusinessReportInterceptorEventArgs
    {
        public BusinessReportInterceptorAfterReportEventArgs(ReportAction sender, ReportExecuteAction executeAction, ReportExecuteInfo executeInfo, int styleIndex)
            : base(sender, executeAction)
        {
            ExecuteInfo = executeInfo;
            StyleIndex = styleIndex;
        }

        public ReportExecuteInfo ExecuteInfo { get; private set; }

        /// <summary>The style (template) the report ran with.</summary>
        public int StyleIndex { get; private set; }
    }

    public class BusinessReportInterceptorNoReportEventArgs : BusinessReportInterceptorEventArgs
    {
        public BusinessReportInterceptorNoReportEventArgs(ReportAction sender, ReportExecuteAction executeAction)
            : base(sender, executeAction)
        {
        }
    }
}
