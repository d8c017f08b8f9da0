/*
 * Opens Ac_ItemsListAction through ActionFormEvent.doExecuteMDI. It passes the menu's _Form and a
 * fresh HashObject that carries a single parid entry.
 */
using CarpaClient.Plug;

using CarpaClient.Service;

using Carpa.Collections;

using Galbenia.Windows.Controls;

using CarpaClient.Base;


namespace CarpaClient.CreateMenu

{
    /// <summary>

    /// 银行账号档案

    /// </summary>

    public class LIMIT_BANK_BASE : BaseMenu

    {

        public override void ExecuteCreatPage()

        {

            IHashObject ho = new HashObject();

            // In the shown code, the entries that open Ac_ItemsListAction differ only in this
            // parid value. This entry uses 00006.
            ho["parid"] = "00006";

            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(Ac_ItemsListAction)), ho, this._Form);
            

        }

    }

}
