/*
 * Page action for the input form loaded from Nvip/VipStoredMoneyStatisticsInput.gaml, typed to
 * VipStoredMoneyStatisticsInputServiceProxy. Initialize only runs the base set-up, and no handlers
 * are defined here. This class therefore adds nothing beyond binding the form type, its service
 * proxy and the layout path.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Nvip.Proxy;
using Carpa.Collections;

namespace CarpaClient.Nvip
{
    public class VipStoredMoneyStatisticsInputAction : PageAction<VipStoredMoneyStatisticsInputForm, VipStoredMoneyStatisticsInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        #region "构造函数"

        public VipStoredMoneyStatisticsInputAction(VipStoredMoneyStatisticsInputForm form)
            : base(form)
        {

        }
        

        public VipStoredMoneyStatisticsInputAction()
            : base()
        {

        }

        #endregion

        #region 实现抽象方法

        protected override VipStoredMoneyStatisticsInputForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<VipStoredMoneyStatisticsInputForm>("Nvip/VipStoredMoneyStatisticsInput.gaml");
        }
        #endregion
    }
    
}
