/*
 * Menu entry that opens a credit-management page as an MDI child of _Form, passing ntype "exp" and
 * choosing the action class by product name.
 */
using CarpaClient.Plug;
using CarpaClient.Base;
using Carpa.Collections;
using Galbenia.Windows.Controls;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 经营额度管理
    /// </summary>
    public class LIMIT_LANVATOCREDIT_MANAGE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject pageParams = new HashObject();
            pageParams["ntype"] = "exp";
            // Any product name other than "A8", including V3, V1 or an unset name, takes the
            // V3BrandBTypeCreditAction branch.
            if (AppUtilsClient.produceName == "A8")
                new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(BrandBTypeCreditAction)), pageParams, _Form);
            else
                new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(V3BrandBTypeCreditAction)), pageParams, _Form);
            
        }
    }
}
