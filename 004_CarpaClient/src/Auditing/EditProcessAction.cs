/*
 * Drives the page that edits an approval process for a bill type, where each grid row is one audit
 * level. Form.grid holds the outbound (or first) levels, and Form.grid1 holds the inbound levels
 * used when in/out auditing is checked; getCurrentGrid picks one by the selected tab. Handlers
 * that add or delete rows call getLevel to renumber the level labels. Selector handlers send row
 * data to the operator and reason pages and write the results back into the row fields auditorID,
 * auditor, reason, reasonText and reasonData. reasonData moves between two shapes: a stored
 * object[] of "key,value" strings, and a HashObject keyed with cb_ and value_ prefixes. doConfirm
 * validates, converts and saves the rows through Service.Save.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaServer.Auditing.Proxy;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
namespace CarpaClient.Auditing
{
    /// <summary>
    /// Page action bound to EditProcessForm and its service proxy. Besides saving, the only service
    /// call here is GetPriceSetName, which turns a price index into a display name inside reason
    /// texts.
    /// </summary>
    public class EditProcessAction : PageAction<EditProcessForm, EditProcessServiceProxy>
    {
        /// <summary>
        ///初始化界面
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // The branch id goes into a hidden field; doConfirm later sends it back as stypeid.
            Form.stypeFullName.Value = base.PageParams["stypeid"].ToString();
            // An empty sfullname falls back to the fixed label text, so the selector never shows a
            // blank branch name.
            Form.stype.Text = base.PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : base.PageParams["sfullname"].ToString();
            // The branch selector is shown or hidden by the global SysData.IfSType flag.
            Form.stype.IsVisible = SysData.IfSType;
            // rt_23 holds a format template whose {0} is filled once with the name of price set
            // 19; after this the stored value no longer has a placeholder.
            Form.rt_23.Value = string.Format(Form.rt_23.Value.ToString(), base.Service.GetPriceSetName(19));
            //调出、调入
            if (this.Form.PageParams.ContainsKey("billtype") && this.Form.PageParams.GetValue("billtype", 0) == 310)
            {
                this.Form.inOutAudit.Text = "调出、调入审核";
                this.Form.tb1.Caption = "调出审核";
                this.Form.tb2.Caption = "调入审核";
            }
        }


        /// <summary>
        /// Runs when the audit type radio list changes. It checks only when index 1 is picked, and
        /// then requires that no operator id appears twice across all levels of Form.grid.
        /// </summary>
        public void doAuditTypeChange(object sender, EventArgs e)
        {
            RadioButtonList current = (RadioButtonList)sender;
            if (current.SelectedIndex != 1)
                return;
            // Reads Form.grid directly, not getCurrentGrid, so only the first grid's levels are
            // compared.
            int rowCount = this.Form.grid.RecordCount;
            string strTemp = "";
            for (int i = 0; i < rowCount; i++)
            {
                IHashObject hRowData = this.Form.grid.GetRowData(i);
                if (hRowData!=null && hRowData.ContainsKey("auditorID") && hRowData["auditorID"] != null)
                {
                    // The trimmed id is written back into the row dictionary only; the grid is not
                    // refreshed here.
                    hRowData["auditorID"] = hRowData["auditorID"].ToString().TrimEnd(',');//移除 最后一个,
                    // Every row's ids are joined with commas. For example, rows "5," and "7,5"
                    // become "5,7,5", so an id repeated inside one row is caught as well.
                    strTemp += hRowData["auditorID"].ToString();
                    strTemp += ",";
                }
            }
            if (strTemp != null && strTemp.Length > 0)
            {
                // Drops the comma that follows the last row's ids before splitting.
                strTemp = strTemp.Substring(0, strTemp.Length - 1);
                string[] temp = strTemp.Split(',');
                // With fewer than two ids there can be no duplicate.
                if (temp.Length < 2)
                    return;
                // Compares every ordered pair of different positions; in "5,7,5", positions 0 and
                // 2 match.
                for (int i = 0; i < temp.Length; i++)
                {
                    for (int j = 0; j < temp.Length; j++)
                    {
                        if (i == j) continue;
                        if (temp[i] == temp[j])
                        {
                            UIUtils.CheckAlert(true, "会签审核中，不同的审核级别不能选择同一个操作员！");
                            // On a duplicate, an alert is shown and the selection goes back to
                            // index 0.
                            current.SelectedIndex = 0;
                            return;

                        }
                    }
                }
            }

        }

        /// <summary>
        /// Runs when the in/out audit checkbox changes. It always returns to the first tab and then
        /// sets the form to match the checkbox.
        /// </summary>
        public void doInOutSettings(object sender, EventArgs e)
        {

            this.Form.tbControl.SelectedTabIndex = 0;
            //出入库审核判定
            if (this.Form.inOutAudit.IsChecked)
            {
                // Shows the tab headers so the second grid (inbound levels) can be reached.
                this.Form.tbControl.ShowTabHeader = true;
                //修改审核方式默认为会签,不可更改
                this.Form.auditType.SelectedIndex = 0;
                this.Form.auditType.IsEnabled = false;
                //修改特审人不可更改
                this.Form.specialOperator.IsEnabled = false;
                // Clears both the id and the shown name, so doConfirm does not receive a special
                // operator in this mode.
                this.Form.specialOperator.Value = "";
                this.Form.specialOperator.Text = "";
                //必须全部审核
                int rowCount = this.Form.grid.RecordCount;
                // Every outbound level gets the fixed reason text meaning "must audit all".
                for (int i = 0; i < rowCount; i++)
                {
                    IHashObject searchData = this.Form.grid.GetRowData(i);
                    IHashObject reasonData = new HashObject();
                    // Builds reasonData as {"2": "null"}. GetInoutParam treats the string "null"
                    // as an empty value and turns this into {cb_2: true} when the reason selector
                    // opens.
                    reasonData.Add("" + 2, "null");
                    searchData["reasonData"] = reasonData;
                    searchData["reasonText"] = "必须全部审核;";
                    searchData["reason"] = "√";
                    searchData["enabled"] = "是";
                    this.Form.grid.ModifyRowData(i, searchData);
                }
            }
            else
            {
                // Unchecking enables the controls again and hides the tabs, but the reasons
                // already written to the rows stay.
                this.Form.auditType.IsEnabled = true;
                this.Form.specialOperator.IsEnabled = true;
                this.Form.tbControl.ShowTabHeader = false;
            }

        }

        /// <summary>
        /// Inserts an empty level above the selected row of the visible grid. With no selection it
        /// appends instead. If the selected row exists but is empty (Count 0), nothing is added;
        /// the labels are still renumbered.
        /// </summary>
        public void doInsertBefore(object sender, EventArgs e)
        {
            XWGrid grid = this.getCurrentGrid();
            int selectedRowIndex = grid.SelectedRowIndex;
            IHashObject hRowData = grid.SelectedRowData;
            IHashObject hashNew = new HashObject();


            if (hRowData == null)
            {
                grid.AppendRowData(hashNew);
            }
            else if (hRowData.Count != 0)
            {
                grid.InsertRowData(selectedRowIndex, hashNew);
            }
            this.getLevel();
        }

        /// <summary>
        /// Inserts an empty level below the selected row. Example with 3 rows: selected index 2
        /// (the last) appends; selected index 0 inserts at index 1.
        /// </summary>
        public void doInsertAfter(object sender, EventArgs e)
        {
            XWGrid grid = this.getCurrentGrid();
            int selectedRowIndex = grid.SelectedRowIndex;
            IHashObject hRowData = grid.SelectedRowData;
            IHashObject hashNew = new HashObject();

            if (hRowData == null)
            {
                grid.AppendRowData(hashNew);
            }
            else if (hRowData.Count != 0)
            {
                int count = grid.RecordCount;
                if (selectedRowIndex == count - 1)
                {
                    grid.AppendRowData(hashNew);
                }
                else
                    grid.InsertRowData(selectedRowIndex + 1, hashNew);
            }
            this.getLevel();
        }

        /// <summary>
        /// Works on Form.grid, not on getCurrentGrid, so it always targets the first tab's grid.
        /// </summary>
        public void doDelete(object sender, EventArgs e)
        {
            int rowCount = this.Form.grid.RecordCount;
            // When only one level remains, UIUtils.CheckError is called with true and the "keep at
            // least one level" message.
            if (rowCount == 1)
            {
                UIUtils.CheckError(true, "至少要保留一级审核");
            }
            int selectedRowIndex = this.Form.grid.SelectedRowIndex;

            this.Form.grid.DeleteRow(selectedRowIndex);

            // Renumbers the remaining rows so the level labels stay consecutive after the removal.
            this.getLevel();
        }

        /// <summary>
        /// Receives the operator chosen in the operator selector. Its typeid and fullname become
        /// the selected row's auditorID and auditor. An empty result clears both fields.
        /// </summary>
        public void onSelectedCommonOperator(object sender, SelectorSelectedEventArgs e)
        {
            Form form = e.Form;
            IHashObject hTypeData = form.SaveData();

            if (hTypeData.Count > 0)
            {
                string typeName = "";
                string typeId = "";
                typeId = hTypeData["typeid"].ToString();
                typeName = hTypeData["fullname"].ToString();
                IHashObject rowData = getCurrentGrid().SelectedRowData;
                // When no row is selected, a new dictionary is filled and passed to
                // ModifySelectedRowData.
                if (rowData == null)
                    rowData = new HashObject();
                rowData["auditorID"] = typeId;
                rowData["auditor"] = typeName;
                getCurrentGrid().ModifySelectedRowData(rowData);
            }
            else
            {
                IHashObject rowData = getCurrentGrid().SelectedRowData;
                rowData["auditorID"] = "";
                rowData["auditor"] = "";
                getCurrentGrid().ModifySelectedRowData(rowData);
            }
            getLevel();
        }

        /// <summary>
        /// 判断当前数据是否没有reasonData
        /// </summary>
        /// <param name="selectData">当前数据</param>
        /// <returns></returns>
        private bool CheckReasonData(IHashObject selectData)
        {
            // Returns true when the row has no reasonData key or its value is null; doSelectorInit
            // then replaces it with an empty string.
            return !selectData.ContainsKey("reasonData") || selectData["reasonData"] == null;
        }


        /// <summary>
        /// show dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSelectorInit(object sender, SelectorButtonClickEventArgs e)
        {
            // Prepares the AuditReason page before it opens. It converts the row's stored
            // reasonData into the cb_/value_ table that page reads.
            int selectedRowIndex = getCurrentGrid().SelectedRowIndex;
            // Works on the Clone of the selected row's data; the grid row is only changed later,
            // by OnSelectedReason.
            IHashObject hTypeData = getCurrentGrid().GetRowData(selectedRowIndex).Clone();
            if (hTypeData == null)
            {
                return;
            }
            if (CheckReasonData(hTypeData))
            {
                hTypeData["reasonData"] = "";
            }
            CheckBox inoutCb = this.Form.inOutAudit;

            if (hTypeData["reasonData"].ToString() != "")
            {
                // A saved object[] of "key,value" strings is converted by GetTempHas. Any other
                // HashObject (such as the in/out default {"2":"null"}) goes through GetInoutParam.
                if (hTypeData["reasonData"] is object[])
                {
                    object[] tempOj = hTypeData["reasonData"] as object[];//审批原因单据详细参数
                    if (tempOj != null)
                    {
                        hTypeData["reasonData"] = GetTempHas(tempOj);
                    }
                }
                else
                {
                    IHashObject tempInout = hTypeData["reasonData"] as HashObject;//出入库审核
                    if (tempInout != null)
                    {
                        hTypeData["reasonData"] = GetInoutParam(tempInout);
                    }
                }
            }
            else//传入给审批原因的数据
            {
                if (inoutCb.IsVisible && inoutCb.IsChecked)
                {
                    IHashObject inoutTmp = hTypeData["reasonData"] as HashObject;
                    if (inoutTmp != null)
                    {
                        IHashObject inoutParam = new HashObject();
                        // Keys whose values are empty become cb_key = true, and the others become
                        // value_key. If any key already has a cb_ or value prefix, the whole table
                        // is passed on unchanged.
                        foreach (KeyValuePair<string, object> item in inoutTmp)
                        {
                            if (item.Key.Contains("cb_") || item.Key.Contains("value"))
                            {
                                inoutParam = inoutTmp;
                                break;
                            }
                            if (item.Value == null || item.Value.ToString() == "")
                            {
                                inoutParam.Add("cb_" + item.Key, true);
                            }
                            else
                            {
                                inoutParam.Add("value_" + item.Key, item.Value);
                            }
                        }
                        hTypeData["reasonData"] = inoutParam;
                    }
                }
            }
            SelectorColumn column = (SelectorColumn)sender;
            SelectorEdit edit = e.Edit;
            // Hands the view flag, the reason table, the in/out flag and the bill id to the reason
            // page.
            edit.SelectorPageParams["view"] = this.Form.view.Value;
            edit.SelectorPageParams["reasonData"] = hTypeData["reasonData"];
            edit.SelectorPageParams["stockInOut"] = (inoutCb.IsVisible && inoutCb.IsChecked) ? true : false;
            edit.SelectorPageParams["bill"] = (this.Form.billName.Value).ToString();
            // The reason picker page that opens for this selector.
            edit.SelectorPage = "~/Auditing/AuditReason.gaml";
        }

        /// <summary>
        /// 赋值出入库功能数据
        /// </summary>
        /// <param name="inoutTmp"></param>
        /// <returns></returns>
        private IHashObject GetInoutParam(IHashObject inoutTmp)
        {
            // Turns a raw in/out reason table into the cb_/value_ form. If a key already has a
            // prefix, the input table is returned as is, and any entries built before that point
            // are dropped.
            IHashObject inoutParam = new HashObject();
            foreach (KeyValuePair<string, object> item in inoutTmp)
            {
                if (item.Key.Contains("cb_") || item.Key.Contains("value"))
                {
                    inoutParam = inoutTmp;
                    break;
                }
                // null, an empty string and the literal "null" all count as "no value". For
                // example, {"2":"null"} gives {cb_2: true}.
                if (item.Value == null || item.Value.ToString() == "null" || item.Value.ToString() == "")
                {
                    inoutParam.Add("cb_" + item.Key, true);
                }
                else if (AppUtils.IsNumber(item.Value))
                {
                    inoutParam.Add("value_" + item.Key, item.Value);
                }
            }
            return inoutParam;
        }

        /// <summary>
        /// 获取详细参数
        /// </summary>
        /// <param name="reason"></param>
        private IHashObject GetTempHas(object[] reason)
        {
            // Parses the stored object[] form. Each element must be "key,value" and contain at
            // least one comma. Range keys need a third part.
            IHashObject reasonTemp = new HashObject();
            for (int j = 0; j < reason.Length; j++)
            {
                string[] temp = reason[j].ToString().Split(',');
                // "5,null" means a reason with no amount and becomes cb_5 = true.
                if (temp[0] != "" && temp[1] == "null")
                {
                    reasonTemp.Add("cb_" + temp[0], true);
                }
                if (temp[0] != "" && AppUtils.IsNumber(temp[1]))
                {
                    // Keys 20, 22 and 25 carry two numbers. "20,100,500" becomes value_20 =
                    // "100,500", which OnSelectedReason later splits into two placeholders.
                    if ((temp[0] == "20" || temp[0] == "22" || temp[0] == "25") && AppUtils.IsNumber(temp[2]))
                        temp[1] = temp[1] + "," + temp[2];
                    reasonTemp.Add("value_" + temp[0], temp[1]);
                }
            }
            return reasonTemp;
        }

        /// <summary>
        /// Receives the reason page's result (its PageParams). It builds the row's readable
        /// reasonText and stores the raw table as reasonData.
        /// </summary>
        public void OnSelectedReason(object sender, SelectorSelectedEventArgs e)
        {
            Form form = e.Form;
            IHashObject searchData = getCurrentGrid().SelectedRowData;
            string strText = "";
            IHashObject hRowData = form.PageParams;
            if (hRowData == null)
            {
                hRowData = new HashObject();
            }
            foreach (KeyValuePair<string, object> item in hRowData)
            {
                string strNumber = "";
                // Drops the first three characters of each key and looks up the hidden field "rt_"
                // plus the rest. The value of that field is the text template for the line.
                string strKey = item.Key.Substring(3);
                HiddenField cb = (HiddenField)this.Form.FindControl("rt_" + strKey);
                if (cb != null)
                {
                    strNumber = cb.Value.ToString();
                }
                // A null value adds the template text unchanged. An empty-string value adds
                // nothing.
                if (item.Value == null)
                {
                    strText += strNumber;
                    strText += ";\n";
                }
                else if (item.Value.ToString() != "")
                {
                    if (cb.Name == "rt_15")
                    {
                        // For rt_15 the value is shifted down by 10 to get a price index; for
                        // example, 12 gives GetPriceSetName(2).
                        int ie = int.Parse(item.Value.ToString()) - 10;
                        strText += string.Format(strNumber, base.Service.GetPriceSetName(ie));
                        strText += ";\n";
                    }
                    else if (cb.Name == "rt_13")
                    {
                        // For rt_13 the value is shifted up by 6; for example, 3 gives
                        // GetPriceSetName(9).
                        int ie = int.Parse(item.Value.ToString()) + 6;
                        strText += string.Format(strNumber, base.Service.GetPriceSetName(ie));
                        strText += ";\n";
                    }
                    else if (cb.Name == "rt_20" || cb.Name == "rt_22" || cb.Name == "rt_25")
                    {
                        // Range values "a,b" fill the template's {0} and {1}; for example,
                        // "100,500" gives both bounds.
                        string[] temp = item.Value.ToString().Split(',');
                        strText += string.Format(strNumber, temp[0], temp[1]);
                        strText += ";\n";
                    }
                    else if (cb.Name == "rt_28")
                    {
                        string strTemp = string.Empty;
                        // Only "1" and "2" map to invoice type labels; any other value formats an
                        // empty label.
                        if (item.Value.ToString() == "1")
                        {
                            strTemp = "增值税发票";
                        }
                        if (item.Value.ToString() == "2")
                        {
                            strTemp = "普通发票";
                        }

                        strText += string.Format(strNumber, strTemp);
                        strText += ";\n";
                    }
                    else
                    {
                        strText += string.Format(strNumber, item.Value.ToString());
                        strText += ";\n";
                    }

                }

            }
            searchData["reason"] = "√";
            // Every line ends with ";\n", so cutting one character keeps the last ";" and drops
            // only the final newline. This needs at least one line to have been added.
            searchData["reasonText"] = strText.Substring(0, strText.Length - 1);
            searchData["reasonData"] = hRowData;
            // The row is marked disabled ("否") when the returned table has cb_1, and enabled ("是")
            // otherwise.
            searchData["enabled"] = hRowData.ContainsKey("cb_1") ? "否" : "是";

            this.getCurrentGrid().ModifySelectedRowData(searchData);
            // Keeps focus on the reason cell instead of moving to the next field.
            e.FocusNext = false;
            getLevel();
        }

        /// <summary>
        /// Makes sure the visible grid has a row and a level label when a cell is entered. A
        /// TextColumn sender adds a row only when the grid is empty. Other senders also add one
        /// when SaveData returns no rows.
        /// </summary>
        public void setLevel(object sender, EventArgs e)
        {
            IHashObject hNull = new HashObject();
            if (sender is TextColumn)
            {
                if (this.getCurrentGrid().RecordCount == 0)
                    this.getCurrentGrid().AppendRowData(hNull);
            }
            else
            {
                if ((this.getCurrentGrid().RecordCount == 0) || this.getCurrentGrid().SaveData().Count == 0)
                    this.getCurrentGrid().AppendRowData(hNull);
            }

            IHashObject searchData = (IHashObject)this.getCurrentGrid().SelectedRowData;

            int rowindex = this.getCurrentGrid().SelectedRowIndex;
            // With no selected row data, a label is built from the selected index; for example,
            // index 0 gives "1级审核人". It is written only when the index is not -1.
            if (searchData == null)
            {
                searchData = new HashObject();
                searchData["level"] = string.Format("{0}级审核人", rowindex + 1);
                if (rowindex != -1)
                {
                    getCurrentGrid().ModifyRowData(rowindex, searchData);
                }
            }
            else if (searchData != null && searchData.Count != 0)
                this.getLevel();
        }

        /// <summary>
        /// Overwrites every row's level label from its position, so the third row reads "3级审核人"
        /// whatever it held before. Insert, delete, operator and reason handlers call it after
        /// changing rows.
        /// </summary>
        private void getLevel()
        {
            int rowCount = this.getCurrentGrid().RecordCount;

            for (int i = 0; i < rowCount; i++)
            {
                IHashObject searchData = (IHashObject)this.getCurrentGrid().GetRowData(i);
                if (searchData == null)
                {
                    searchData = new HashObject();
                }
                searchData["level"] = string.Format("{0}级审核人", i + 1);
                this.getCurrentGrid().ModifyRowData(i, searchData);
            }

        }



        /// <summary>
        /// Fills the operator selector form's PageParams when it initialises, based on the selected
        /// row of the visible grid. It does nothing when no row is selected.
        /// </summary>
        public void doSetAudiorID(object sender, SelectorInitEventArgs e)
        {
            Form form = ((Control)e.Edit).Form;
            IHashObject dSelectedData = getCurrentGrid().SelectedRowData;


            if (dSelectedData == null)
            {
                return;
            }


            if (!dSelectedData.ContainsKey("reasonData"))
            {
                // Adds an empty reasonData to the row dictionary so the lookup below always finds
                // the key.
                dSelectedData.Add("reasonData", "");
            }

            form.PageParams["reasonData"] = dSelectedData["reasonData"];
            CheckBox inoutCb = this.Form.inOutAudit;
            form.PageParams["stockInOut"] = (inoutCb.IsVisible && inoutCb.IsChecked) ? true : false;

            // singleSelect 0 is passed for level auditors, while doSelectSe passes 1 for the
            // special operator.
            form.PageParams["singleSelect"] = 0;
            form.PageParams["auditorID"] = dSelectedData["auditorID"];
            form.PageParams["specialAuditorID"] = this.Form.specialOperator.Value;

            string strValue = (this.Form.auditType.Value).ToString();
            // For audit type "3" the auditorIDs of all Form.grid rows are listed, including the
            // current one. Each id is followed by a comma, as in "5,7,"; a null id adds only the
            // comma.
            if (strValue == "3")//任意审核时候获取其它审核人数
            {
                int rowCount = this.Form.grid.RecordCount;
                int rowindex = this.Form.grid.SelectedRowIndex;
                string all = "";
                for (var i = 0; i < rowCount; i++)//不排除自身行
                {
                    IHashObject searchData = this.Form.grid.GetRowData(i);
                    all = all + searchData["auditorID"];
                    all = all + ",";
                }
                form.PageParams["otherLevelAuditorID"] = all;
            }
        }

        /// <summary>
        /// Validates both level grids, converts each row's reasonData to the stored object[] form
        /// and saves the whole process. It then stores summary values in PageParams and shows the
        /// success message.
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            // View mode ("1") closes the page with DoOk and skips all checks and the save.
            if ((this.Form.view.Value).ToString() == "1")//查看时直接返回，不需要判定
            {
                this.Form.DoOk();
                return;
            }
            IHashObject pageBill = this.Form.SaveData();
            UIUtils.CheckError(pageBill["auditType"] == null, "请选择审核方式！");
            // Without a special operator value, the btypeid value of the form data is used in its
            // place.
            if (!pageBill.ContainsKey("specialOperator")) pageBill.Add("specialOperator", pageBill["btypeid"]);
            int billID = Convert.ToInt32(this.Form.billName.Value);

            int maxRowCount = this.Form.grid.RecordCount;
            IHashObject otherAttr = this.Form.SaveData();
            ArrayList arrLevels = new ArrayList();
            // Inbound steps take part only for bills 17, 21 and 310, and only while the in/out
            // checkbox is checked.
            bool enableInStockLocal = AppUtilsClient.ListContains("17,21,310", billID.ToString()) && this.Form.inOutAudit.IsChecked ? true : false;
            string stepPrefix = billID == 310 ? "调出" : "出库";
            IList iListOutData = this.Form.grid.SaveData();
            //出库
            for (int i = 0; i < iListOutData.Count; i++)
            {
                IHashObject rowData = (IHashObject)iListOutData[i];

                // Error messages name the failing level by its 1-based position. With in/out
                // active they are prefixed; for example, a missing auditor on row 2 of bill 310
                // reads "调出审核第2级审核人未设定".
                UIUtils.CheckError(CheckStepName(rowData), string.Format((enableInStockLocal ? stepPrefix + "审核" : "") + "第{0}级审核步骤名称未设定", i + 1));
                // Step names longer than 100 characters after trimming are rejected.
                UIUtils.CheckError(rowData["stepName"].ToString().Trim().Length > 100, string.Format((enableInStockLocal ? stepPrefix + "审核" : "") + "第{0}级审核步骤名称的字符数超过100", i + 1));
                UIUtils.CheckError(CheckAuditor(rowData), string.Format((enableInStockLocal ? stepPrefix + "审核" : "") + "第{0}级审核人未设定", i + 1));
                UIUtils.CheckError(CheckReason(rowData), string.Format((enableInStockLocal ? stepPrefix + "审核" : "") + "第{0}级审核原因未设定", i + 1));
                if (rowData.ContainsKey("specialOperator"))
                {
                    rowData.Add("specialOperator", otherAttr["specialOperator"]);
                }
                // Converts a HashObject reason table to "key,value" strings first. The prefix pass
                // that follows only changes rows whose reasonData is already an object[].
                this.ReasonData(rowData);//原因数据转换
                ReasonData(rowData, "cb_");

                arrLevels.Add(rowData);
            }
            ArrayList arrInLevels = new ArrayList();
            pageBill["enableInStock"] = enableInStockLocal;

            stepPrefix = billID == 310 ? "调入" : "入库";
            if (enableInStockLocal)
            {
                maxRowCount = this.Form.grid1.RecordCount;
                IList iListIData = this.Form.grid1.SaveData();
                //入库
                for (int i = 0; i < iListIData.Count; i++)
                {
                    IHashObject rowData = (IHashObject)iListIData[i];
                    UIUtils.CheckError(CheckStepName(rowData), string.Format(stepPrefix + "审核的第{0}级审核步骤名称未设定", i + 1));
                    UIUtils.CheckError(rowData["stepName"].ToString().Trim().Length > 100, string.Format(stepPrefix + "审核的第{0}级审核步骤名称的字符数超过100", i + 1));
                    UIUtils.CheckError(CheckAuditor(rowData), string.Format(stepPrefix + "审核的第{0}级审核人未设定", i + 1));
                    UIUtils.CheckError(CheckReason(rowData), string.Format(stepPrefix + "审核的第{0}级审核原因未设定", i + 1));
                    if (rowData.ContainsKey("specialOperator"))
                    {
                        rowData.Add("specialOperator", otherAttr["specialOperator"]);
                    }
                    this.ReasonData(rowData);//原因数据转换
                    // Inbound rows are passed "_" as the marker instead of "cb_", so any element
                    // containing an underscore loses its first three characters.
                    ReasonData(rowData, "_");

                    arrInLevels.Add(rowData);
                }

            }

            pageBill["steps"] = arrLevels;
            // With in/out active, the two step lists must both be empty or both be non-empty; a
            // one-sided list raises the matching "steps are empty" message.
            if (enableInStockLocal)
            {
                pageBill["inSteps"] = arrInLevels;
                if (billID == 310)
                {
                    UIUtils.CheckError(arrInLevels.Count == 0 && arrLevels.Count != 0, " 调入审核步骤为空，请先设置");
                    UIUtils.CheckError(arrInLevels.Count != 0 && arrLevels.Count == 0, "调出审核步骤为空，请先设置");
                }
                else
                {
                    UIUtils.CheckError(arrInLevels.Count == 0 && arrLevels.Count != 0, " 入库审核步骤为空，请先设置");
                    UIUtils.CheckError(arrInLevels.Count != 0 && arrLevels.Count == 0, "出库审核步骤为空，请先设置");
                }
            }

            pageBill["auditID"] = this.Form.auditID.Value;
            pageBill["billID"] = billID;
            //允许调入调出
            pageBill["enableInStock"] = enableInStockLocal ? 1 : 0;
            pageBill["stypeid"] = this.Form.stypeFullName.Value;

            // Saving with no outbound steps is refused while a special operator is still set.
            UIUtils.CheckError(arrLevels.Count == 0 && pageBill["specialOperator"].ToString() != "", "当清空审核步骤时需要同时删除所有的特审人");
            DateTime dtNow = base.Service.Save(pageBill);
            // Audit type value "1" is reported as sequential approval; every other value is
            // reported as countersign.
            string strValue = (this.Form.auditType.Value).ToString() == "1" ? "顺序审批" : "会签审批";
            int iLevel = arrInLevels.Count + arrLevels.Count;
            //弹出对话框提示用户
            this.Form.PageParams["auditingreason"] = iLevel > 0 ? "是" : "否";
            this.Form.PageParams["auditingtype"] = strValue;
            this.Form.PageParams["auditinglevel"] = iLevel;
            this.Form.PageParams["auditingdate"] = dtNow.ToShortDateString();
            new MessageBoxDelegate().doMessageBoxDelegateOk("流程设置保存成功", Form);
        }

        /// <summary>
        /// Returns true when stepName is missing, null or only whitespace. CheckAuditor and
        /// CheckReason below follow the same rule for auditor and reason.
        /// </summary>
        private bool CheckStepName(IHashObject rowData)
        {
            return !(rowData.ContainsKey("stepName") && rowData["stepName"] != null) || rowData["stepName"].ToString().Trim() == "";
        }

        private bool CheckAuditor(IHashObject rowData)
        {
            return !(rowData.ContainsKey("auditor") && rowData["auditor"] != null) || rowData["auditor"].ToString().Trim() == "";
        }

        private bool CheckReason(IHashObject rowData)
        {
            return !(rowData.ContainsKey("reason") && rowData["reason"] != null) || rowData["reason"].ToString().Trim() == "";
        }

        /// <summary>
        /// 更改tag值
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="containsKey">出库前缀cb_  入库前缀_</param>
        private static void ReasonData(IHashObject rowData, string containsKey)
        {
            // Only acts when reasonData is already an object[]. Each element that contains the
            // marker loses its first three characters; for example, "cb_5,null" becomes "5,null".
            if (rowData["reasonData"] is object[])
            {
                object[] tempOj = rowData["reasonData"] as object[];//审批原因单据详细参数
                string strTemp = "";
                for (int i = 0; i < tempOj.Length; i++)
                {
                    strTemp = tempOj[i].ToString();
                    if (strTemp.Contains(containsKey))
                    {
                        tempOj[i] = strTemp.Substring(3, strTemp.Length - 3);
                    }
                }
                rowData["reasonData"] = tempOj;
            }
        }

        /// <summary>
        /// 出入库单据数据的显示
        /// </summary>
        /// <param name="rowData"></param>
        private void ReasonData(IHashObject rowData)
        {
            // Turns a HashObject reason table into the stored object[] of "key,value" strings,
            // keeping the table's order. Rows whose reasonData is not a HashObject are left
            // unchanged.
            IHashObject tempIn = rowData["reasonData"] as HashObject;//出入库审核数组
            int m = 0;
            if (tempIn == null) return;
            object[] oData = new object[tempIn.Count];
            foreach (KeyValuePair<string, object> item in tempIn)
            {
                // A true flag (in any letter case) is stored as the string "null", which
                // GetTempHas reads back as a cb_ entry.
                string strValue = item.Value.ToString().ToLower() == "true" ? "null" : item.Value.ToString();
                if (item.Key.Contains("value_") && AppUtils.IsNumber(item.Value))
                {
                    // Numeric value_ entries lose their six-character prefix; for example,
                    // {value_13:"3"} gives "13,3". Entries with cb_ lose three characters, so
                    // {cb_2:true} gives "2,null". Other keys are kept whole.
                    oData[m] = item.Key.Substring(6, item.Key.Length - 6) + "," + strValue;
                }
                else if (item.Key.Contains("cb_"))
                {
                    oData[m] = item.Key.Substring(3, item.Key.Length - 3) + "," + strValue;

                }
                else
                    oData[m] = item.Key + "," + strValue;
                m++;
            }
            rowData["reasonData"] = oData;
        }


        /// <summary>
        /// 判断有没有设置特审人
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSpecialClick(object sender, EventArgs e)
        {
            // Audit type value "2" forbids setting a special operator, and the message is shown as
            // an error.
            if ((this.Form.auditType.Value).ToString() == "2")
            {
                UIUtils.CheckError(true, "任意审核不能设置特审！");
            }
        }
        private XWGrid getCurrentGrid()
        {
            // Tab 0 shows Form.grid and any other tab shows Form.grid1; every handler that uses
            // getCurrentGrid follows the visible tab.
            if (this.Form.tbControl.SelectedTabIndex == 0)
            {
                return Form.grid;
            }
            return Form.grid1;
        }


        /// <summary>
        /// Runs when the page loads. It restores the special operator and the in/out checkbox from
        /// hidden fields and applies the control locks. It then rebuilds the readable reasonText of
        /// both grids from their stored object[] reasonData.
        /// </summary>
        public void doInitializeAction(object sender, EventArgs e)
        {
            //特审人
            this.Form.specialOperator.Value = this.Form.specialValue.Value;
            this.Form.specialOperator.Text = (this.Form.specialName.Value).ToString();
            // The hidden value is cast directly to bool, so it must hold a boolean here.
            this.Form.inOutAudit.IsChecked = (bool)this.Form.inStockVisible.Value;
            // FormControlSet must run before the view lock so that view mode can disable the
            // controls regardless of the in/out state.
            this.FormControlSet();
            this.ViewWithFormControlSet();
            int rowCount = this.Form.grid.RecordCount;
            for (int i = 0; i < rowCount; i++)
            {
                IHashObject searchData = this.Form.grid.GetRowData(i);
                if (searchData != null && searchData.ContainsKey("reasonData") && searchData["reasonData"].ToString() != "")
                {
                    string reasonText = GetReaonText(searchData, delegate(HiddenField cb, string[] ary) {
                        string strValue = (cb.Value).ToString();
                        string oStr = "";
                        if (cb.Name == "rt_13" || cb.Name == "rt_15")
                        {
                            // Uses the same price shifts as OnSelectedReason: rt_13 adds 6 and
                            // rt_15 subtracts 10 from the stored number.
                            int priceIndex = Convert.ToInt32(ary[1]) + (cb.Name == "rt_13" ? 6 : -10);
                            oStr = string.Format(strValue, base.Service.GetPriceSetName(priceIndex));
                        }
                        else if (cb.Name == "rt_28")
                        {
                            string strTemp=string.Empty;
                            if (ary[1] == "1")
                            {
                                strTemp = "增值税发票";
                            }
                            if (ary[1] == "2")
                            {
                                strTemp = "普通发票";
                            }
                            oStr = string.Format("发票类型等于{0}审核", strTemp);
                        }
                        else if (ary[1] != "" && cb.Name == "rt_20" && ary[2]!="")
                        {
                            oStr += string.Format("单据金额从{0}到{1}元审核", ary[1], ary[2]);
                        }
                        else if (ary[1] != "" && cb.Name == "rt_22" && ary[2] != "")
                        {
                            oStr += string.Format("毛利总额从{0}到{1}元审核", ary[1], ary[2]);
                        }
                        else if (ary[1] != "" && cb.Name == "rt_25" && ary[2] != "")
                        {
                            oStr += string.Format("毛利率从{0}%到{1}%审核", ary[1], ary[2]);
                        }
                        else if (ary[1] != "")
                        {
                            oStr += string.Format(strValue, ary[1]);
                        }
                        else oStr += strValue;
                        oStr += ";\n";
                        return oStr;
                    });
                    // Removes the final newline and keeps the closing ";", as OnSelectedReason
                    // does.
                    reasonText = reasonText.Substring(0, reasonText.Length - 1);
                    searchData["reasonText"] = reasonText;
                    this.Form.grid.ModifyRowData(i, searchData);
                }
            }
            if (this.Form.inStockVisible.Value != null)
            {
                //入库
                IList iListIData = this.Form.grid1.SaveData();
                for (int i = 0; i < iListIData.Count; i++)
                {
                    IHashObject dataRow = (IHashObject)iListIData[i];
                    if (dataRow != null && dataRow.ContainsKey("reasonData") && dataRow["reasonData"].ToString() != "")
                    {
                        string strIn = GetReaonText(dataRow, (HiddenField cb, string[] ary) =>
                        {
                            string strValue = (cb.Value).ToString();
                            string oStr = "";
                            if (ary[1] != "")
                            {
                                oStr += string.Format(strValue, ary[1]);
                            }
                            else oStr += strValue;
                            oStr += ";\n";
                            return oStr;
                        });
                        strIn = strIn.Substring(0, strIn.Length - 1);
                        dataRow["reasonText"] = strIn;
                    }
                }
                this.Form.grid1.Refresh(iListIData);
            }
        }

        /// <summary>
        /// Builds the reason text from a row whose reasonData must be an object[] of "key,..."
        /// strings. Each key is matched to the hidden field "rt_" plus key, and the formatter's
        /// output is joined; keys without a matching field add nothing.
        /// </summary>
        private string GetReaonText(IHashObject rowdata, Func<HiddenField, string[], string> fn)
        {
            string strText = "";
            object[] reasons = (object[])rowdata["reasonData"];
            string[] ary = null;
            for (int j = 0; j < reasons.Length; j++)
            {
                ary = reasons[j].ToString().Split(',');
                HiddenField cb = (HiddenField)this.Form.FindControl("rt_" + ary[0]);
                if (cb != null)
                {
                    strText += fn(cb, ary);
                }
            }
            return strText;
        }

        /// <summary>
        /// View mode ("1") disables the audit type, row insert buttons, special operator and in/out
        /// checkbox, so the page is read-only.
        /// </summary>
        private void ViewWithFormControlSet()
        {
            string strValue = (this.Form.view.Value).ToString();
            if (strValue == "1")
            {
                this.Form.auditType.IsEnabled = false;
                this.Form.addBefore.IsEnabled = false;
                this.Form.addAfter.IsEnabled = false;
                this.Form.specialOperator.IsEnabled = false;
                this.Form.inOutAudit.IsEnabled = false;
            }
        }
        /// <summary>
        /// Applies the in/out locks when the checkbox is visible and checked. It is the load-time
        /// counterpart of doInOutSettings, but it does not clear the special operator or change the
        /// rows.
        /// </summary>
        private void FormControlSet()
        {
            if (this.Form.inOutAudit.IsVisible)
            {
                if (this.Form.inOutAudit.IsChecked)
                {
                    //修改审核方式,选中会签,改变方式不可修改
                    this.Form.auditType.IsEnabled = false;
                    this.Form.auditType.SelectedIndex = 0;
                    this.Form.tbControl.ShowTabHeader = true;
                    //修改特审人不可更改
                    this.Form.specialOperator.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// 特审人选择初始化参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSpeciaInit(object sender, SelectorInitEventArgs e)
        {
            // Gives the special operator selector the current special id and the comma-terminated
            // list of every Form.grid auditorID, for example "5,7,". Empty ids are skipped.
            Form form = ((Control)e.Edit).Form;
            string sType = (this.Form.specialOperator.Value).ToString();
            if (sType == null)
                sType = "";
            form.PageParams["specialAuditorID"] = sType;
            IList listData = this.Form.grid.SaveData();
            string alldata = "";
            for (int i = 0; i < listData.Count; i++)
            {
                IHashObject rowdata = (IHashObject)listData[i];
                if (!rowdata.ContainsKey("auditorID"))
                {
                    rowdata["auditorID"] = "";
                }
                if (rowdata["auditorID"].ToString() != "")
                    alldata += rowdata["auditorID"].ToString() + ",";
            }
            form.PageParams["auditorID"] = alldata;
        }

        /// <summary>
        /// Opens the operator selector for the selected level of the visible grid. auditorID
        /// carries only that row's own id.
        /// </summary>
        public void doSelectop(object sender, SelectorButtonClickEventArgs e)
        {
            IHashObject hRowIndex = getCurrentGrid().SelectedRowData;
            if (hRowIndex == null)
            {
                return;
            }
            SelectorEdit selectedit = e.Edit;
            selectedit.SelectorPageParams["view"] = this.Form.view.Value;
            string sType = (this.Form.specialOperator.Value).ToString();
            if (sType == null)
                sType = "";
            selectedit.SelectorPageParams["specialAuditorID"] = sType;
            IList listData = getCurrentGrid().SaveData();
            string alldata = "";
            string allOther = "";//用于获取其他审核人的部门
            //获取所选的当前记录数据
            string auditType = (this.Form.auditType.Value).ToString();
            IHashObject rowdata = getCurrentGrid().SelectedRowData;

            if (!rowdata.ContainsKey("auditorID"))
            {
                rowdata["auditorID"] = "";
            }
            if (rowdata["auditorID"].ToString() != "")
            {
                alldata += rowdata["auditorID"].ToString() + ",";
            }

            // For audit type "3", the ids of every other Form.grid row (the selected index is
            // skipped) are passed as otherLevelAuditorID. For other types an empty string is sent.
            if (auditType == "3")//任意审核获取其他级别
            {
                int rowCount = this.Form.grid.RecordCount;
                int rowindex = this.Form.grid.SelectedRowIndex;
                for (int i = 0; i < rowCount; i++)
                {
                    if (i == rowindex) continue;
                    IHashObject searchData = this.Form.grid.GetRowData(i);
                    if (searchData.ContainsKey("auditorID") && searchData["auditorID"] != null)
                    {
                        allOther += searchData["auditorID"];
                        allOther += ",";
                    }
                }
            }
            selectedit.SelectorPageParams["otherLevelAuditorID"] = allOther;
            selectedit.SelectorPageParams["auditorID"] = alldata;

            selectedit.SelectorPageParams["singleSelect"] = 0;
           

            selectedit.SelectorPage = "~/Auditing/OperatorSelector.gaml";
        }

        /// <summary>
        /// Opens the operator selector modally to pick the special operator, in single-select mode
        /// and with containAdmin set to 0.
        /// </summary>
        public void doSelectSe(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(OperatorSelectorAction));
            string sType = (this.Form.specialOperator.Value).ToString();
            if (sType == null)
                sType = "";
            IList listData = this.Form.grid.SaveData();
            string alldata = "";
            // Passes every non-empty level auditorID of Form.grid, each followed by a comma, as
            // auditorID.
            for (int i = 0; i < listData.Count; i++)
            {
                IHashObject rowdata = (IHashObject)listData[i];
                if (!rowdata.ContainsKey("auditorID"))
                {
                    rowdata["auditorID"] = "";
                }
                if (rowdata["auditorID"].ToString() != "")
                    alldata += rowdata["auditorID"].ToString() + ",";
            }
            IHashObject data = new HashObject();
            data["auditorID"] = alldata;
            data["specialAuditorID"] = sType;
            data["singleSelect"] = 1;
            data["containAdmin"] = 0;//包含管理员
            action.PageParams = data;
            action.ExecuteModal();
            // On Ok, the selector's typeid and fullname become the special operator's value and
            // shown text.
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
              {
                  IHashObject h1 = action.Form.SaveData();
                  string strDepartmentName = "";
                  string strDepartment = "";
                  this.Form.specialOperator.Value = "";
                  this.Form.specialOperator.Text = "";
                  strDepartment = h1["typeid"].ToString();
                  strDepartmentName = h1["fullname"].ToString();
                  this.Form.specialOperator.Value = strDepartment;
                  this.Form.specialOperator.Text = strDepartmentName;
              };
        }

        public EditProcessAction(EditProcessForm form)
            : base(form)
        {

        }

        public EditProcessAction()
        {

        }
        /// <summary>
        /// Loads the form layout from the Auditing/EditProcess.gaml definition.
        /// </summary>
        protected override EditProcessForm CreateForm()
        {
            return GamlReader.LoadForm<EditProcessForm>("Auditing/EditProcess.gaml");
        }
    }
}
