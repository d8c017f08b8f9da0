using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.Common;
using SalePlanSelectorForm = SelneFen.ReportSelectorBase.SalePlanSelectorForm;


namespace CarpaClient.ReportSelectorBase
{
    /// <summary>
    /// 销售计划选择器选择单行Action
    /// </summary>
    public class SalePlanSelectorAction : RSLineBase<SalePlanSelectorForm, CarpaServer.ReportSelectorBase.Proxy.SalePlanSelectorServiceProxy>
    {
        /// <summary>
        /// override
        /// </summary>
        public override void Initialize()
        {
            // Pop-up action for choosing a single sales-plan row; list and service behaviour come
            // from RSLineBase.
            base.Initialize();
        }
        /// <summary>
        /// Initializes a new instance of the SalePlanSelectorAction class.
        /// </summary>
        /// <param name="form">form</param>
        public SalePlanSelectorAction(SalePlanSelectorForm form) : base(form) { }

        /// <summary>
        /// Initializes a new instance of the SalePlanSelectorAction class.
        /// </summary>
        public SalePlanSelectorAction() : base() { }

        /// <summary>
        /// 创建form
        /// </summary>
        /// <returns>form</returns>
        protected override SalePlanSelectorForm CreateForm()
        {
            // The form layout is loaded from the gaml page at this path.
            return GamlReader.LoadForm<SalePlanSelectorForm>("ReportSelectorBase/SalePlanSelector.gaml");
        }
    }
}
