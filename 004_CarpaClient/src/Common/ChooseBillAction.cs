/*
 * Defines a page for choosing bills on top of ReportBasePager; it adds no setup beyond the base
 * class and loads its layout from Common/ChooseBill.gaml.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;

namespace CarpaClient.Common
{
    /// <summary>
    /// 随心选单据页面处理
    /// </summary>
    public class ChooseBillAction : ReportBasePager<ChooseBillForm, CarpaServer.Common.Proxy.ChooseBillServiceProxy>
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// The handler body is empty, so label clicks bound to it have no effect.
        /// </summary>
        public void doLableClick(object sender, EventArgs e)
        {
        }

   #region 构造
        public ChooseBillAction(ChooseBillForm form)
            : base(form)
        {
        }

        public ChooseBillAction()
            : base()
        {
        }

        protected override ChooseBillForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<ChooseBillForm>("Common/ChooseBill.gaml");
        }
        #endregion
    }
}
