/*
 * Opens BtypeListAction through ActionFormEvent.doExecuteMDI, passing the menu's _Form and a
 * HashObject with one parid entry.
 */
using CarpaClient.Plug;

using CarpaClient.Service;

using Carpa.Collections;

using Galbenia.Windows.Controls;

using CarpaClient.Base;


namespace CarpaClient.CreateMenu

{
    /// <summary>

    /// 客户档案

    /// </summary>

    public class LIMIT_CLIENT_BASE : BaseMenu

    {

        public override void ExecuteCreatPage()

        {

            IHashObject ho = new HashObject();

            // LIMIT_SUPPLY_BASE opens the same BtypeListAction with parid 00002, so this value is
            // the only thing that tells the two apart.
            ho["parid"] = "00001";

            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(BtypeListAction)), ho, this._Form);

            
        }

    }

}
