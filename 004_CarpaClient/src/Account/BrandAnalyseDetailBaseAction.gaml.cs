/*
 * Supplies the report action's constructors and its form factory. The form-taking constructor
 * attaches an existing form, while CreateForm loads a new one from
 * Account/BrandAnalyseDetailBase.gaml.
 */
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Account
{
    public partial class BrandAnalyseDetailBaseAction
    {
        public BrandAnalyseDetailBaseAction(BrandAnalyseDetailBaseForm form) : base(form) { }

        public BrandAnalyseDetailBaseAction()
        {
        }

        protected override BrandAnalyseDetailBaseForm CreateForm()
        {
            return GamlReader.LoadForm<BrandAnalyseDetailBaseForm>("Account/BrandAnalyseDetailBase.gaml");
        }
    }
}
