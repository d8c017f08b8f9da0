/*
 * Runs the inbound-price settings page for product types. It builds the form from its markup file,
 * and Initialize shows the stype panel only when SysData.IfSType is true.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.QP.Stat.Proxy;
namespace CarpaClient.QP.Stat {
    /// <summary>
    /// 运营设置 - 商品类型管理 - 入库价格管理
    /// </summary>
    public class StockPtypeBuyConfigAction : PageAction<StockPtypeBuyConfigForm,StockPtypeBuyConfigServiceProxy> {

        #region -- 覆盖方法 - 加载view界面

        public override void Initialize() {
            base.Initialize();
            // The panel's visibility is set once here and does not follow later changes to
            // SysData.IfSType.
            Form.stypePanel.IsVisible = SysData.IfSType;
        }

        #endregion

        public StockPtypeBuyConfigAction(StockPtypeBuyConfigForm form)
            : base(form) { }

        public StockPtypeBuyConfigAction() { }

        #region -- gaml文件 创建/加载 - 必须重写的方法

        protected override StockPtypeBuyConfigForm CreateForm() {
            return GamlReader.LoadForm<StockPtypeBuyConfigForm>("QP/Stat/StockPtypeBuyConfig.gaml");
        }

        #endregion

    }
}
