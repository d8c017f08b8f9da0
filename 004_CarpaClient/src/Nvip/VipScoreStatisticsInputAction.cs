/*
 * Hosts the VIP score statistics input page, pairing its form with its service proxy and loading
 * the form from a GAML layout. Initialization and construction add nothing beyond the base page
 * action.
 */
using Galbenia.Windows.Controls;
using CarpaServer.Nvip.Proxy;
using System.Windows;
using CarpaServer.Common.Proxy;
using CarpaClient.Common;
using CarpaClient.Plug;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows;

namespace CarpaClient.Nvip
{
    public class VipScoreStatisticsInputAction : PageAction<VipScoreStatisticsInputForm, VipScoreStatisticsInputServiceProxy>
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            #region 代码封装过程触发的事件方法
            base.Initialize();
            #endregion
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="form"></param>
        public VipScoreStatisticsInputAction(VipScoreStatisticsInputForm form)
            : base(form)
        {
        }
        
        public VipScoreStatisticsInputAction()
            : base()
        {
        }

        protected override VipScoreStatisticsInputForm CreateForm()
        {
            // The layout path decides which controls the form has, so it must match the form type.
            return GamlReader.LoadForm<VipScoreStatisticsInputForm>("Nvip/VipScoreStatisticsInput.gaml");
        }
    }
}
