/*
 * A filter dialog that opens with PassType fixed to 1 and not editable. Confirm closes it with OK
 * without any checks, leaving the caller to read the form's values.
 */
using System;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml.Attributes;
using Galbenia.Windows.Common;

namespace CarpaClient.Common
{
    /// <summary>
    /// 岗位按经手人筛选器
    /// </summary>
    public class PosFilterRangeAction : PageAction<PosFilterRangeForm, CarpaServer.Common.Proxy.PosFilterRangeServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // PassType is set after the base initialization and then disabled, so the user cannot
            // pick another value.
            this.Form.PassType.Value = 1;
            this.Form.PassType.IsEnabled = false;

        }
        /// <summary>
        /// 确定按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doConfirm(object sender, EventArgs e)
        {
            this.Form.DoOk();
        }
        #region 构造函数

        public PosFilterRangeAction(PosFilterRangeForm form)
            : base(form)
        {
        }

        public PosFilterRangeAction()
        { 
        }

        #endregion

        protected override PosFilterRangeForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<PosFilterRangeForm>("Common/PosFilterRange.gaml");
        }
    }
}
