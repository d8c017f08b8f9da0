/*
 * Runs a two-step flow. First a modal CheckeSkInputAction is shown. Each time its form raises Ok,
 * the form's SaveData result is copied into a new CheckeSkListAction's PageParams, and that list
 * then opens as an MDI page.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Account;
using CarpaClient.CreateMenu;
using System;



namespace CarpaClient.CreateMenu
{
	/// <summary>
	/// 核销管理
	/// </summary>
	public class LIMIT_BILLCHECKE_ARAP :BaseMenu
	{
        public override void ExecuteCreatPage()
        {
            PageAction zdAction =
            CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CheckeSkInputAction));
            zdAction.ExecuteModal();
            zdAction.Form.Ok += (sender1, e1) =>
            {
                PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(
                    typeof(CarpaClient.Account.CheckeSkListAction));
                zdAction.Form.SaveData().CopyTo(action.PageParams);
                action.ExecuteMDI();
            };

        }
	}
}
