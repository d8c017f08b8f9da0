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

    /// 费用综合档案

    /// </summary>

    public class LIMIT_ITEMS_SUMMARY : BaseMenu

    {

        public override void ExecuteCreatPage()

        {

            IHashObject ho = new HashObject();

            // This entry uses 00000, the lowest parid value among the shown Ac_ItemsListAction
            // entries, which run from 00000 to 00006.
            ho["parid"] = "00000";

            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(Ac_ItemsListAction)), ho, this._Form);
            

        }

    }

}
