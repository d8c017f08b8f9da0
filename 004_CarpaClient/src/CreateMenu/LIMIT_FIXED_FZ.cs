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

    /// 负债档案

    /// </summary>

    public class LIMIT_FIXED_FZ : BaseMenu

    {

        public override void ExecuteCreatPage()

        {

            IHashObject ho = new HashObject();

            // Uses 00002 for Ac_ItemsListAction. LIMIT_BTYPE_UNIT, LIMIT_PTYPE_MULUNITINFO and
            // LIMIT_SUPPLY_BASE also use 00002, but with other actions.
            ho["parid"] = "00002";

            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(Ac_ItemsListAction)), ho, this._Form);
            

        }

    }

}
