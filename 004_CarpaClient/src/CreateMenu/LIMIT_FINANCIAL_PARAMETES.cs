/*
 * Menu entry for the financial parameter settings. It only creates the AcParamsAction page and
 * shows it modally, with no parameters set.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Carpa;
using CarpaClient.Account;
using CarpaClient.Base;
using CarpaClient.Plug;



namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 理财参数设置
    /// </summary>
    public class LIMIT_FINANCIAL_PARAMETES : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AcParamsAction));
            action.ExecuteModal();
        }
    }
}
