/*
 * Page action for the range filter form. CreateForm loads the layout from
 * "Common/BaseFilterRange.gaml", Initialize adds nothing to the base setup, and doConfirm
 * completes the form.
 */
using System;
using CarpaServer.Common.Proxy;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;

namespace CarpaClient.Common
{
    public class BaseFilterRangeAction : ReportBasePager<BaseFilterRangeForm, BaseFilterRangeServiceProxy>
    {
        public override void  Initialize()
        {
            base.Initialize();
        }

        
        /// <summary>
        /// Confirm handler. It calls DoOk on the form without reading or checking any field first.
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            this.Form.DoOk();
        }

        #region 构造函数
        public BaseFilterRangeAction(BaseFilterRangeForm form) : base(form) { }
        public BaseFilterRangeAction() { }
        protected override BaseFilterRangeForm CreateForm()
        {
            return GamlReader.LoadForm<BaseFilterRangeForm>("Common/BaseFilterRange.gaml");
        }
        #endregion
    }
}
