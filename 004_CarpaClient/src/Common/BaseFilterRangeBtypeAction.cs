/*
 * Confirms a trading-unit type choice in a small dialog whose layout is loaded from gaml.
 */
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
namespace CarpaClient.Common {
    /// <summary>
    /// 选择往来单位类型
    /// </summary>
    public class BaseFilterRangeBtypeAction :
        PageAction<BaseFilterRangeBtypeForm,
        BaseFilterRangeBtypeServiceProxy> {
        public override void Initialize() {
            base.Initialize();
        }

        internal void doConfirm(object sender, System.EventArgs e) {
            // Copies the fullname field's value into the dealbtypeid field before closing with OK;
            // doConfirm is internal, so only code in the same assembly can call it.
            Form.dealbtypeid.Value = Form.fullname.Value;
            Form.DoOk();

        }
        #region 自定义构造方法
            /// <summary>
            /// 设置Form构造方法
            /// </summary>
            /// <param name="form">BaseFilterRangeBtypeForm</param>
            public BaseFilterRangeBtypeAction(BaseFilterRangeBtypeForm form) : base(form)
            {
            }

            #endregion
            #region 默认构造方法
            /// <summary>
            ///默认构造方法
            /// </summary>
            public BaseFilterRangeBtypeAction()
            {
            }
        #endregion
        protected override BaseFilterRangeBtypeForm CreateForm() {
            return GamlReader.LoadForm<BaseFilterRangeBtypeForm>("Common/BaseFilterRangeBtype.gaml");
        }
    }
}
