/*
 * Menu entry whose page creation builds BrandCompanyExpenseInputAction through ObjectFactory and
 * shows it modally, with no parameters passed.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 总公司专柜费用查询
    /// </summary>
    public class LIMIT_EXPENSE_COMPANYBRAND_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Account.BrandCompanyExpenseInputAction));
            action.ExecuteModal();
        }
    }
}
