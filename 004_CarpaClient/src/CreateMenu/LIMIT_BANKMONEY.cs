/*
 * Shows HkFxInputAction modally. It creates the action through ObjectFactory and calls the
 * action's own ExecuteModal, so neither ActionFormEvent nor the inherited _Form takes part in
 * opening it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Account;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;
using SelneFen.Account;
namespace CarpaClient.CreateMenu
{
	/// <summary>
	/// 核销管理
	/// </summary>
	public class LIMIT_BANKMONEY : BaseMenu
    {

        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(HkFxInputAction)).ExecuteModal();

        }
    }
}
