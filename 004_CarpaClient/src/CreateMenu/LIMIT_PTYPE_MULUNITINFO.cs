/*
 * Creates a PtypeMulInfoConditionAction from its Type and opens it through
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

    /// 多单位条码明细

    /// </summary>

    public class LIMIT_PTYPE_MULUNITINFO : BaseMenu

    {

        public override void ExecuteCreatPage()

        {

            IHashObject ho = new HashObject();

            ho["parid"] = "00002";

            // This uses doExecuteModal rather than doExecuteMDI, which is the same call
            // LIMIT_BTYPE_UNIT makes.
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(PtypeMulInfoConditionAction)), ho, this._Form);
            

        }

    }

}
