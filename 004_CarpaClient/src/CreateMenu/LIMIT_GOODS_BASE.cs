/*
 * Creates a PtypeListAction from its Type and opens it through ActionFormEvent.doExecuteMDI with
 * the menu's _Form and a HashObject.
 */
using CarpaClient.Plug;

using CarpaClient.Service;

using Carpa.Collections;

using Galbenia.Windows.Controls;

using CarpaClient.Base;



namespace CarpaClient.CreateMenu

{
    /// <summary>

    /// 商品档案

    /// </summary>

    public class LIMIT_GOODS_BASE : BaseMenu

    {

        public override void ExecuteCreatPage()

        {

            IHashObject ho = new HashObject();

            // LIMIT_BASE_GOODSTYPE passes this same parid of 00000, but to PtypeCategoryAction
            // instead.
            ho["parid"] = "00000";

            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(PtypeListAction)), ho, this._Form);


        }

    }

}
