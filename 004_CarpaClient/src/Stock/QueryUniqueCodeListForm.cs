/*
 * Looks up the code entry box, the query type list, the search button and the grid by their layout
 * names. Pressing Enter in the box and clicking the button both call doSearch, and the grid's
 * AfterDataBind goes to onAfterDataBind. The radio button list gets no handler, so its choice is
 * only reachable through its field.
 */
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
namespace CarpaClient.Stock
{
    #region QueryUniqueCodeListForm

    public class QueryUniqueCodeListForm : Form
    {
        internal TextEdit txtEntryCode;
        internal RadioButtonList rblQueryType;
        internal Button btnSearch;
        internal XWGrid grid;

        protected override void InitializeAction()
        {
            this.txtEntryCode = GetControl<TextEdit>("txtEntryCode");
			this.rblQueryType = GetControl<RadioButtonList>("rblQueryType");
			this.btnSearch = GetControl<Button>("btnSearch");
			this.grid = GetControl<XWGrid>("grid");
            var __action = (QueryUniqueCodeListAction)Action;
                this.txtEntryCode.EnterPress += __action.doSearch;
                this.btnSearch.Click += __action.doSearch;
                this.grid.AfterDataBind += __action.onAfterDataBind;
        }

    }
    #endregion
}
