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

    /// 费用分类档案

    /// </summary>

    public class LIMIT_EXPENSE_BASE : BaseMenu

    {

        public override void ExecuteCreatPage()

        {

            IHashObject ho = new HashObject();

            // Seven shown entries open Ac_ItemsListAction this way, using parid values 00000
            // through 00006. This entry uses 00004.
            ho["parid"] = "00004";

            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(Ac_ItemsListAction)), ho, this._Form);
            

        }

    }

}
