/*
 * Report page action that loads its form from a GAML layout and, during initialization, turns off
 * export on both grids when the operator limit check fails.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient.Common;

namespace CarpaClient.Report
{
    public class InPriceFxUnitAction : PageAction<InPriceFxUnitForm, InPriceFxUnitServiceProxy>
    {
        public InPriceFxUnitAction(InPriceFxUnitForm form)
            : base(form)
        {
        }

        public InPriceFxUnitAction()
        {
        }

        protected override InPriceFxUnitForm CreateForm()
        {
            return GamlReader.LoadForm<InPriceFxUnitForm>("Report/InPriceFxUnit.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            // When the export limit check returns false, both the minimum and maximum grids lose
            // their export option.
            if (!LimitUtils.Limit(426, OperatorLimit.Export, 0))
            {
                Form.MinGrid.AllowExport = false;
                Form.MaxGrid.AllowExport = false;
            }
        }
    }
}
