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

    /// 资产往来分类档案

    /// </summary>

    public class LIMIT_FIXED_BASE : BaseMenu

    {

        public override void ExecuteCreatPage()

        {

            IHashObject ho = new HashObject();

            // The parid value 00005 is the only thing that sets this entry apart from the other
            // shown Ac_ItemsListAction entries.
            ho["parid"] = "00005";

            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(Ac_ItemsListAction)), ho, this._Form);
            

        }

    }

}
