/*
 * Opens the 滞销商品查询 page: the action pairs UQryUnSalebleDetailForm with
 * UQryUnSalebleDetailServiceProxy through PageAction, adds nothing to the base initialization, and
 * builds its form by loading the markup file SaleSystem/UQryUnSalebleDetail.gaml.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.SaleSystem.Proxy;
using Galbenia.Windows.Common;

namespace CarpaClient.SaleSystem
{
    /// <summary>
    /// 操作 UniV2.0 >> 滞销商品查询
    /// </summary>
    public class UQryUnSalebleDetailAction : PageAction<UQryUnSalebleDetailForm, UQryUnSalebleDetailServiceProxy>
    {
        /// <summary>
        /// 初始化页面
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        public UQryUnSalebleDetailAction(UQryUnSalebleDetailForm form)
            : base(form)
        {
        }

        public UQryUnSalebleDetailAction()
        {
        }

        /// <summary>
        /// 创建界面
        /// </summary>
        /// <returns></returns>
        protected override UQryUnSalebleDetailForm CreateForm()
        {
            // The page's controls are loaded from this markup file, so the path has to stay in
            // step with the file's location and with the form type named here.
            return GamlReader.LoadForm<UQryUnSalebleDetailForm>("SaleSystem/UQryUnSalebleDetail.gaml");
        }
    }
}
