/*
 * Menu entry that creates a QueryTypeInputBrandAction page through the object factory and opens it
 * modally without setting any page parameters.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 品牌业务分析
    /// </summary>
    public class LIMIT_BRAND_YWFX_QUERY
        : BaseMenu
    {
        #region 动作路径

        /// <summary>
        /// 动作路径
        /// </summary>
        public override void ExecuteCreatPage()
        {
            CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Account.QueryTypeInputBrandAction)).ExecuteModal();
        }
        #endregion
    }
}
