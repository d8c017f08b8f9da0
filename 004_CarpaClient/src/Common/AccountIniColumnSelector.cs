/*
 * Lets an edit field or a grid pick an account type from a popup selector page, then writes the
 * chosen row's typeid and fullname back to its owner. Enter and the button both set the owning
 * edit's Tag to "del" and its Params to a string naming AccountingPeriodAssist.gaml, then run the
 * base button-click flow. When the user picks a row, DoSelectorSelected reads it from the popup's
 * grid and builds a hash keyed by the edit's data and display field names. That hash goes to the
 * edit overload of TakeData and, when a grid owns the selector, to the grid overload.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;

using Carpa.Collections;
using Galbenia.Windows.Controls;
using System.Windows.Browser;
using CarpaClient.Utils;
using Galbenia.Windows.Common;
using CarpaServer.Common.Proxy;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

/// <summary>
/// 会计报表明细查询的列选择器(共用)(账务账户)
/// </summary>
/// 
namespace CarpaClient.Common
{
    public class AccountIniColumnSelector : ReportSelector
    {

        /// <summary>
        /// Returns null rather than building a data object for the base selector.
        /// </summary>
        public override IHashObject RequireData()
        {
            return null;
        }
        #region Override
        /// <summary>
        /// 重写回车事件
        /// </summary>
        /// <param name="e"></param>
        protected override void DoEnterPress(Galbenia.Windows.Controls.EnterPressEventArgs e)
        {
            // Enter takes the same path as a click: it sets the same Tag and Params and calls the
            // base button handler, not the base Enter handler.
            OwningEdit.Tag = "del";
            OwningEdit.Params = "durl=AccountingPeriodAssist.gaml";
            base.DoButtonClick();
        }
        /// <summary>
        /// 重写点击事件
        /// </summary>
        protected override void DoButtonClick()
        {
            // Tag and Params are assigned before the base handler runs, so they are already in
            // place whenever that handler reads them.
            OwningEdit.Tag = "del";
            OwningEdit.Params = "durl=AccountingPeriodAssist.gaml";
            base.DoButtonClick();
        }
        /// <summary>
        /// -重写进入pageaction方法-
        /// 得到界面继续操作
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        protected override object DoSelectorSelected(Galbenia.Windows.Controls.SelectorSelectedEventArgs e)
        {
            base.DoSelectorSelected(e);
            // The popup's action must be a SearchOneTreeSingleAction whose form holds a DataGrid
            // named grid, because the chosen row is read from that grid's selected row.
            SearchOneTreeSingleAction action = e.Form.Action as SearchOneTreeSingleAction;
            
            IHashObject list = (IHashObject)((DataGrid)action.Form.grid).SelectedRowData;
            IHashObject info = new HashObject();
          
            // Example: if DataField is "atypeid" and DisplayField is "aname", info becomes
            // {atypeid: row typeid, aname: row fullname}, so TakeData can look the values up by
            // the owner's own field names.
            info[OwningEdit.DataField]=list["typeid"];                    
            info[OwningEdit.DisplayField]=list["fullname"];                   
            
            // The edit and the grid are filled from the same hash, so a selector that has both
            // owners updates both.
            if (OwningEdit != null) TakeData(OwningEdit, info);
            if (OwningGrid != null) TakeData((DataGrid)OwningGrid, info);
            return null;
        }

        /// <summary>
        /// 删除编号和名称都为空的行
        /// </summary>
        /// <param name="list"></param>
        private void DeleteNullItem(IList list)
        {
            for (int i = list.Count - 1; i >= 0; i--)
            {
                string usercode = ((IHashObject)list[i]).GetValue<string>("usercode", string.Empty);
                string fullname = ((IHashObject)list[i]).GetValue<string>("fullname", string.Empty);
                if (string.IsNullOrEmpty(usercode) && string.IsNullOrEmpty(fullname))
                    list.RemoveAt(i);
            }

        }

        /// <summary>
        /// 往DataGrid里填入数据
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="data"></param>
        protected void TakeData(DataGrid grid, IHashObject data)
        {
            // With no selected row, the data is appended as a new row. Otherwise its entries are
            // copied into the selected row's hash, and that row is written back at the same index.
            int rowIndex = grid.SelectedRowIndex;
            IHashObject rowData = (IHashObject)grid.SelectedRowData;

            if (rowData == null)
            {
                try
                {
                    // CheckCanAppend runs before the append; if it throws, the exception
                    // propagates and no row is added.
                    grid.CheckCanAppend();
                }
                catch (Exception)
                {
                    throw;
                }
                OwningGrid.AppendRowData(data);
            }
            else
            {
                data.CopyTo(rowData);
                OwningGrid.ModifyRowData(rowIndex, rowData, true);
            }

        }

        /// <summary>
        /// 往Edit里填入数据
        /// </summary>
        /// <param name="edit"></param>
        /// <param name="data"></param>
        protected void TakeData(XWSelectorEdit edit, IHashObject data)
        {
            // The id and the name are written both to the form's DataController under the edit's
            // field names and to the edit's own Text and Value, so the bound data and the visible
            // control agree. Text is set with as String, so a display value that is not a string
            // leaves Text null.
            object idValue = data[edit.DataField];
            object fullname = data[edit.DisplayField];
            edit.Form.DataController.SetValue(edit.DataField, idValue);
            edit.Form.DataController.SetValue(edit.DisplayField, fullname);
            edit.Text = fullname as String;
            edit.Value = idValue;
        }
        #endregion
    }
}
