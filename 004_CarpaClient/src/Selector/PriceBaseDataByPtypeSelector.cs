/*
 * Grid-cell selector that opens a price base-data search page, handing it the selected grid row as
 * page parameters. On Enter it also passes the trimmed typed text as a search filter and sets an
 * "issale" flag for certain bill types. When a result is picked, the item name, id and source go
 * back into the grid row, and focus moves to a quantity column. The picked page's action is cast
 * to SearchBillFreeCustomItemAction, so the page returned by RequirePageName must use that action.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace CarpaClient.Selector
{
    public class PriceBaseDataByPtypeSelector : Galbenia.Windows.Controls.XWSelector
    {
        protected override void DoButtonClick()
        {
            Galbenia.Windows.Controls.XWSelectorEdit ed = this.OwningEdit;
            Carpa.Collections.IHashObject row = ((Galbenia.Windows.Controls.DataGrid)OwningGrid).SelectedRowData;
            // With no selected row, the parameters keep whatever they already hold.
            if (row != null)
            {
                row.CopyTo(ed.SelectorPageParams);
            }
            ed.SelectorPage = RequirePageName();
        }

        protected override void DoEnterPress(Galbenia.Windows.Controls.EnterPressEventArgs e)
        {
            Galbenia.Windows.Controls.XWSelectorEdit ed = this.OwningEdit;
            Carpa.Collections.IHashObject row = ((Galbenia.Windows.Controls.DataGrid)OwningGrid).SelectedRowData;
            Galbenia.Windows.Controls.HiddenField hidBillType = ed.Form.FindControl<Galbenia.Windows.Controls.HiddenField>("BillType");//找到单据类型
          


            if (row != null)
            {
                row.CopyTo(ed.SelectorPageParams);
            }
            // fullnamevalue, alldata and issale are removed on every Enter, so values from an
            // earlier open cannot carry over. fullnamevalue comes back only for non-blank text;
            // for example, "  abc " becomes "abc".
            if(ed.SelectorPageParams.ContainsKey("fullnamevalue"))
            {
                ed.SelectorPageParams.Remove("fullnamevalue");

            }
            if (ed.Text.Trim().Length > 0)//当在客户代码输入框输入时候，获取焦点，选择器根据时候输入的内容进行搜索
            {
                ed.SelectorPageParams["fullnamevalue"] = ed.Text.Trim();
            }

            if (ed.SelectorPageParams.ContainsKey("alldata"))
            {
                ed.SelectorPageParams.Remove("alldata");
            }
            if (ed.SelectorPageParams.ContainsKey("issale"))
            {
                ed.SelectorPageParams.Remove("issale");
            }

            // The hidden BillType value is parsed as an integer, and int.Parse throws if it is not
            // numeric. If it matches any listed code, issale is set to 1; otherwise issale stays
            // absent because it was removed above.
            if(hidBillType != null)
            {
                if (int.Parse(hidBillType.Value.ToString()) == 184 || int.Parse(hidBillType.Value.ToString()) == 305 || int.Parse(hidBillType.Value.ToString()) == 300 ||int.Parse(hidBillType.Value.ToString()) == 11 || int.Parse(hidBillType.Value.ToString()) == 45 || int.Parse(hidBillType.Value.ToString()) == 160 || int.Parse(hidBillType.Value.ToString()) == 139 || int.Parse(hidBillType.Value.ToString()) == 140
                   || int.Parse(hidBillType.Value.ToString()) == 139 || int.Parse(hidBillType.Value.ToString()) == 140 || int.Parse(hidBillType.Value.ToString()) == 139 || int.Parse(hidBillType.Value.ToString()) == 140 || int.Parse(hidBillType.Value.ToString()) == 142 || int.Parse(hidBillType.Value.ToString()) == 143 || int.Parse(hidBillType.Value.ToString()) == 141)//当用户信息是销售类的时候含价格体系才会出现 销售价格,零售价格,最低销售价格
                {
                    ed.SelectorPageParams["issale"] = 1;
                }
            }
          
            ed.SelectorPage = RequirePageName();
        }
        /// <summary>
        /// Virtual, so a derived selector can open a different page with the same parameter
        /// handling.
        /// </summary>
        public virtual string RequirePageName()
        {
            return "~/Base/SearchPriceBaseDataPtype.gaml";
        }

        

        protected override object DoSelectorSelected( Galbenia.Windows.Controls.SelectorSelectedEventArgs e)
        {
            // The base handling runs first, and then the page's data is saved so it can be
            // returned to the caller.
            base.DoSelectorSelected(e);
            Carpa.Collections.IHashObject rowdata = e.Form.SaveData();
            Carpa.Collections.IHashObject row = ((CarpaClient.Base.SearchBillFreeCustomItemAction)(object)e.Form.Action).selectRow;
            Galbenia.Windows.Controls.XWSelectorEdit ed = this.OwningEdit;
            Carpa.Collections.IHashObject grdrowdata = ((Galbenia.Windows.Controls.DataGrid)OwningGrid).SelectedRowData;
            // Writes the picked name, id and data source into the selected grid row, then pushes
            // the changed row back to the grid.
            grdrowdata["itemname"] = ((CarpaClient.Base.SearchBillFreeCustomItemAction)(object)e.Form.Action).Valuename;
            grdrowdata["itemid"] = row["id"];
            grdrowdata["iscombined"] = row["datafrom"];//主程序在这个列来判断与其他列的关系，赋值到订单区域

            IList list = new Carpa.Collections.HashObjectList();
            list.Add(grdrowdata);
            ((Galbenia.Windows.Controls.DataGrid)OwningGrid).ModifySelectedRowData(grdrowdata);

            // Focus goes to mqty when that column exists and is visible, and to qty when mqty
            // exists but is hidden. When there is no mqty column, focus is left unchanged.
            var mqtyColumn = (Galbenia.Windows.Controls.XWNumberColumn)((Galbenia.Windows.Controls.DataGrid)OwningGrid).FindColumn("mqty");
            if (mqtyColumn != null)
            {
                if (mqtyColumn.IsVisible)
                    ((Galbenia.Windows.Controls.DataGrid)OwningGrid).FocusSelectedRowColumn("mqty");
                else
                    ((Galbenia.Windows.Controls.DataGrid)OwningGrid).FocusSelectedRowColumn("qty");
            }
            
            
            // The caller receives the search page's saved data, not the modified grid row.
            return rowdata;
        }
    }
}
