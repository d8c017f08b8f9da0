/*
 * Fills an operator column of a bill grid, either from text typed into the cell or from a
 * multi-select page. Enter looks the text up on the server, rejects unknown or duplicate operators
 * and copies the result into the selected row. The button prepares the selector page and records
 * in ifMult whether results may add rows. DoSelectorSelected, which must follow it, then fills the
 * selected row or appends rows, and grids titled 提成单 get extra duplicate checks.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using System.Windows;
using CarpaServer.Vch.Proxy;
namespace CarpaClient.Common
{

    public class BillEtypeMultColumnSelector : BaseTypeSelector
    {
        public BillEtypeMultColumnSelector()
            : base()
        {
        }
        /// <summary>
        /// Set by DoButtonClick and read by DoSelectorSelected; true lets picked items append new
        /// rows instead of all writing into the selected row.
        /// </summary>
        bool ifMult;
        protected override void DoEnterPress(EnterPressEventArgs e)
        {

            if (string.IsNullOrEmpty(OwningEdit.Text)) return;
            // Text that was not edited stops here with the event cancelled and no server lookup.
            if (OwningEdit.Text != "" && !OwningEdit.IsTextChanged)
            {
                e.Cancel = true;
                return;
            }
            IHashObject PageParams = new HashObject();
            PageParams["filter"] = OwningEdit.Text;
            // needcheck, and tc on 提成单 grids, go to GetBillEtypeIdentity; a null result means no
            // operator matched.
            PageParams["needcheck"] = 1;
            if (OwningGrid.Form.Title == "提成单") PageParams["tc"] = "1";
            IHashObject rowData = new BillPublicServiceProxy().GetBillEtypeIdentity(PageParams);
            if (rowData == null)
            {
                UIUtils.CheckAlert(true, "系统没有该操作员！");
                e.FocusNext = false;
                e.Cancel = true;
                return;
            }
            if (OwningGrid.Form.Title == "提成单")
            {
                // On 提成单 grids the typeid "00001" gets the same alert and cancellation as an
                // unknown operator.
                if (rowData.GetValue<string>("typeid") == "00001")
                {
                    UIUtils.CheckAlert(true, "系统没有该操作员！");
                    e.FocusNext = false;
                    e.Cancel = true;
                    return;
                }
            }
            // A result with an identity key ends the handler here, leaving the row unchanged and
            // the event not cancelled.
            if (rowData.ContainsKey("identity"))
            {
                return;
            }
            IHashObject row = OwningGrid.SelectedRowData;
            if (row == null)
            {
                row = new HashObject();
            }
            IHashObject dataRow = row;
            IHashObject param = XWSelectorEdit.ParseParams(OwningColumn.Params);
            IList sameDataList = OwningGrid.SaveData();
            // Collects each saved row's typeid between commas; rows 001 and 002 give ",001,002,",
            // so a test for ",01," cannot match 001 by accident.
            string s = ",";
            if (sameDataList != null && sameDataList.Count > 0)
            {
                foreach (IHashObject sameData in sameDataList)
                {
                    if (sameData == null) continue;
                    s += sameData.GetValue<string>("typeid", "") + ",";
                }
            }
            // With checkrepeat=true in the column params, a duplicate is reported only when the
            // found typeid differs from the one already in this row, so re-entering the row's own
            // operator passes.
            if (param != null && param.GetValue<string>("checkrepeat", "false") == "true" &&
                dataRow.GetValue<string>("typeid", "") != rowData.GetValue<string>("typeid", ""))
            {
                if (s.Contains(string.Format(",{0},", rowData.GetValue<string>("typeid", ""))))
                {
                    UIUtils.CheckAlert(true, "该操作员已经存在！");
                    e.FocusNext = false;
                    e.Cancel = true;
                    return;
                }
            }

            if (OwningGrid.Form.Title == "提成单")
            {
                if (s.Contains(string.Format(",{0},", rowData.GetValue<string>("typeid", ""))))
                {
                    UIUtils.CheckAlert(true, rowData.GetValue<string>("fullname", "") + "操作员已经存在！");
                    e.FocusNext = false;
                    e.Cancel = true;
                    return;
                }
            }
            // Lookup fields overwrite the row's fields, or fill a new HashObject when no row is
            // selected, before the grid is told of the change.
            rowData.CopyTo(dataRow);
            OwningGrid.ModifySelectedRowData(dataRow);
            e.Cancel = true;
            e.FocusNext = true;
            string ss = OwningEdit.Text;
        }

        #region 辅助方法
        protected override void DoButtonClick()
        {
            var edit = OwningEdit;
            ifMult = true;
            string strFilter = string.Empty;
            // Typed text becomes the filter only after Enter on edited text; a plain button click
            // opens the page unfiltered.
            if (edit.IsEnterPressed && edit.IsTextChanged)
            {
                strFilter = edit.Text;
            }
            else
            {
                strFilter = "";
            }
            IHashObject row = OwningGrid.SelectedRowData;
            if (row == null)
            {
                row = new HashObject();
            }
            IHashObject dataRow = row;

            // For a row that already has a typeid, ifMult turns false, so the pick replaces rather
            // than appends, unless Enter was pressed without any filter being taken.
            if (dataRow.GetValue<string>("typeid") != "" && dataRow.GetValue<string>("typeid") != null && (strFilter != "" || (strFilter == "" && !edit.IsEnterPressed)))
            {
                ifMult = false;
            }

            IHashObject pageParams = new HashObject();
            // Display fields dousercode and dousername map to usercode and fullname; any other
            // display field is used as is, and the filter is also stored under that name.
            string datafield = ((SelectorEdit)OwningEdit).DisplayField == "dousercode" ? "usercode" : ((SelectorEdit)OwningEdit).DisplayField == "dousername" ? "fullname" : ((SelectorEdit)OwningEdit).DisplayField;
            pageParams["ifmult"] = ifMult;
            pageParams["datafield"] = datafield;
            pageParams["filter"] = strFilter;
            pageParams[datafield] = strFilter;
            if (OwningGrid.Form.Title == "提成单") pageParams["tc"] = "1";
            // The selector page reads these through its PageParams and compares ifmult with
            // "True".
            pageParams.CopyTo(edit.SelectorPageParams);
            edit.SelectorPage = RequirePageName();
        }

        public virtual string RequirePageName()
        {
            return "~/Common/BillEtypeMultSelector.gaml";
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {

            // The cast expects the page's action to be BillEtypeMultSelectorAction, whose
            // ReturnRowDataList holds the picked rows.
            IList items = (e.Form.Action as BillEtypeMultSelectorAction).ReturnRowDataList;
            IHashObject dataRow = OwningGrid.SelectedRowData;
            if (dataRow == null)
            {
                dataRow = new HashObject();
            }
            IList allSams = OwningGrid.SaveData();
            // Built once before the loop from the grid's saved rows, so it does not include items
            // written or appended during this loop.
            string strSameBillTypeIds = ",";
            string str = string.Empty;
            System.Collections.ArrayList repeatBillTypeIds = new System.Collections.ArrayList();
            if (allSams != null && allSams.Count > 0)
            {
                foreach (IHashObject item2 in allSams)
                {
                    if (item2 == null) continue;
                    strSameBillTypeIds += item2.GetValue<string>("typeid", "") + ",";
                }
            }
            string same = string.Empty;
            IHashObject param = XWSelectorEdit.ParseParams(OwningColumn.Params);
            foreach (IHashObject tmp in items)
            {
                // With checkrepeat on, a picked operator already in the grid is only named in the
                // later message and otherwise skipped.
                if (param != null && param.GetValue<string>("checkrepeat", "false") == "true" && strSameBillTypeIds.Contains(string.Format(",{0},", tmp.GetValue<string>("typeid", ""))))
                {
                    same += tmp.GetValue<string>("fullname", "") + ",";
                    continue;
                }
                if (OwningGrid.Form.Title == "提成单")
                {
                    // On 提成单 grids a repeat is collected into str and repeatBillTypeIds, then
                    // skipped below rather than written.
                    if (strSameBillTypeIds.Contains(string.Format(",{0},", tmp.GetValue<string>("typeid", ""))))
                    {
                        if (str.Length > 0) str = str + "\n" + string.Format("选择的操作员中：{0} 已存在！", tmp.GetValue<string>("fullname", ""));
                        else str += string.Format("选择的操作员中：{0} 已存在！", tmp.GetValue<string>("fullname", ""));
                        repeatBillTypeIds.Add(tmp.GetValue<string>("typeid", ""));
                    }
                }
                // Single mode, or an empty selected row, writes into the selected row. For
                // example, with ifMult true, an empty row and picks A and B, A fills the row,
                // which then has a typeid, so B is appended. With ifMult false, both write into
                // the row and B's values remain.
                if (!ifMult || string.IsNullOrEmpty(dataRow.GetValue<string>("typeid", "")))
                {
                    if (OwningGrid.Form.Title == "提成单")
                    {
                        if (!repeatBillTypeIds.Contains(tmp.GetValue<string>("typeid", "")))
                        {
                            tmp.CopyTo(dataRow);
                            OwningGrid.ModifySelectedRowData(dataRow);
                        }
                    }
                    else
                    {
                        tmp.CopyTo(dataRow);
                        OwningGrid.ModifySelectedRowData(dataRow);
                    }
                }
                else
                {
                    //增加新行
                    try
                    {
                        // CheckCanAppend runs before each append; an exception from it ends the
                        // loop, and items already written stay in the grid.
                        OwningGrid.CheckCanAppend();
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    if (OwningGrid.Form.Title == "提成单")
                    {
                        if (!repeatBillTypeIds.Contains(tmp.GetValue<string>("typeid", ""))) OwningGrid.AppendRowData(tmp);
                    }
                    else OwningGrid.AppendRowData(tmp);
                }
            }
            if (repeatBillTypeIds.Count > 0)
            {
                Galbenia.Windows.Common.MessageBox.Show(str);
            }
            if (same != "")
            {
                Galbenia.Windows.Common.MessageBox.Show(string.Format("选择的操作员中：{0} 已存在！", same.TrimEnd(',')));
                // After a skipped duplicate, focus stays on this column when the selected row is
                // still empty; otherwise it moves to the next row.
                if (OwningGrid.SelectedRowData == null || OwningGrid.SelectedRowData.GetValue<string>("typeid", "") == "")
                    OwningGrid.FocusSelectedRowColumn(OwningEdit.DataField);
                else
                    OwningGrid.FocusNextRowFirstColumn();
            }
            return null;
        }
        #endregion

    }
}
