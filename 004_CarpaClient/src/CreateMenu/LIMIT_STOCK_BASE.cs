/*
 * Creates a StockListAction from its Type and opens it through ActionFormEvent.doExecuteMDI. It
 * passes the menu's _Form and a HashObject whose parid is 00000.
 */
using CarpaClient.Plug;

using CarpaClient.Service;

using Carpa.Collections;

using Galbenia.Windows.Controls;

using CarpaClient.Base;


namespace CarpaClient.CreateMenu

{
    /// <summary>

    /// 仓库档案

    /// </summary>

    public class LIMIT_STOCK_BASE : BaseMenu

    {

        public override void ExecuteCreatPage()

        {

            IHashObject ho = new HashObject();

            // 00000 is the same parid value that LIMIT_GOODS_BASE and LIMIT_ITEMS_SUMMARY pass to
            // their own list actions.
            ho["parid"] = "00000";

            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(StockListAction)), ho, this._Form);
            

        }

    }

}
