/*
 * Menu handler that creates a PtypeBuyAnalysisInputAction page with no parameters and shows it
 * modally over this menu's form through ActionFormEvent.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Plug;
    using CarpaClient.PtypeBuyAnalysis;

    public class LIMIT_SINGLE_PTYPE_ANLI_BUY_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(PtypeBuyAnalysisInputAction), new object[0]), this._Form);
        }
    }
}
