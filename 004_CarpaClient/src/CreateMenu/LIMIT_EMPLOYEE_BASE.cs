/*
 * Opens EmployeeListAction through ActionFormEvent.doExecuteMDI, passing the menu's _Form and a
 * HashObject carrying parid.
 */
using CarpaClient.Plug;

using CarpaClient.Service;

using Carpa.Collections;

using Galbenia.Windows.Controls;

using CarpaClient.Base;


namespace CarpaClient.CreateMenu

{
    /// <summary>

    /// 职员档案

    /// </summary>

    public class LIMIT_EMPLOYEE_BASE : BaseMenu

    {

        public override void ExecuteCreatPage()

        {

            IHashObject ho = new HashObject();

            // LIMIT_CLIENT_BASE and LIMIT_FIXED_ZC pass this same parid value, but each sends it
            // to a different list action.
            ho["parid"] = "00001";

            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(EmployeeListAction)), ho, this._Form);
            

        }

    }

}
