/*
 * Lets the user choose an item for the selected grid row from a search page. Both the button and
 * Enter copy every field of the selected row into the page parameters. Enter also passes the
 * trimmed typed text as "fullnamevalue". When a row is chosen, the item's name, id and "datafrom"
 * value are written into the selected row, which is then stored back in the grid.
 */
using Galbenia.Windows.Controls;
using System.Collections;
using Carpa.Collections;

namespace CarpaClient.Selector
{
    /// <summary>
    /// 定价好价格  自定义选项选择器
    /// </summary>
    public class PriceBaseByFreeItemSelector : XWSelector
    {
        protected override void DoButtonClick()
        {
            XWSelectorEdit edt = OwningEdit;
            XWGrid grid = OwningGrid;

            IHashObject selectedRowData = grid.SelectedRowData;
            if (selectedRowData != null)
            {
                // Gives the search page the current row's context; with no selected row, the
                // parameters keep whatever they already held.
                selectedRowData.CopyTo(edt.SelectorPageParams);
            }
            edt.SelectorPage = RequirePageName();
        }
        /// <summary>
        /// 页面
        /// </summary>
        /// <returns></returns>
        public virtual string RequirePageName()
        {
            return "~/Base/SearchPriceBaseDataFreeItem.gaml";
        }
        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            XWSelectorEdit edt = OwningEdit;

            XWGrid grid = OwningGrid;
            Form f = edt.Form;

            IHashObject rowdata = grid.SelectedRowData;
            HiddenField BillType = f.FindControl<HiddenField>("BillType");
            if (rowdata != null)
            {
                rowdata.CopyTo(edt.SelectorPageParams);
            }
            // Page parameters live on the edit across presses, so an old search text is removed
            // before possibly setting a new one.
            if (edt.SelectorPageParams.ContainsKey("fullnamevalue"))
            {
                edt.SelectorPageParams.Remove("fullnamevalue");
            }
            // Whitespace-only text counts as empty and sends no search text.
            if (edt.Text.Trim().Length > 0)
            {
                edt.SelectorPageParams["fullnamevalue"] = edt.Text.Trim();
            }
            edt.SelectorPage = RequirePageName();
        }



        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            base.DoSelectorSelected(e);
            // The page form's saved data is what this returns, not the modified grid row.
            IHashObject rowData = e.Form.SaveData();
            
            CarpaClient.Base.SearchPriceBaseDataFreeItemAction action = (e.Form.Action as CarpaClient.Base.SearchPriceBaseDataFreeItemAction);
            IHashObject selectData = action.selectRow;
            XWSelectorEdit edit = OwningEdit;
            XWGrid grid = OwningGrid;
            IHashObject modifyrow = grid.SelectedRowData;

            // The name comes from the action's Valuename, while the id comes from the chosen row's
            // "id" field.
            modifyrow["itemname"] = action.Valuename;
            modifyrow["itemid"] = selectData["id"];
            //是否为组套的品名
            modifyrow["iscombined"] = selectData["datafrom"];

            IList newrow = new HashObjectList();
            newrow.Add(modifyrow);
            // The field changes are written back to the grid's selected row.
            grid.ModifySelectedRowData(modifyrow);
            return rowData;
        }
    }
}
