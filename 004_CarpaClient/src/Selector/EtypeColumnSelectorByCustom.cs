/*
 * Fills a grid column's value and display fields with a record's typeid and fullname. The record
 * comes either from looking up the typed code on Enter through EtypeSelectorByCustomServiceProxy,
 * or from the row returned by the selection page. Both paths build a row from the selected grid
 * row and hand it to ModifySelectedRowData.
 */
using System;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;
using CarpaClient.Base;
namespace CarpaClient.Selector
{
    public class EtypeColumnSelectorByCustom : XWSelector
    {
        /// <summary>
        /// 默认构造
        /// </summary>
        public EtypeColumnSelectorByCustom()
        {
            
        }
        /// <summary>
        /// 选择按钮按下, 回车且文本已改变时把文本作为过滤条件传给选择页面
        /// </summary>
        protected override void DoButtonClick()
        {
            SelectorEdit editor = this.OwningEdit;
            string filterStr = string.Empty;
            // Text becomes the filter only when Enter was pressed and the text also changed. A
            // plain click or unchanged text sends an empty filter.
            if ((editor as ButtonEdit).IsEnterPressed && editor.IsTextChanged)
                filterStr = editor.Text;
            else
                filterStr = "";
            // Checking the key first lets later openings overwrite the entry instead of adding it
            // a second time.
            if (editor.SelectorPageParams.ContainsKey("filterstr"))
                editor.SelectorPageParams["filterstr"] = filterStr;
            else
                editor.SelectorPageParams.Add("filterstr", filterStr);
            editor.SelectorPage = RequirePageName();        
        }

        /// <summary>
        /// 返回页面名称, 供派生类重载
        /// </summary>
        /// <returns></returns>
        public virtual string RequirePageName()
        {
            return "~/Base/EtypeSelectorByCustom.gaml";
        }

        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            XWSelectorEdit selector = this.OwningEdit;
            IHashObject rowData = this.OwningGrid.SelectedRowData;

            string strCode = selector.Text;
            // An empty text returns at once without calling the service, and the event stays
            // uncancelled.
            if (strCode == "")
                return;
            EtypeSelectorByCustomServiceProxy service = new EtypeSelectorByCustomServiceProxy();
            // GetSingleOne looks up one record by the typed code. When it returns null nothing
            // changes and the Enter event is not cancelled.
            IHashObject temp = service.GetSingleOne(strCode);
            if (temp != null)
            {
                IHashObject newRow = null;
                // The new row starts from a Clone of the selected row, or from an empty HashObject
                // when no row is selected. Fields other than the two written below are kept, and
                // the change reaches the grid through ModifySelectedRowData.
                if (this.OwningGrid.SelectedRowData != null)
                    newRow = (IHashObject)this.OwningGrid.SelectedRowData.Clone();
                else
                    newRow = new HashObject();
                newRow[this.OwningEdit.DataField] = temp.GetValue<string>("typeid");
                newRow[this.OwningEdit.DisplayField] = temp.GetValue<string>("fullname");
                this.OwningGrid.ModifySelectedRowData(newRow);
                // Once the row is filled, focus moves to the next cell and the default Enter
                // handling is cancelled.
                e.FocusNext = true;
                e.Cancel = true;
            }
        }
        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            base.DoSelectorSelected(e);
            var temp = e.Form.SaveData();
            // The result comes from the page's action, cast to EtypeSelectorByCustomAction, rather
            // than from the saved data. A null ReturnRowData makes the method return null without
            // touching the grid.
            var ret = ((EtypeSelectorByCustomAction)e.Form.Action).ReturnRowData;
            if (ret != null)
            {
                IHashObject newRow = null;
                if (this.OwningGrid.SelectedRowData != null)
                    newRow = (IHashObject)this.OwningGrid.SelectedRowData.Clone();
                else
                    newRow = new HashObject();
                newRow[this.OwningEdit.DataField] = ret.GetValue<string>("typeid");
                newRow[this.OwningEdit.DisplayField] = ret.GetValue<string>("fullname");
                this.OwningGrid.ModifySelectedRowData(newRow);
                return newRow;
            }
            return null;
        }
    }
}
