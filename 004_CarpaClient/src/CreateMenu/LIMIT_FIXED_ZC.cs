/*
 * Opens Ac_ItemsListAction through ActionFormEvent.doExecuteMDI, passing the menu's _Form and a
 * HashObject with a single parid entry.
 */
using CarpaClient.Plug;

using CarpaClient.Service;

using Carpa.Collections;

using Galbenia.Windows.Controls;

using CarpaClient.Base;


namespace CarpaClient.CreateMenu

{
    /// <summary>

    /// 资产档案

    /// </summary>

    public class LIMIT_FIXED_ZC : BaseMenu

    {

        public override void ExecuteCreatPage()

        {

            IHashObject ho = new HashObject();

            // Uses parid 00001 for Ac_ItemsListAction. The other Ac_ItemsListAction entries pass
            // 00000 and 00002 through 00006.
            ho["parid"] = "00001";

            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(Ac_ItemsListAction)), ho, this._Form);
            

        }

    }

}
