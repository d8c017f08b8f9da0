/*
 * Shows a receivable or payable detail report, chosen by the type page parameter. The value "1"
 * selects receivables and any other value selects payables; this choice sets the titles, the
 * amount column caption and the export and print permissions. Branch and foreign-currency columns
 * appear only when the matching system settings are on.
 */
namespace CarpaClient.Service
{
    public class ArApBaseDetailAction : ReportBasePager<ArApBaseDetailForm, CarpaServer.Service.Proxy.ArApBaseDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Form.stypepanel.IsVisible = CarpaClient.SysData.IfSType;
            // An empty sfullname falls back to a fixed label for all subordinate branches.
            this.Form.stype.Text = this.PageParams["sfullname"].ToString() == "" ? "所辖分支机构"
                : this.PageParams["sfullname"].ToString();
            this.Form.stype.IsVisible = CarpaClient.SysData.IfSType;
            this.Form.Title = this.PageParams["type"].ToString() == "1" ? "应收明细" : "应付明细";
            this.Form.labletitle.Text = this.PageParams["type"].ToString() == "1" ? "应收明细" : "应付明细";
            this.Form.grid.Columns["ysyf"].Caption = this.PageParams["type"].ToString() == "1" ? "应收/预收金额" : "应付/预付金额";
            // The currency name, rate and total columns are shown only when foreign currency is
            // enabled.
            this.Form.grid.Columns["cfullname"].IsVisible = CarpaClient.SysData.IsForeignCurrency;
            this.Form.grid.Columns["rate"].IsVisible = CarpaClient.SysData.IsForeignCurrency;
            this.Form.grid.Columns["total"].IsVisible = CarpaClient.SysData.IsForeignCurrency;
        }

        public override bool ExportLimit()
        {
            return this.PageParams["type"].ToString() == "1" ? CarpaClient.Limit.LIMIT_INI_AR_REPORT : CarpaClient.Limit.LIMIT_INI_AP_REPORT;
        }

        public override bool PrintLimit()
        {
            return this.PageParams["type"].ToString() == "1" ? CarpaClient.Limit.LIMIT_INI_AR_PRINT : CarpaClient.Limit.LIMIT_INI_AP_PRINT;
        }

        public ArApBaseDetailAction(ArApBaseDetailForm form) : base(form) { }

        public ArApBaseDetailAction() { }

        override protected ArApBaseDetailForm CreateForm()
        {
            // Loads the layout from Service/ArApBaseDetail.gaml, which provides the named controls
            // that Initialize sets.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<ArApBaseDetailForm>("Service/ArApBaseDetail.gaml");
        }
    }
}
