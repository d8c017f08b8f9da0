/*
 * Handles the unit grid of the product edit form, with one row per unit of measure. Row 0 holds
 * the base unit, and a row whose ratetype is 1 is the floating unit; at most one is allowed.
 * doGridCellBeginEdit decides which cells may be edited. The selector, add, delete and rate-type
 * handlers change rows and keep the form's BaseUnit, FZUnit, SaleUnit, BuyUnit and StockUnit
 * selectors and the MultiBarcode map in step with the grid. The handlers share the isChange, isdel
 * and isModify flags, so a flag set in one handler changes what a later handler does.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Carpa.Collections;
using Carpa.Expressions;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using System.Data;
using System.ComponentModel;
using CarpaServer.Base.Proxy;
using Galbenia.Windows;
using CarpaClient.Base;
using CarpaClient.Utils;
using CarpaClient.Plug;


namespace CarpaClient.Base
{
    public partial class PtypeEditAction : ReportBasePager<PtypeEditForm, PtypeEditServiceProxy>
    {

        #region 新代码
        /// <summary>
        /// Cancels or allows the start of a cell edit by checking the rules in a fixed order, and
        /// returns as soon as one rule decides. A row with no data only allows its unit name and
        /// code columns. A floating row may always edit PRate, and isuse is always editable. Every
        /// other column passes through the row-0, used-product, barcode and permission checks
        /// below.
        /// </summary>
        public void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // The cast gives null both for a missing row and for row data that is not a
            // HashObject, so both cases fall into the first two branches.
            IHashObject rowData = e.RowData as HashObject;
            if (rowData == null && e.Column.ColumnName != "fullname_fullname" && e.Column.ColumnName != "usercode_usercode")
            {
                e.Cancel = true;
                return;
            }
            else if (rowData == null && (e.Column.ColumnName == "fullname_fullname" || e.Column.ColumnName == "usercode_usercode"))
            {
            }
            else
            {
              
                // ratetype is compared as the string "1", with "0" as the default, so a row that
                // has no ratetype never reaches this shortcut.
                if (rowData.GetValue<string>("ratetype", "0") == "1")
                {
                    if (e.Column.ColumnName == "PRate")
                    {
                        return;
                    }
                }
                //单位启用，可以修改
                if (e.Column.ColumnName == "isuse")
                {
                    return;
                }

                //2012-05-26 除去deleteleafnode所触发的CellBeginEdit
                if (isChange) return;
                // doDel sets isdel, and the next edit start it triggers is cancelled here once.
                // The flag is reset, so only that single edit is swallowed.
                if (isdel)
                {
                    isdel = false;
                    e.Cancel = true;
                    return;
                }
                DataGrid grid = (DataGrid)sender;
                string strcol = e.Column.DataField;
                IHashObject entry = (HashObject)e.RowData;
                // Rules below depend on the row position: row 0 is the base unit and is held to
                // stricter checks.
                int rowNoIndex = grid.SelectedRowIndex;

                IHashObject LastRowData = new HashObject();

                // A failure to read row 0 is swallowed and leaves LastRowData empty, so the check
                // after it cancels the edit.
                if (rowNoIndex != 0)
                {
                    try
                    {
                        LastRowData = Form.grid.GetRowData(0);
                    }
                    catch
                    {
                    }
                }
                // Other rows cannot be edited until row 0 has a ratetype. The base unit row must
                // be filled before any other unit.
                if (rowNoIndex != 0 && string.IsNullOrEmpty(LastRowData.GetValue<string>("ratetype", "")))
                {
                    e.Cancel = true;
                    return;
                }
                string flag = PageParams.GetValue<string>("flag", "0");
                // Throws InvalidCastException if the server context holds no boolean under this
                // key. That exception is raised outside the try, so it is not turned into a
                // message.
                var ptypeIsUsed = (bool)ServerContext["ptypeIsUsed"];
                // Any exception thrown inside this block, from CheckError or from the service
                // call, is caught below; the edit is then cancelled and the message is shown.
                try
                {

                    //判断如果这个商品已被使用，基本的单位名称不允许修改
                    //条码和各价格字段除外

                    bool checkline = false;
                    // checkline marks barcode and price columns, which stay editable on a used
                    // product. For example, "presaleprice3" contains "price" and is exempt, while
                    // "ratetype" is not.
                    if (strcol == "entrycode" || strcol.Contains("price"))
                    {
                        checkline = true;
                    }

                    UIUtils.CheckError(rowNoIndex == 0 && ptypeIsUsed != false && checkline == false, "商品使用后基本单位不能修改！");
                    // The rate of the base unit row can never be edited, whether or not the
                    // product is used.
                    if (rowNoIndex == 0 && strcol == "rate")
                    {
                        e.Cancel = true;
                        return;
                    }
                    if (entry == null)
                        entry = new HashObject();
                    // ptypeid comes from the form's type id editor. IsUsedUnitsid is only called
                    // when that id is non-empty and the column is not barcode, rate or price.
                    entry["ptypeid"] = Form.edTypeid.Value.ToString();
                    if (!string.IsNullOrEmpty(Form.edTypeid.Value.ToString()))
                        if (strcol != "entrycode"
                        && strcol != "rate"
                        && !checkline)
                            Service.IsUsedUnitsid(entry);
                    // Unit code, name and rate return before the unitsid check at the end, so a
                    // new row can receive its unit before unitsid is set. Rate on row 0 was
                    // already cancelled above.
                    if (strcol == "usercode" || strcol == "fullname" || strcol == "rate")
                        return;
                    // On row 0, ratetype cannot be edited. isdefaultunit cannot be edited on any
                    // row.
                    if ((rowNoIndex == 0 && (strcol == "ratetype" || strcol == "rate") || strcol == "isdefaultunit"))
                    {
                        e.Cancel = true;
                        return;
                    }
                    if (entry != null && strcol == "entrycode" && entry.GetValue<int>("ratetype", 0) == 1)
                    {
                        e.Cancel = true;
                        return;
                    }
                    // Barcodes are editable only when the form's IfUseEntryCode box is checked and
                    // SysData.IfUseEntryCodeEXT is off.
                    if (strcol == "entrycode" && (!Form.IfUseEntryCode.IsChecked || SysData.IfUseEntryCodeEXT || entry == null))
                    {
                        e.Cancel = true;
                        return;
                    }
                    // Each price column is locked on a floating row, or when its matching Limit
                    // permission flag is false. For example, prebuyprice2 on a row with ratetype 0
                    // is editable only if Limit.LIMIT_DEFAULT_BUYPRICE2 is true.
                    switch (strcol)
                    {
                        //权限控制
                        case "presaleprice1":
                            if (entry.GetValue<int>("ratetype", 0) == 1 || Limit.LIMIT_DEFAULT_SALEPRICE1 == false)
                            {
                                e.Cancel = true;
                                return;
                            }
                            break;
                        case "presaleprice2":
                            if (entry.GetValue<int>("ratetype", 0) == 1 || Limit.LIMIT_DEFAULT_SALEPRICE2 == false)
                            {
                                e.Cancel = true;
                                return;
                            }
                            break;
                        case "presaleprice3":
                            if (entry.GetValue<int>("ratetype", 0) == 1 || Limit.LIMIT_DEFAULT_SALEPRICE3 == false)
                            {
                                e.Cancel = true;
                                return;
                            }
                            break;
                        case "presaleprice4":
                            if (entry.GetValue<int>("ratetype", 0) == 1 || Limit.LIMIT_DEFAULT_SALEPRICE4 == false)
                            {
                                e.Cancel = true;
                                return;
                            }
                            break;
                        case "presaleprice5":
                            if (entry.GetValue<int>("ratetype", 0) == 1 || Limit.LIMIT_DEFAULT_SALEPRICE5 == false)
                            {
                                e.Cancel = true;
                                return;
                            }
                            break;
                        case "presaleprice6":
                            if (entry.GetValue<int>("ratetype", 0) == 1 || Limit.LIMIT_DEFAULT_SALEPRICE6 == false)
                            {
                                e.Cancel = true;
                                return;
                            }
                            break;
                        case "presaleprice7":
                            if (entry.GetValue<int>("ratetype", 0) == 1 || Limit.LIMIT_DEFAULT_SALEPRICE7 == false)
                            {
                                e.Cancel = true;
                                return;
                            }
                            break;
                        case "presaleprice8":
                            if (entry.GetValue<int>("ratetype", 0) == 1 || Limit.LIMIT_DEFAULT_SALEPRICE8 == false)
                            {
                                e.Cancel = true;
                                return;
                            }
                            break;
                        case "presaleprice9":
                            if (entry.GetValue<int>("ratetype", 0) == 1 || Limit.LIMIT_DEFAULT_SALEPRICE9 == false)
                            {
                                e.Cancel = true;
                                return;
                            }
                            break;
                        case "presaleprice10":
                            if (entry.GetValue<int>("ratetype", 0) == 1 || Limit.LIMIT_DEFAULT_SALEPRICE10 == false)
                            {
                                e.Cancel = true;
                                return;
                            }
                            break;

                        case "prebuyprice1":
                            if (entry.GetValue<int>("ratetype", 0) == 1 || Limit.LIMIT_DEFAULT_BUYPRICE1 == false)
                            {
                                e.Cancel = true;
                                return;
                            }
                            break;
                        case "prebuyprice2":
                            if (entry.GetValue<int>("ratetype", 0) == 1 || Limit.LIMIT_DEFAULT_BUYPRICE2 == false)
                            {
                                e.Cancel = true;
                                return;
                            }
                            break;
                        case "prebuyprice3":
                            if (entry.GetValue<int>("ratetype", 0) == 1 || Limit.LIMIT_DEFAULT_BUYPRICE3 == false)
                            {
                                e.Cancel = true;
                                return;
                            }
                            break;
                        case "prebuyprice4":
                            if (entry.GetValue<int>("ratetype", 0) == 1 || Limit.LIMIT_DEFAULT_BUYPRICE4 == false)
                            {
                                e.Cancel = true;
                                return;
                            }
                            break;
                        case "prebuyprice5":
                            if (entry.GetValue<int>("ratetype", 0) == 1 || Limit.LIMIT_DEFAULT_BUYPRICE5 == false)
                            {
                                e.Cancel = true;
                                return;
                            }
                            break;
                        case "topbuyprice":
                            if (entry.GetValue<int>("ratetype", 0) == 1 || Limit.LIMIT_DEFAULT_TOPBUYPRICE == false)
                            {
                                e.Cancel = true;
                                return;
                            }
                            break;
                        case "retailprice":
                            if (entry.GetValue<int>("ratetype", 0) == 1 || Limit.LIMIT_DEFAULT_RETAILPRICE == false)
                            {
                                e.Cancel = true;
                                return;
                            }
                            break;
                        case "topsaleprice":
                            if (entry.GetValue<int>("ratetype", 0) == 1 || Limit.LIMIT_DEFAULT_TOPSALEPRICE == false)
                            {
                                e.Cancel = true;
                                return;
                            }
                            break;
                        case "lowsaleprice":
                            if (entry.GetValue<int>("ratetype", 0) == 1 || Limit.LIMIT_DEFAULT_LOWSALEPRICE == false)
                            {
                                e.Cancel = true;
                                return;
                            }
                            break;
                    }
                    // Rows other than row 0 need a chosen unit. unitsid defaults to -1 when
                    // missing, so a freshly appended empty row stays locked for these columns
                    // until a unit is picked.
                    if (rowNoIndex != 0)
                    {
                        if (entry == null)
                        {
                            e.Cancel = true;
                            return;
                        }
                        if (entry.GetValue<int>("unitsid", -1) == -1)
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                }
                catch (Exception ex)
                {
                    e.Cancel = true;
                    string error = ex.Message;
                    MessageBox.Show(error, delegate
                    {
                    });
                }
            }
        }
        /// <summary>
        /// Runs before the grid selection moves. It clears a half-filled row that has only one of
        /// usercode and fullname. Row 0 is kept but blanked; any other row has its data cleared.
        /// </summary>
        public void doSelectionBeforeChanged(Object sender, EventArgs e)
        {
            // The flag is set before the isChange check, so it is raised even when the rest of the
            // handler is skipped.
            StopBydoSelectionBeforeChanged = true;
            //2012-05-26 除去deleteleafnode所触发的SelectionBeforeChanged
            if (isChange) return;
            IHashObject rowData = (sender as DataGrid).SelectedRowData;
            if (rowData == null || rowData.Count == 0) return;
            string code = rowData.GetValue<string>("usercode");
            string fullname = rowData.GetValue<string>("fullname");
            if (string.IsNullOrEmpty(code) || string.IsNullOrEmpty(fullname))
            {
                // Row 0 must stay in the grid as the base unit row, so its code and name are
                // emptied and written back instead of the row being cleared.
                if ((sender as DataGrid).SelectedRowIndex == 0)
                {
                    rowData["usercode"] = "";
                    rowData["fullname"] = "";
                    (sender as DataGrid).ModifySelectedRowData(rowData);
                }
                else
                {
                    (sender as DataGrid).ClearSelectedRowData();
                }
            }
        }
        /// <summary>
        /// 按表格中的单位设置基本单位或浮动单位
        /// </summary>
        private void SetAllUnitValue()
        {
            // Form data and grid data are read first, so the selectors can be compared with what
            // the grid now holds.
            var controlData = Form.SaveData(false, true);
            var gridData = Form.grid.SaveData();

            var ControlDataFields = GetDataField(controlData);
            var baseUnitID = "";
            var baseUnitName = "";
            var fzunitid = "";
            var fzunitName = "";

            IList<string> unitists = new List<string>();
            // Scans every row. The last row with ratetype 1 supplies the FZUnit, and the last
            // non-floating row with isdefaultunit 1 supplies the base unit. A row with ratetype 1
            // is never taken as the base unit, even if it is marked default.
            for (int i = 0; i < gridData.Count; i++)
            {
                var rowData = gridData[i] as IHashObject;
                unitists.Add(rowData.GetValue<string>("unitsid"));
                if (rowData.GetValue<int>("ratetype") == 1)
                {
                    fzunitid = rowData.GetValue<string>("unitsid");
                    fzunitName = rowData.GetValue<string>("fullname");
                }
                else if (rowData.GetValue<int>("isdefaultunit") == 1)
                {
                    baseUnitID = rowData.GetValue<string>("unitsid");
                    baseUnitName = rowData.GetValue<string>("fullname");
                }
            }


            // Only one selector changes per call. When the base unit differs from the form's
            // baseunitid, only BaseUnit is updated; FZUnit is compared only when the base unit
            // already matches.
            if (baseUnitID != ControlDataFields.GetValue<string>("baseunitid"))
            {
                // The display text is written through DataController before Value is set, so the
                // selector carries the unit name alongside the new id.
                Form.DataController.SetValue(Form.BaseUnit.DisplayField, baseUnitName);
                Form.BaseUnit.Value = baseUnitID;
            }
            else
            {
                if (fzunitid != ControlDataFields.GetValue<string>("assistantunitid"))
                {
                    Form.DataController.SetValue(Form.FZUnit.DisplayField, fzunitName);
                    Form.FZUnit.Value = fzunitid;
                }
            }
        }
        /// <summary>
        /// Opens the unit picker for the selected grid row, then writes the chosen unit back into
        /// that row. It also sets the row's save state and refreshes the editor and the form
        /// through UnitSelectorSelected.
        /// </summary>
        public void doSelectPtypeUnit(Object sender, SelectorButtonClickEventArgs e)
        {
            int rowIndex = (this.Form.grid as DataGrid).SelectedRowIndex;
            var row = (this.Form.grid as DataGrid).SelectedRowData;
            if (row == null)
            {
                row = new HashObject();
            }
            row["ptypeid"] = this.Form.edTypeid.Value.ToString();
            // IsUsedUnitsid is only consulted when the product already has a type id.
            if (!string.IsNullOrEmpty(this.Form.edTypeid.Value.ToString()))
                this.Service.IsUsedUnitsid(row);
            var action = ObjectFactory.Create<PtypeUnitSelectAction>(typeof(PtypeUnitSelectAction));
            var filterText = "";
            // The typed text is passed as a filter only when Enter was pressed after the text
            // changed. Clicking the button opens the picker with an empty filter.
            if ((e.Edit as ButtonEdit).IsEnterPressed && e.Edit.IsTextChanged)
            {
                filterText = e.Edit.Text;
            }
            int oldUnitsid = 0;

            if (row.ContainsKey("unitsid"))
                oldUnitsid = Convert.ToInt16(row["unitsid"]);

            action.PageParams["filter"] = filterText;
            action.PageParams["filtertype"] = e.Edit.DataField;
            // The picker is opened with isvisible set to false and filtered on the editor's own
            // data field.
            action.PageParams["isvisible"] = false;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender2, CancelEventArgs e2)
            {
                string unitname = action.ReturnData.GetValue<string>("fullname");
                // A unitsid of -1, meaning none was returned, leaves the row and editor untouched.
                if (action.ReturnData.GetValue<int>("unitsid", -1) != -1)
                {
                    // isModify is set by doEntryCodeChange. Once it is set, the editor text is not
                    // replaced with the unit name at this point.
                    if (!isModify)
                        e.Edit.Text = unitname;

                    if (row != null)
                    {
                        // ptypeid was just set from edTypeid, so this branch runs when the edited
                        // product already has an id. The else branch handles a product with no id
                        // yet.
                        if (row.GetValue<string>("ptypeid", "") != "")
                        {
                            row.SetValue("unitsid", action.ReturnData.GetValue<int>("unitsid", -1));
                            row.SetValue("ratetype", Convert.ToInt32(action.ReturnData.GetValue<int>("ratetype", 0)));
                            row.SetValue("rate", action.ReturnData.GetValue<int>("rate", -1));
                            row.SetValue("isdefaultunit", action.ReturnData.GetValue<bool>("isdefaultunit", false));
                            var ptypeunitsid = row.GetValue<string>("ptypeunitsid", "");
                            // isuseunit decides the row's save state: insert for a new unit, or
                            // update when the row already has a ptypeunitsid, in which case its
                            // barcode is also cleared. When isuseunit is false, the state becomes
                            // delete.
                            if (action.ReturnData.GetValue<bool>("isuseunit", false))
                            {
                                row.SetValue("state", "insert");
                                if (ptypeunitsid != "")
                                {
                                    row.SetValue("entrycode", "");
                                    row.SetValue("state", "update");
                                }
                            }
                            else
                                row.SetValue("state", "delete");

                            (this.Form.grid as DataGrid).InsertRowData(rowIndex, row);
                        }
                        else
                        {
                            // For a product with no id, swapping the unit of a floating row that
                            // is not row 0 records the old and new unitsid in PageParams under
                            // oldassunits and newassunits.
                            if (rowIndex != 0 && row.GetValue<int>("ratetype", 0) == 1)
                            {
                                base.PageParams["oldassunits"] = row.GetValue<int>("unitsid", 0);
                                base.PageParams["newassunits"] = action.ReturnData.GetValue<int>("unitsid", -1);
                            }
                            row.SetValue("unitsid", action.ReturnData.GetValue<int>("unitsid", -1));
                            row.SetValue("ratetype", Convert.ToInt32(action.ReturnData.GetValue<int>("ratetype", 0)));
                            row.SetValue("rate", action.ReturnData.GetValue<int>("rate", -1));
                            row.SetValue("isdefaultunit", action.ReturnData.GetValue<bool>("isdefaultunit", false));
                            if (action.ReturnData.GetValue<bool>("isuseunit", false))
                                row.SetValue("state", "insert");
                            else
                                row.SetValue("state", "delete");

                            (this.Form.grid as DataGrid).InsertRowData(rowIndex, row);
                            // Cancels the selector event after the row has been rewritten. This
                            // happens only in this branch; the branch above does not cancel.
                            e.Cancel = true;
                        }
                        e.Edit.Text = action.ReturnData.GetValue<string>("fullname");
                        e.Edit.Value = action.ReturnData.GetValue<int>("unitsid");
                        e.Edit.ValueField = "unitsid";
                        e.Edit.DisplayField = "fullname";
                        isChange = true; //必须，因为unitsid为隐藏字段，unitsfullname为显示字段,选择完刷新前会调用datagrid的RowValueChanged事件所以，导致指定字段赋值失败
                        (this.Form as PtypeEditForm).UnitSelectorSelected(sender, e);
                        isChange = false;
                    }
                }
            };
        }
        /// <summary>
        /// Moves one barcode entry in MultiBarcode from an old unit to a new one. Keys are split on
        /// '_', and the fourth part is the unitsid. For example, with old 5 and new 7, a key
        /// "a_b_c_5" becomes "a_b_c_7" and keeps its value as a string.
        /// </summary>
        public void UpdateEntrycodeUnits(int unitsidNew, int unitsidOld)
        {
            foreach (KeyValuePair<string, object> s in MultiBarcode)
            {
                string[] keyarry = s.Key.ToString().Split('_');
                string key = s.Key;
                string value = s.Value.ToString();
                string newkey = string.Empty;
                // Every key must have at least four '_'-separated parts, or indexing keyarry[3]
                // throws IndexOutOfRangeException.
                if (keyarry[3] == unitsidOld.ToString())
                {
                    newkey = keyarry[0] + "_" + keyarry[1] + "_" + keyarry[2] + "_" + unitsidNew.ToString();
                    MultiBarcode.Remove(key);
                    MultiBarcode[newkey] = value;
                    // The loop stops right after the collection is changed, so enumeration never
                    // continues over a modified collection. Only the first matching key is moved.
                    break;
                }
            }
        }
        /// <summary>
        /// Deletes the selected unit row from the delete column. It is refused in detail view and
        /// on row 0, and on a floating row when a price track exists. It then clears form selectors
        /// that used the unit, removes the unit's auxiliary data and barcode, and re-evaluates
        /// whether the combination product checkbox may be enabled.
        /// </summary>
        public void doDel(Object sender, RowDeleteColumnClickEventArgs e)
        {
            if (base.PageParams.GetValue<string>("ifptypedetail", "0") == "1" || (base.PageParams.GetValue<bool>("view", false) && base.PageParams.GetValue<string>("flag", "") == ""))
                //商品档案详细中不允许操作
                UIUtils.CheckError(true);
            // isdel makes doGridCellBeginEdit cancel the next edit start once, which stops the
            // delete click from opening an editor.
            isdel = true;
            int rowIndex = (this.Form.grid as DataGrid).SelectedRowIndex;   //选中的行
            UIUtils.CheckError(rowIndex == 0, "第一行商品基本单位不能删除！");
            var selRow = (this.Form.grid as DataGrid).SelectedRowData;
            if (selRow == null)
            {
                selRow = new HashObject();
            }
            var row = selRow;
            var ptypeIsUsed = (bool)ServerContext["ptypeIsUsed"];
            
            // Despite its name, this local holds the boolean pricetrackisexists flag from the
            // server context, not row data.
            var LastRowData = (bool)ServerContext["pricetrackisexists"];
            if (LastRowData == true)
            {
                // ratetype defaults to 1 here, so a non-empty row without ratetype is also treated
                // as floating and is kept when a price track exists.
                if (row.Count != 0 && row.GetValue<int>("ratetype", 1) == 1)
                {
                    return;
                }
            }
            UIUtils.CheckError((rowIndex == 0 && ptypeIsUsed == true), "商品使用后基本单位不能修改！");
            row["ptypeid"] = this.Form.edTypeid.Value.ToString();
            if (!string.IsNullOrEmpty(this.Form.edTypeid.Value.ToString()))
                this.Service.IsUsedUnitsid(row);
            IfExistToEmpty(row);

            DeleteAuxiliaryUnitData(row);

            // With two or fewer unit rows left, the combination product box is enabled only when
            // goods number, serial number and service are all unchecked.
            var grid = (this.Form.grid as DataGrid).SaveData(false) as IList;
            if (grid != null && grid.Count <= 2)
            {
                Form.iscombinationproduct.IsEnabled = (Form.IfUseGoodsNum.IsChecked == true || Form.ifserial.IsChecked == true || Form.IsService.IsChecked == true) ? false : true;
            }
            DelUnitsidEntyrcode(row);
        }

        /// <summary>
        /// Removes the first MultiBarcode entry whose key has this row's unitsid as its fourth
        /// '_'-separated part. It stops at the first match, for the same enumeration reason as
        /// UpdateEntrycodeUnits.
        /// </summary>
        public void DelUnitsidEntyrcode(IHashObject data)
        {

            foreach (KeyValuePair<string, object> s in MultiBarcode)
            {

                string[] keyarry = s.Key.ToString().Split('_');
                string key = s.Key;

               
                    if (keyarry[3] == data.GetValue<string>("unitsid"))
                    {
                        MultiBarcode.Remove(s.Key);
                        break;
                    }
  
            }
 
        }

        /// <summary>
        /// Clears every header unit selector whose value is the unit being removed. All five
        /// selectors are checked independently, so one unit used as both sale and stock unit clears
        /// both.
        /// </summary>
        public void IfExistToEmpty(IHashObject row)
        {
            string delunitsid = row.GetValue<string>("unitsid", "");
            // A row without a unitsid changes nothing.
            if (delunitsid == "")
            {
                return;
            }
            // Convert.ToString turns a null selector value into an empty string, so an empty
            // selector never matches the non-empty id.
            if (Convert.ToString(Form.BaseUnit.Value) == delunitsid)
            { Form.BaseUnit.Value = null;
            Form.BaseUnit.Text = null;
            }
            if (Convert.ToString(Form.FZUnit.Value) == delunitsid)
            {
                Form.FZUnit.Value = null;
                Form.FZUnit.Text = null;
            }
            if (Convert.ToString(Form.SaleUnit.Value) == delunitsid)
            {
                Form.SaleUnit.Value = null;
                Form.SaleUnit.Text = null;
            }
            if (Convert.ToString(Form.BuyUnit.Value) == delunitsid)
            {
                Form.BuyUnit.Value = null;
                Form.BuyUnit.Text = null;
            }
            if (Convert.ToString(Form.StockUnit.Value) == delunitsid)
            {
                Form.StockUnit.Value = null;
                Form.StockUnit.Text = null;
            }
        }

        /// <summary>
        /// Marks that the barcode or unit text was typed by hand. doSelectPtypeUnit reads this flag
        /// and then no longer overwrites the editor text.
        /// </summary>
        public void doEntryCodeChange(object sender, EventArgs e)
        {
            isModify = true;
        }


        /// <summary>
        /// Grid-level counterpart of doDel. It cancels deletion of row 0 through CheckAlert, then
        /// clears matching selectors and auxiliary data. Unlike doDel, it does not check the price
        /// track, the combination product box or barcodes.
        /// </summary>
        public void doSelectedRowDeleting(Object sender, CancelEventArgs e)
        {
            int rowIndex = (sender as DataGrid).SelectedRowIndex;   //选中的行
            if (UIUtils.CheckAlert(rowIndex == 0, "第一行商品基本单位不能删除！"))
            {
                e.Cancel = true;
                return;
            }
            var selRow = (this.Form.grid as DataGrid).SelectedRowData;
            if (selRow == null)
            {
                selRow = new HashObject();
            }
            var row = selRow;
            var ptypeIsUsed = (bool)ServerContext["ptypeIsUsed"];
            UIUtils.CheckError((rowIndex == 0 && ptypeIsUsed == true), "商品使用后基本单位不能修改！");
            row["ptypeid"] = this.Form.edTypeid.Value.ToString();
            if (!string.IsNullOrEmpty(this.Form.edTypeid.Value.ToString()))
                this.Service.IsUsedUnitsid(row);
            IfExistToEmpty(row);
            DeleteAuxiliaryUnitData(row);
        }

        /// <summary>
        /// 新增一行空单位
        /// </summary>
        /// <param name="sender"></param>
        public void doAddGridData(object sender, EventArgs e)
        {
            // The new row is an empty HashObject with no unitsid, so doGridCellBeginEdit only lets
            // its unit code and name be edited until a unit is chosen.
            this.Form.editunit.Value = "";
            IHashObject hashrow = new HashObject();
            this.Form.grid.AppendRowData(hashrow);
        }

        /// <summary>
        /// Reacts to a change in a row's ratetype. Choosing "1" makes the row the floating unit: it
        /// fills FZUnit, clears the row's barcode and all 19 preset prices, and moves stock, buy
        /// and sale units that pointed at it back to the base unit. Choosing "0" clears FZUnit once
        /// no row is floating.
        /// </summary>
        public void doRateTypeChange(Object sender, ColumnChangeEventArgs e)
        {
            string rateTypeValue = e.Value.ToString();
            if (rateTypeValue == "1")
            {
                int rateTypeCount = 0;
                // Counts rows whose ratetype is already the string "1". A count of exactly 2 is
                // treated as a second floating unit, and the edited row is set back to "0".
                foreach (HashObject row in this.Form.grid.SaveData(false))
                {
                    if (row.GetValue<string>("ratetype", "") == "1")
                    {
                        rateTypeCount++;
                    }
                }
                IHashObject rowData = e.RowData as IHashObject;
                int rowNoIndex = e.RowIndex;
                if (rowData == null)
                {
                    MessageBox.Show("请先选择多单位！");
                    e.Cancel = true;
                    return;
                }
                if (rateTypeCount == 2)
                {
                    rowData["ratetype"] = "0";
                    this.Form.grid.ModifySelectedRowData(rowData);
                    MessageBox.Show("浮动单位只能选一个！要选择这个,请将另一个浮动单位变成固定单位");
                    return;
                }
                // A unit that is not enabled cannot become floating. This return, like the two
                // above it, also skips AddAuxiliaryUnitData at the end.
                if (!rowData.GetValue<bool>("isuse"))
                {
                    MessageBox.Show("没有启用浮动单位,请启用");
                    return;
                }

                this.Form.FZUnit.Value = rowData.GetValue<string>("unitsid", "");
                this.Form.FZUnit.Text = rowData.GetValue<string>("fullname", "");
                // rowUnit is the same object as rowData, so the price zeroing below is written
                // back by ModifySelectedRowData(rowUnit).
                IHashObject rowUnit = e.RowData as IHashObject;
                rowUnit["entrycode"] = "";
                // Zeroes the ten preset sale prices, five preset buy prices, and the top buy,
                // retail, top sale and low sale prices. These are the same columns that
                // doGridCellBeginEdit locks on a floating row.
                rowData["presaleprice1"] = 0;
                rowData["presaleprice2"] = 0;
                rowData["presaleprice3"] = 0;
                rowData["presaleprice4"] = 0;
                rowData["presaleprice5"] = 0;
                rowData["presaleprice6"] = 0;
                rowData["presaleprice7"] = 0;
                rowData["presaleprice8"] = 0;
                rowData["presaleprice9"] = 0;
                rowData["presaleprice10"] = 0;

                rowData["prebuyprice1"] = 0;
                rowData["prebuyprice2"] = 0;
                rowData["prebuyprice3"] = 0;
                rowData["prebuyprice4"] = 0;
                rowData["prebuyprice5"] = 0;

                rowData["topbuyprice"] = 0;
                rowData["retailprice"] = 0;
                rowData["topsaleprice"] = 0;
                rowData["lowsaleprice"] = 0;
                this.Form.grid.ModifySelectedRowData(rowUnit);
                this.doModifyUnitByFz(rowUnit);

            }
            if (rateTypeValue == "0")
            {
                int rateTypeCount = 0;
                foreach (HashObject row in this.Form.grid.SaveData(false))
                {
                    if (row.GetValue<string>("ratetype", "") == "0")
                    {
                        rateTypeCount++;
                    }
                }
                // FZUnit is cleared only when every row has ratetype "0". A row with no ratetype
                // is not counted, so a blank row keeps FZUnit set.
                if (rateTypeCount == (this.Form.grid.SaveData(false) as IList).Count)
                {
                    this.Form.FZUnit.Value = null;
                    this.Form.FZUnit.Text = null;
                }
            }
            // Runs after either branch and for any other value, but not after the early returns in
            // the "1" branch.
            AddAuxiliaryUnitData();
        }
        /// <summary>
        /// 某单位改为浮动单位后，把用到该单位的库存、采购、销售单位改为基本单位
        /// </summary>
        /// <param name="rowData"></param>
        private void doModifyUnitByFz(IHashObject rowData)
        {

            // Each of the three selectors must hold a non-null Value here, because ToString is
            // called on it. The display text goes through DataController before Value, as in
            // SetAllUnitValue.
            string unitsid = rowData.GetValue<string>("unitsid");
            if (this.Form.StockUnit.Value.ToString() == unitsid)
            {
                base.Form.DataController.SetValue(base.Form.StockUnit.DisplayField, this.Form.BaseUnit.Text);
                this.Form.StockUnit.Value = this.Form.BaseUnit.Value;

            }
            if (this.Form.BuyUnit.Value.ToString() == unitsid)
            {
                base.Form.DataController.SetValue(base.Form.BuyUnit.DisplayField, this.Form.BaseUnit.Text);
                this.Form.BuyUnit.Value = this.Form.BaseUnit.Value;

            }
            if (this.Form.SaleUnit.Value.ToString() == unitsid)
            {
                base.Form.DataController.SetValue(base.Form.SaleUnit.DisplayField, this.Form.BaseUnit.Text);
                this.Form.SaleUnit.Value = this.Form.BaseUnit.Value;

            }
        }
        #endregion

        public void doTaxInfoSelectorSelected(Object sender, SelectorSelectedEventArgs e, IHashObject result)
        {
            // A null selection leaves the tax field unchanged; otherwise, the "tax" string from
            // the result is copied into Tax.
            if (result == null) return;
            this.Form.Tax.Value = result.GetValue<string>("tax");
        }
    }
}
