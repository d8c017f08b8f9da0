/*
 * Backs the filter form for price-protection notices on the ReportBasePager base. Apart from
 * constructors and form creation, it adds only doConfirm, which calls DoOk on the form; its other
 * behaviour comes from the base class and the GAML form loaded in CreateForm.
 */
using Carpa;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.PriceProtect.Proxy;
using System;
using CarpaClient.Utils;

namespace CarpaClient.PriceProtect {
    /// <summary>
    /// 商保通知单查询
    /// </summary>
    public class RemotePriceFilterAction : ReportBasePager<RemotePriceFilterForm, RemotePriceFilterServiceProxy> {
        public override void Initialize() {
            base.Initialize();
        }

        /// <summary>
        /// 查询,翻页
        /// </summary>
        public void doConfirm(object sender, EventArgs e) {
            this.Form.DoOk();
        }

        #region 构造函数

        public RemotePriceFilterAction(RemotePriceFilterForm form)
            : base(form) {
        }

        public RemotePriceFilterAction()
            : base() {
        }

        #endregion

        #region CreateForm
        protected override RemotePriceFilterForm CreateForm() {
            return GamlReader.LoadForm<RemotePriceFilterForm>("PriceProtect/RemotePriceFilter.gaml");
        }
        #endregion
    }
}
