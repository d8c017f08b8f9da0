/*
 * Creates a BTypeUnitInputAction from its Type and opens it through
 * ActionFormEvent.doExecuteModal. It passes the menu's _Form and a HashObject whose parid is
 * 00002.
 */
using CarpaClient.Plug;

using CarpaClient.Service;

using Carpa.Collections;

using Galbenia.Windows.Controls;

using CarpaClient.Base;


namespace CarpaClient.CreateMenu

{
    /// <summary>

    /// 客商单位设置

    /// </summary>

    public class LIMIT_BTYPE_UNIT : BaseMenu

    {

        public override void ExecuteCreatPage()

        {

            IHashObject ho = new HashObject();

            ho["parid"] = "00002";

            // This uses doExecuteModal, whereas most list entries in this folder call doExecuteMDI
            // with the same argument shape.
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(BTypeUnitInputAction)), ho, this._Form);
            

        }

    }

}
