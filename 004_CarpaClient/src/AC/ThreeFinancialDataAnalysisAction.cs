/*
 * Page action for a report form loaded from the AC/ThreeFinancialDataAnalysis.gaml layout, served
 * by its own service proxy. CreateForm supplies the form when none is passed to the constructor,
 * and the confirm handler only calls the form's DoOk.
 */
namespace CarpaClient.AC
{
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaServer.AC.Proxy;
    using System;

    public class ThreeFinancialDataAnalysisAction : ReportBasePager<ThreeFinancialDataAnalysisForm, ThreeFinancialDataAnalysisServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            base.Form.DoOk();
        }

        internal void doFormLoaded(object sender, EventArgs e)
        {
        }

        public ThreeFinancialDataAnalysisAction(ThreeFinancialDataAnalysisForm form) : base(form)
        {
        }

        public ThreeFinancialDataAnalysisAction()
        {
        }

        protected override ThreeFinancialDataAnalysisForm CreateForm()
        {
            return GamlReader.LoadForm<ThreeFinancialDataAnalysisForm>("AC/ThreeFinancialDataAnalysis.gaml");
        }
    }
}
