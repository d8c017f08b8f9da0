/*
 * Lets a user choose a value for a custom item of a selected product through a search page and
 * writes it into the grid's selected row. The caller sets CustomItemId, CustomItemFrom and
 * CustomItemName before the page opens. DoButtonClick passes them as page parameters, and
 * DoSelectorSelected reads the chosen row and its name back from the page's action.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;
using CarpaClient.Common;
using Galbenia.Windows.Common;
using System.Reflection.Emit;
using CarpaClient.Vch;

namespace CarpaClient.Common
{
    /// <summary>
    /// carpa配置型xwselector初始化类
    /// </summary>
    public class ItemSelectorInit : XWSelector
    {
        /// <summary>
        /// Must be non-empty before the page opens, or DoButtonClick raises an error.
        /// </summary>
        public String CustomItemId = string.Empty;
        public String CustomItemFrom = string.Empty;
        //自定义项选项
        public string CustomItemName = string.Empty;
        public CargoDAfterRunner AfterRunner { get; set; }
        public DataGrid grid { get; set; }
        public ItemSelectorInit()
            : this(null, null)
        {
        }
        public ItemSelectorInit(DataGrid grid, CargoDAfterRunner AfterRunner)
        {
            this.grid = grid;
        }

        /// <summary>
        /// 加载页面
        /// </summary>
        protected override void DoButtonClick()
        {
            XWSelectorEdit edit = OwningEdit;
            UIUtils.CheckError(CustomItemId == string.Empty, "请先选择商品！");
            // Only text that was edited and confirmed with Enter becomes the search value.
            string text = (edit.IsEnterPressed && edit.IsTextChanged) ? edit.Text : "";
            edit.SelectorPageParams["fullnamevalue"] = text;
            edit.SelectorPageParams["customitemid"] = CustomItemId;
            edit.SelectorPageParams["customitemfrom"] = CustomItemFrom;
            edit.SelectorPageParams["customitemname"] = CustomItemName;
            edit.SelectorPage = RequirePageName();
        }

        public virtual string RequirePageName()
        {
            return "~/Base/SearchBillFreeCustomItem.gaml";
        }

        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            XWSelectorEdit edit = OwningEdit;
            // Unchanged text keeps the current value; empty text opens the page; edited text
            // leaves e as is.
            if (edit.Text != "" && !edit.IsTextChanged)
            {
                e.Cancel = true;
            }
            else if (edit.Text == "")
            {
                DoButtonClick();
            }

        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
           base.DoSelectorSelected(  e);
            IHashObject bean = (e.Form.Action as Base.SearchBillFreeCustomItemAction).selectRow;
            // Requires grid: the row's id becomes itemid, datafrom becomes iscombined, and the
            // name comes from the action's Valuename.
            IHashObject md = grid.SelectedRowData ?? new HashObject();
            md["itemid"] = bean["id"];
            md["iscombined"] = bean["datafrom"];
            md["itemname"] = (e.Form.Action as Base.SearchBillFreeCustomItemAction).Valuename;
            grid.ModifySelectedRowData(md);
            return md;
        }
    }
}
