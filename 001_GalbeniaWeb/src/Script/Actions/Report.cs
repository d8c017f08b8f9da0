using System;
using System.Web.SessionState;

namespace Galbenia.Web.Script.Actions
{
    /// <summary>
    /// A report that a print button prints (&lt;ReportAction Name="..." Mode="FullData"&gt; inside
    /// &lt;PrintButton&gt;). Its &lt;MasterFields&gt; and &lt;DetailFields&gt; name the fields shown;
    /// the report's description (name, mode, fields) is kept in the context under Name.
    /// </summary>
    public class Report : Tag
    {
        private readonly HashObjectList masterFields = new HashObjectList();
        private readonly HashObjectList detailFields = new HashObjectList();

        public string Name { get; set; }

        public ReportMode Mode { get; set; }

        internal HashObjectList MasterFieldList { get { return masterFields; } }

        internal HashObjectList DetailFieldList { get { return detailFields; } }

        public override void DoTag(HtmlTextWriter writer)
        {
            if (String.IsNullOrEmpty(Name)) throw new MissingAttributeException("Name");
            InvokeBody(writer);
            context[Name] = new HashObject(new[] { "name", "mode", "masterFields", "detailFields" },
                Name, Mode.ToString(), masterFields, detailFields);
        }

        /// <summary>
        /// What the client needs before it prints: the report parameters and master fields that
        /// the application's IReportInit gives (nothing when none is registered).
        /// </summary>
        public static object GetInitData(HttpSessionState session)
        {
            IHashObject data = new HashObject();
            IReportInit init = Settings.ReportInit;
            if (init != null)
            {
                ReportParams reportParams = new ReportParams();
                init.SetReportParams(reportParams);
                IHashObject fields = new HashObject();
                init.AddMasterFields(fields);
                data["Params"] = reportParams;
                data["MasterFields"] = fields;
            }
            return data;
        }
    }

    /// <summary>
    /// The fields of a report's master part or detail part (&lt;Field&gt; tags inside).
    /// </summary>
    public abstract class ReportFieldGroup : Tag
    {
        internal abstract HashObjectList GetFieldList(Report report);

        internal HashObjectList Fields { get; private set; }

        public override void DoTag(HtmlTextWriter writer)
        {
            Report report = FindAncestorWithType(typeof(Report)) as Report;
            if (report == null) throw new ScriptTagException("请把 <" + GetType().Name + "> 标签放到 <ReportAction> 标签内");
            Fields = GetFieldList(report);
            InvokeBody(writer);
        }
    }

    public class MasterFields : ReportFieldGroup
    {
        internal override HashObjectList GetFieldList(Report report) { return report.MasterFieldList; }
    }

    public class DetailFields : ReportFieldGroup
    {
        internal override HashObjectList GetFieldList(Report report) { return report.DetailFieldList; }
    }

    /// <summary>
    /// A field of a report (&lt;Field DataField="..." Caption="..."/&gt;).
    /// </summary>
    public class ReportField : Tag
    {
        public string DataField { get; set; }

        public string Caption { get; set; }

        public override void DoTag(HtmlTextWriter writer)
        {
            ReportFieldGroup group = FindAncestorWithType(typeof(ReportFieldGroup)) as ReportFieldGroup;
            if (group == null) throw new ScriptTagException("请把 <Field> 标签放到 <MasterFields> 或 <DetailFields> 标签内");
            if (String.IsNullOrEmpty(DataField)) throw new MissingAttributeException("DataField");
            group.Fields.Add(new HashObject(new[] { "dataField", "caption" }, DataField, Caption ?? DataField));
        }
    }
}
