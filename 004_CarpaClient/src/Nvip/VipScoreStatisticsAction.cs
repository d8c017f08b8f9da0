/*
 * Page action for the score statistics form loaded from Nvip/VipScoreStatistics.gaml, typed to
 * VipScoreStatisticsServiceProxy as its service. It adds no handlers and no set-up beyond the base
 * Initialize. The constructor taking a form passes it to the base, and the parameterless one calls
 * the base without one.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.Nvip.Proxy;

namespace CarpaClient.Nvip
{
    public class VipScoreStatisticsAction : PageAction<VipScoreStatisticsForm, VipScoreStatisticsServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        #region "构造函数"

        public VipScoreStatisticsAction(VipScoreStatisticsForm form)
            : base(form)
        {

        }
        

        public VipScoreStatisticsAction()
            : base()
        {

        }

        #endregion

        #region 实现抽象方法

        protected override VipScoreStatisticsForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<VipScoreStatisticsForm>("Nvip/VipScoreStatistics.gaml");
        }
        #endregion
    }
    
}
