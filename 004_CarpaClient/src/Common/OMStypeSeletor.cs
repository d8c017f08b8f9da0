using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Base;

namespace CarpaClient.Common
{
    /// <summary>
    /// Picks a branch on Base/OMStypeSeletor.gaml: the page confirms its grid's selected row, whose
    /// typeid the edit takes and whose name it shows.
    /// </summary>
    public class OMStypeSeletor : BaseTypeSelector
    {
        public override string RequirePageName()
        {
            return "~/Base/OMStypeSeletor.gaml";
        }

        public override IHashObject RequireData()
        {
            return ((OMStypeSeletorAction)action).Form.grid.SelectedRowData;
        }
    }
}
