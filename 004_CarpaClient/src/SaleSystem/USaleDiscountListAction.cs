/*
 * Opens the 折扣率查询 page: the action pairs USaleDiscountListForm with USaleDiscountListServiceProxy
 * through PageAction, leaves initialization to the base class, and creates its form from the
 * markup file SaleSystem/USaleDiscountList.gaml.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.SaleSystem.Proxy;
using Galbenia.Windows.Common;

namespace CarpaClient.SaleSystem
{
    /// <summary>
    /// 操作 UniV2.0 >> 折扣率查询
    /// </summary>
    public class USaleDiscountListAction : PageAction<USaleDiscountListForm, USaleDiscountListServiceProxy>
    {
        /// <summary>
        /// 初始化页面
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        public USaleDiscountListAction(USaleDiscountListForm form)
            : base(form)
        {
        }

        public USaleDiscountListAction()
        {
        }

        /// <summary>
        /// 创建界面
        /// </summary>
        /// <returns></returns>
        protected override USaleDiscountListForm CreateForm()
        {
            // The form comes from this markup path, so moving or renaming the .gaml file means
            // changing this string too.
            return GamlReader.LoadForm<USaleDiscountListForm>("SaleSystem/USaleDiscountList.gaml");
        }
    }
}
