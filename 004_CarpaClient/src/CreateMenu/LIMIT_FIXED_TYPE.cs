/*
 * Chooses between two asset category pages based on the product name, opening one with
 * ExecuteModal and the other through doExecuteMDI.
 */
using CarpaClient.Plug;

using CarpaClient.Service;

using Carpa.Collections;

using Galbenia.Windows.Controls;

using CarpaClient.Base;


namespace CarpaClient.CreateMenu

{
    /// <summary>

    /// 资产种类

    /// </summary>

    public class LIMIT_FIXED_TYPE : BaseMenu

    {

        public override void ExecuteCreatPage()

        {
            // The == comparison is ordinal and case-sensitive. A8 takes the first branch. Values
            // such as a8, A8 with a trailing space, or null all take the else branch, and a null
            // value does not throw.
            if (AppUtilsClient.produceName == "A8")
            {

                PageAction action = ObjectFactory.Create<PageAction>(typeof(AssetsCategoryConditionAction));

                action.ExecuteModal();
            }
            else {
                // Only this branch builds parameters: a fixed stypeid of 00001 together with a
                // matching display name, sent with the menu's _Form to AssetsCategoryListAction.
                IHashObject ho = new HashObject();

                
                ho["stypeid"] = "00001";
                ho["stypefullname"] = "默认分支机构";

                new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(AssetsCategoryListAction)), ho, this._Form);
            }

        }

    }

}
