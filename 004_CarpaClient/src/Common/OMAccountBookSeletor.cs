using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Base;

namespace CarpaClient.Common
{
    /// <summary>
    /// Picks an account book on Base/OMAccountBookSelector.gaml (App's rsaccbtype), as OMStypeSeletor
    /// picks a branch: the page confirms its grid's selected row, whose typeid the edit takes and
    /// whose name it shows.
    /// </summary>
    public class OMAccountBookSeletor : BaseTypeSelector
    {
        public override string RequirePageName()
        {
            return "~/Base/OMAccountBookSelector.gaml";
        }

        public override IHashObject RequireData()
        {
            return ((OMAccountBookSelectorAction)action).Form.grid.SelectedRowData;
        }
    }

    /// <summary>
    /// Picks a business partner on Base/OMBtypeSeletor.gaml (App's rsombtype), as OMStypeSeletor
    /// picks a branch; the page lists the partners (strflag B) layer by layer, or those matching the
    /// typed text (filterstr).
    /// </summary>
    public class OMBtypeSeletor : BaseTypeSelector
    {
        public override string RequirePageName()
        {
            return "~/Base/OMBtypeSeletor.gaml";
        }

        public override IHashObject RequireData()
        {
            return ((OMBtypeSeletorAction)action).Form.grid.SelectedRowData;
        }

        protected override void SetOtherRequestParams(IHashObject Params)
        {
            XWSelectorEdit edit = OwningEdit;
            Params["strflag"] = "B";
            Params["filterstr"] = edit.IsEnterPressed && edit.IsTextChanged ? edit.Text : string.Empty;
        }
    }
}
