/*
 * Opens AssetStorageLocationListAction through ActionFormEvent.doExecuteMDI, passing the menu's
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

    /// 资产存放地

    /// </summary>

    public class LIMIT_FIXED_LACATION : BaseMenu

    {

        public override void ExecuteCreatPage()

        {

            // The HashObject is passed empty. Unlike the category list entries, no parid or other
            // key is set.
            IHashObject ho = new HashObject();

            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(AssetStorageLocationListAction)), ho, this._Form);
            

        }

    }

}
