/*
 * Creates a PtypeCategoryAction from its Type and opens it through ActionFormEvent.doExecuteMDI.
 * It passes the menu's _Form and a HashObject whose parid is 00000.
 */
using CarpaClient.Plug;

using CarpaClient.Service;

using Carpa.Collections;

using Galbenia.Windows.Controls;

using CarpaClient.Base;


namespace CarpaClient.CreateMenu

{
    /// <summary>

    /// 商品大类

    /// </summary>

    public class LIMIT_BASE_GOODSTYPE : BaseMenu

    {

        public override void ExecuteCreatPage()

        {

            IHashObject ho = new HashObject();

            // LIMIT_GOODS_BASE passes this same parid value, but to PtypeListAction instead.
            ho["parid"] = "00000";

            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(PtypeCategoryAction)), ho, this._Form);
            

        }

    }

}
