/*
 * Provides the action for the ordering-choice form of the store distributing query: it loads the
 * form layout from its gaml file and adjusts the ordering options during initialization.
 * Confirming simply hands control to the form's own DoOk.
 */
using System;
using System.Windows.Controls;

using Carpa;
using Galbenia.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;

namespace CarpaClient.Stat
{
    /// <summary>
    /// 代配查询_门店,按排序方式
    /// </summary>
    public class DistributingOrderbyAction : PageAction<DistributingOrderbyForm, CarpaServer.Stat.Proxy.DistributingOrderbyServiceProxy>
    {
        public DistributingOrderbyAction(DistributingOrderbyForm form) : base(form) { }
        public DistributingOrderbyAction() { }

        #region 按钮动作
        internal void doConfirm(object sender, EventArgs e)
        {
            this.Form.DoOk();
        }
        #endregion

        protected override DistributingOrderbyForm CreateForm()
        {
            return GamlReader.LoadForm<DistributingOrderbyForm>("Stat/DistributingOrderby.gaml");
        }
        public override void Initialize()
        {
            // Without double units, the ordering list is cut to two entries with values 0 and 2.
            // Value 1 is absent from this list. The list is set before base.Initialize() runs.
            if (!UserConfig.DoubleUnit) this.Form.radioOrderby.ListItems = "0=按总计数量排序,2=按总计金额排序";
            base.Initialize();
        }
    }
}
