/*
 * Chains two modal pages. EmployeeWldzCxInputAction is shown first. An Ok handler on its form then
 * turns the form's SaveData result into the PageParams of a new MultiEmployeeSelectorAction, which
 * is also shown modally.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Account;
using System;


namespace CarpaClient.CreateMenu
{
	/// <summary>
	/// 员工往来对账查询
	/// </summary>
	public class LIMIT_EMPLOYEEWLDZ_QUERY :BaseMenu
	{
        /// <summary>
        /// 员工往来对账查询
        /// </summary>
        public override void ExecuteCreatPage()
        {
            PageAction zyaction =
                CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(EmployeeWldzCxInputAction));


            zyaction.ExecuteModal();
            zyaction.Form.Ok += (sender1, e1) =>
                 {
                     Carpa.Collections.IHashObject hashObj = zyaction.Form.SaveData();
                     PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(
                         typeof(CarpaClient.Common.MultiEmployeeSelectorAction));
                     // The saved values go into the selector's PageParams before ExecuteModal, so
                     // the selector starts with whatever the first form saved.
                     hashObj.CopyTo(action.PageParams);
                     action.ExecuteModal();
                 };
        }

	}
}
