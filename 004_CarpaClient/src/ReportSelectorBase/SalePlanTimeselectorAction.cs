/*
 * Report selector action pairing SalePlanTimeselectorForm with SalePlanTimeselectorServiceProxy
 * through RSLineBase. Its own code only loads the form from SalePlanTimeselector.gaml, while
 * Initialize defers to the base. Two constructors accept either an existing form or none.
 */
using System.Linq.Expressions;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.ReportSelectorBase.Proxy;


namespace CarpaClient.ReportSelectorBase
{
    public class SalePlanTimeselectorAction : RSLineBase<SalePlanTimeselectorForm, SalePlanTimeselectorServiceProxy>
    {

        public override void Initialize()
        {
            
            base.Initialize();

        }
        public SalePlanTimeselectorAction(SalePlanTimeselectorForm form) : base(form) { }

        public SalePlanTimeselectorAction() { }
        
        //创建GAML对应的Form对象			
        protected override SalePlanTimeselectorForm CreateForm()
		{			
			return GamlReader.LoadForm<SalePlanTimeselectorForm>("ReportSelectorBase/SalePlanTimeselector.gaml");
		}
    }
}
