/*
 * Report selector action that binds BeyondYearCurrencyForm to BeyondYearCurrencyServiceProxy
 * through RSLineBase; its only behaviour of its own is building the form from the
 * BeyondYearCurrency.gaml layout, and Initialize adds nothing to the base.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.ReportSelectorBase.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.ReportSelectorBase
{
    public class BeyondYearCurrencyAction : RSLineBase<BeyondYearCurrencyForm, BeyondYearCurrencyServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
        }
        public BeyondYearCurrencyAction(BeyondYearCurrencyForm form) : base(form) { }

        public BeyondYearCurrencyAction() { }
        
        //创建GAML对应的Form对象			
        protected override BeyondYearCurrencyForm CreateForm()
		{			
			return GamlReader.LoadForm<BeyondYearCurrencyForm>("ReportSelectorBase/BeyondYearCurrency.gaml");
		}
    }
}
