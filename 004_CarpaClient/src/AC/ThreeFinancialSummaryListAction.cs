/*
 * Opens a summary list page by loading its layout from AC/ThreeFinancialSummaryList.gaml, with no
 * behaviour added beyond the base page action.
 */
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.AC.Proxy;

namespace CarpaClient.AC
{
    public class ThreeFinancialSummaryListAction : PageAction<ThreeFinancialSummaryListForm, ThreeFinancialSummaryListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public ThreeFinancialSummaryListAction(ThreeFinancialSummaryListForm form) : base(form) { }
        public ThreeFinancialSummaryListAction() { }
        /// <summary>
        /// Builds the form from the gaml layout; the type argument must match the form type that
        /// the page action is declared with.
        /// </summary>
        protected override ThreeFinancialSummaryListForm CreateForm()
        {
            ThreeFinancialSummaryListForm form = Galbenia.Windows.Gaml.GamlReader.LoadForm<ThreeFinancialSummaryListForm>("AC/ThreeFinancialSummaryList.gaml");
            return form;
        }

    }
}
