/*
 * Client page action for a per-unit sales price analysis: it loads its form from a GAML layout
 * and, during Initialize, runs a permission check on that module that can alter the price column
 * of both the minimum and maximum grids.
 */
using CarpaClient.Common;
using CarpaClient.Common;
using CarpaClientScheme;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows;
using CarpaServer.Proxy;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;

namespace CarpaClient.Report
{
    /// <summary>
    /// 销售价格值百分比分析（按单位）
    /// </summary>
    public class OutPriceFxUnitAction : PageAction<OutPriceFxUnitForm, OutPriceFxUnitServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            DoCostLimit();
        }

        internal void DoCostLimit()
        {
            // Limit returns false when the operator lacks Access on this module; only then is the
            // price column of both grids passed to ReplaceToMack, so permitted operators keep the
            // grids unchanged.
            if (!LimitUtils.Limit((int)CarpaServer.Common.Proxy.ModuleCode.单位销售价格百分比分析, OperatorLimit.Access, 0))
            {
                ReportCommon.ReplaceToMack(this.Form.MinGrid, new string[] { "price" });
                ReportCommon.ReplaceToMack(this.Form.MaxGrid, new string[] { "price" });
            }
        }

        public OutPriceFxUnitAction(OutPriceFxUnitForm form) : base(form) { }
        public OutPriceFxUnitAction() { }

        protected override OutPriceFxUnitForm CreateForm()
        {
            return GamlReader.LoadForm<OutPriceFxUnitForm>("Report/OutPriceFxUnit.gaml");
        }


    }
}
