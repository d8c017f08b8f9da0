using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Sale
{
    /// <summary>
    /// 职员销售类型分析 - 明细行: the line report the analysis list opens for an employee
    /// (doShowLine); the zero button switches whether rows of zero are queried too.
    /// </summary>
    public class EmployerSaletypeAnalysisDisplay_LineAction : ReportBasePager<EmployerSaletypeAnalysisDisplay_LineForm, CarpaServer.Sale.Proxy.EmployerSaletypeAnalysisDisplay_LineServiceProxy>
    {
        public override bool ExportLimit()
        {
            return Limit.LIMIT_EMPLOYEE_SALETYPE_FX_QUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_EMPLOYEE_SALETYPE_FX_QUERY_PRINT;
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender, e);
        }

        public void doshowzero(object sender, EventArgs e)
        {
            var param = Form.grid.Pager.QueryParams.Clone();
            param["isshowzero"] = param.GetValue<int>("isshowzero", 0) == 1 ? 0 : 1;
            Form.grid.Pager.Refresh(param);
        }

        public EmployerSaletypeAnalysisDisplay_LineAction(EmployerSaletypeAnalysisDisplay_LineForm form)
            : base(form)
        {
        }

        public EmployerSaletypeAnalysisDisplay_LineAction()
        {
        }

        protected override EmployerSaletypeAnalysisDisplay_LineForm CreateForm()
        {
            return GamlReader.LoadForm<EmployerSaletypeAnalysisDisplay_LineForm>("Sale/EmployerSaletypeAnalysisDisplay_Line.gaml");
        }
    }
}
