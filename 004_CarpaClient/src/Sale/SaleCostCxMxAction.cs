/*
 * Shows the sales cost detail report, with export and print gated by their own permissions. The
 * branch label and the branch column appear only when SysData.IfSType is set, and the form is
 * loaded from its gaml layout.
 */
using Carpa.Collections;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Sale.Proxy;
using Galbenia.Common;
using CarpaClient.Common;
using CarpaClient;

namespace CarpaClient.Sale
{
    public class SaleCostCxMxAction : ReportBasePager<SaleCostCxMxForm, SaleCostCxMxServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // An empty sfullname means no single branch was passed, so the label reads as all
            // managed branches.
            Form.stype.Text = (PageParams["sfullname"].ToString()==""?"所辖分支机构":PageParams["sfullname"].ToString());
            Form.stype.IsVisible = SysData.IfSType;
            Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_SALE_COST_ASSAY_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_SALE_COST_ASSAY_PRINT;
        }

        public SaleCostCxMxAction(SaleCostCxMxForm form) : base(form) { }

        public SaleCostCxMxAction() { }

        protected override SaleCostCxMxForm CreateForm()
        {
            return GamlReader.LoadForm<SaleCostCxMxForm>("Sale/SaleCostCxMx.gaml");
        }
    }
}
