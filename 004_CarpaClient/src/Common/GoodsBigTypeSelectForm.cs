/*
 * Builds a goods-type picker by looking up its search boxes, layered grid, layer buttons and add
 * buttons by name, then wires them to GoodsBigTypeSelectAction. doBeforeDataBind runs ahead of
 * each grid data bind, and ticking the multi-select column runs doCheckSelect. The two add buttons
 * and the second unnamed button each have their own handler. The layer buttons get no handler
 * here.
 */
using Galbenia.Windows.Controls;


namespace CarpaClient.Common
{
    public class GoodsBigTypeSelectForm : Form
    {
        internal TextEdit usercode;
        internal TextEdit pfullname;
        internal TextEdit entrycode;
        internal XWGrid grid;
        internal XWPrevLayerButton btnPre;
        internal XWNextLayerButton btnNext;
        internal Button btnAddLeaf;
        internal Button btnAddType;

        protected override void InitializeAction()
        {
            usercode = GetControl<TextEdit>("usercode");
            pfullname = GetControl<TextEdit>("pfullname");
            entrycode = GetControl<TextEdit>("entrycode");
            
            grid = GetControl<XWGrid>("grid");
            // The key must exactly match the generated name of the grid's multi-select column,
            // special characters included. The column is kept only in a local because it is used
            // only to attach doCheckSelect.
            MultiSelectColumn grdColumn_multiSelectColumn1 = GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            btnPre = GetControl<XWPrevLayerButton>("btnPre");
            btnNext = GetControl<XWNextLayerButton>("btnNext");
            btnAddLeaf = GetControl<Button>("btnAddLeaf");
            btnAddType = GetControl<Button>("btnAddType");

            GoodsBigTypeSelectAction action = (GoodsBigTypeSelectAction)Action;
			GetControl<Button>("__button1").Click += action.doQuery;
			grid.BeforeDataBind += action.doBeforeDataBind;
			grdColumn_multiSelectColumn1.Change += action.doCheckSelect;
			btnAddLeaf.Click += action.doAddLeaf;
			btnAddType.Click += action.doAddType;
			GetControl<Button>("__button2").Click += action.doBtnSelectClick;
        }
    }
}
