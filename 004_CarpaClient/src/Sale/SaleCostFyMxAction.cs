/*
 * Shows a paged report of sale cost details. The branch field shows the passed branch name, falls
 * back to a caption for all subordinate branches, and is hidden unless SysData.IfSType is true.
 * Export and print each follow their own permission flag.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using CarpaServer.Sale.Proxy;
using CarpaClient.Utils;  

namespace CarpaClient.Sale
{
    public class SaleCostFyMxAction : ReportBasePager<SaleCostFyMxForm, SaleCostFyMxServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            //机构
            Form.stype.Text = PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : PageParams["sfullname"].ToString();
           //是否显示机构明细
           Form.stype.IsVisible = SysData.IfSType;
        }

        public override bool ExportLimit()
        {
            // The report base class asks these overrides before allowing export or print.
            return Limit.LIMIT_SALE_COST_ASSAY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_SALE_COST_ASSAY_PRINT;
        } 

        public SaleCostFyMxAction(SaleCostFyMxForm form) : base(form)
        {
        }
        public SaleCostFyMxAction()
        {

        }

        protected override SaleCostFyMxForm CreateForm()
        {
            return GamlReader.LoadForm<SaleCostFyMxForm>("Sale/SaleCostFyMx.gaml");
        }

    }
}
