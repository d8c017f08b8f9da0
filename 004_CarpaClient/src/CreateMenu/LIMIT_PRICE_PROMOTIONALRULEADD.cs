/*
 * Opens CarpaClient.Vch.PromoRuleBillAction as an MDI page through ActionFormEvent.doExecuteMDI
 * with the inherited _Form. The type is written fully qualified because CarpaClient.Vch is not
 * among this file's imports.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Sale;
using CarpaClient.Stat;
using Carpa.Collections;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;
using CarpaClient.Utils;
namespace CarpaClient.CreateMenu
{
	/// <summary>
	/// 新建买赠订单
	/// </summary>
    public class LIMIT_PRICE_PROMOTIONALRULEADD : BaseMenu
    {

        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.Vch.PromoRuleBillAction)), _Form);
        }
    }
}
