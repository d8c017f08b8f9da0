/*
 * Opens BtypeListAction through ActionFormEvent.doExecuteMDI, passing the menu's _Form and a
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

    /// 供应商档案

    /// </summary>

    public class LIMIT_SUPPLY_BASE : BaseMenu

    {

        public override void ExecuteCreatPage()

        {

            IHashObject ho = new HashObject();

            // LIMIT_CLIENT_BASE opens the same BtypeListAction with parid 00001, so this value is
            // what separates the two entries.
            ho["parid"] = "00002";

            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(BtypeListAction)), ho, this._Form);
            

        }

    }

}
