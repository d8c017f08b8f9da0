/*
 * Opens AssetWorkingConditionListAction through ActionFormEvent.doExecuteMDI, passing the menu's
 * _Form.
 */
using CarpaClient.Plug;

using CarpaClient.Service;

using Carpa.Collections;

using Galbenia.Windows.Controls;

using CarpaClient.Base;


namespace CarpaClient.CreateMenu

{
    /// <summary>

    /// 资产使用情况

    /// </summary>

    public class LIMIT_FIXED_USED : BaseMenu

    {

        public override void ExecuteCreatPage()

        {

            // The HashObject is left empty. No parid is set, which matches LIMIT_FIXED_LACATION.
            IHashObject ho = new HashObject();

            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(AssetWorkingConditionListAction)), ho, this._Form);
            

        }

    }

}
