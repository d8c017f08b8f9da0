/*
 * Runs a settings page where the user picks a voucher type and edits, for that type, which custom
 * header fields are visible and which display header fields exist. The same voucher-type list
 * fills two list boxes, one per tab, and changing either box reloads its grid. Visibility is kept
 * per row as a "visible_json" string that is either one character for all types or a JSON object
 * keyed by voucher-type value. A "ChangeFlag" page parameter tracks unsaved edits so that closing
 * can offer to save. Field editing, adding and match configuration open a modal
 * ModifyFieldDefineAction that is given the current grid data and the selected voucher type.
 */
using SelneFen.Custom;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Json;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Custom;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Other.Proxy;
using Galbenia.Windows.Common;
using Newtonsoft.Json.Linq;
using CarpaServer.Common.Proxy;


namespace CarpaClient.Other
{
    /// <summary>
    /// Page action tying the layout-setting form to its service proxy; all state beyond the form
    /// lives in PageParams ("ChangeFlag", "SaveFormExitButton").
    /// </summary>
    public class UserLayoutSettingAction : Galbenia.Windows.Controls.PageAction<UserLayoutSettingForm, UserLayoutSettingServiceProxy>
    {
        /// <summary>
        /// Builds the action around a form the caller already has; the parameterless constructor
        /// leaves form creation to the base class, which can use CreateForm.
        /// </summary>
        public UserLayoutSettingAction(UserLayoutSettingForm form)
            : base(form)
        {
        }

        public UserLayoutSettingAction()
        {
        }

        /// <summary>
        /// Sets up the page once: fills both voucher-type boxes, clears the change flag, selects
        /// the first type, sets read-only state and only then wires events.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            BusinessComm.WriteLog(this.Form.Title, "进入");
            // Both boxes get the identical list, so an index in one names the same voucher type in
            // the other; the tab handler relies on this when it copies SelectedIndex across.
            this.InitOptinsBox(this.Form.optionsBox);
            this.InitOptinsBox(this.Form.displayOptionsBox);
            // Starts with no unsaved changes; VisibleColumnChange and a successful display-field
            // delete set it to true, and closing checks it.
            this.PageParams["ChangeFlag"] = false;
            // Selecting index 0 happens before BindEvents, so no Change handler runs for this
            // first selection.
            this.Form.optionsBox.SelectedIndex = 0;
            this.Form.displayOptionsBox.SelectedIndex = 0;
            // Uses the display grid's row count at this moment to decide whether it is editable.
            this.SetControlsReadonly();
            // Wired last so that the setup above cannot fire any of the handlers.
            this.BindEvents();
        }

        /// <summary>
        /// Adds one item per voucher type, with Text as the shown name and Value as the numeric
        /// type code kept as a string; later code parses Value with int.Parse and uses it as the
        /// JSON key in visible_json. Item order matters, because the two boxes are kept in step by
        /// index.
        /// </summary>
        private void InitOptinsBox(ListBox box)
        {
            box.Items.Add(new ListItem() { Text = "进货订单", Value = "7" });
            box.Items.Add(new ListItem() { Text = "进货单", Value = "34" });
            box.Items.Add(new ListItem() { Text = "进货退货单", Value = "6" });
            box.Items.Add(new ListItem() { Text = "进货换货单", Value = "143" });
            box.Items.Add(new ListItem() { Text = "付款单", Value = "66" });
            box.Items.Add(new ListItem() { Text = "销售订单", Value = "8" });
            box.Items.Add(new ListItem() { Text = "销售单", Value = "11" });
            box.Items.Add(new ListItem() { Text = "销售退货单", Value = "45" });
            box.Items.Add(new ListItem() { Text = "销售换货单", Value = "142" });
            box.Items.Add(new ListItem() { Text = "收款单", Value = "4" });
            box.Items.Add(new ListItem() { Text = "其它入库单", Value = "126" });
            box.Items.Add(new ListItem() { Text = "其它出库单", Value = "139" });
            box.Items.Add(new ListItem() { Text = "报损单", Value = "9" });
            box.Items.Add(new ListItem() { Text = "报溢单", Value = "14" });
            box.Items.Add(new ListItem() { Text = "同价调拨单", Value = "17" });
            box.Items.Add(new ListItem() { Text = "变价调拨单", Value = "21" });
            box.Items.Add(new ListItem() { Text = "成本调价单", Value = "57" });
            box.Items.Add(new ListItem() { Text = "商品拆装单", Value = "16" });
            box.Items.Add(new ListItem() { Text = "一般费用单", Value = "36" });
            box.Items.Add(new ListItem() { Text = "现金费用单", Value = "35" });
            box.Items.Add(new ListItem() { Text = "会计凭证", Value = "125" });
            box.Items.Add(new ListItem() { Text = "提现存现转款单", Value = "77" });
            box.Items.Add(new ListItem() { Text = "其它收入单", Value = "93" });
            box.Items.Add(new ListItem() { Text = "委托发货单", Value = "25" });
            box.Items.Add(new ListItem() { Text = "委托退货单", Value = "30" });
            box.Items.Add(new ListItem() { Text = "委托结算单", Value = "26" });
            box.Items.Add(new ListItem() { Text = "委托调价单", Value = "50" });
            box.Items.Add(new ListItem() { Text = "受托收货单", Value = "27" });
            box.Items.Add(new ListItem() { Text = "受托退货单", Value = "31" });
            box.Items.Add(new ListItem() { Text = "受托结算单", Value = "28" });
            box.Items.Add(new ListItem() { Text = "受托调价单", Value = "51" });
            // These six borrow/lend voucher types are listed only when SysData.FINANCE is false;
            // the flag is read the same way for both boxes, so both lists stay the same length.
            if (!SysData.FINANCE)
            {
                box.Items.Add(new ListItem() { Text = "借进单", Value = "71" });
                box.Items.Add(new ListItem() { Text = "借进还出单", Value = "72" });
                box.Items.Add(new ListItem() { Text = "借转进货单", Value = "73" });
                box.Items.Add(new ListItem() { Text = "借出单", Value = "87" });
                box.Items.Add(new ListItem() { Text = "借出还回单", Value = "88" });
                box.Items.Add(new ListItem() { Text = "借转销售单", Value = "89" });
            }
            // The three fixed-asset voucher types are listed only when SysData.FixedMode is 0.
            if (SysData.FixedMode == 0)
            {
                box.Items.Add(new ListItem() { Text = "固定资产购置单", Value = "84" });
                box.Items.Add(new ListItem() { Text = "固定资产折旧单", Value = "78" });
                box.Items.Add(new ListItem() { Text = "固定资产变卖单", Value = "85" });
            }
            box.Items.Add(new ListItem() { Text = "待摊费用发生单", Value = "5" });
            box.Items.Add(new ListItem() { Text = "待摊费用摊销单", Value = "10" });
            box.Items.Add(new ListItem() { Text = "应收增加调账单", Value = "116" });
            box.Items.Add(new ListItem() { Text = "应收减少调账单", Value = "115" });
            box.Items.Add(new ListItem() { Text = "应付增加调账单", Value = "128" });
            box.Items.Add(new ListItem() { Text = "应付减少调账单", Value = "129" });
            box.Items.Add(new ListItem() { Text = "资金增加调账单", Value = "131" });
            box.Items.Add(new ListItem() { Text = "资金减少调账单", Value = "130" });
            box.Items.Add(new ListItem() { Text = "委外加工领料单", Value = "144" });
            box.Items.Add(new ListItem() { Text = "委外加工退料单", Value = "145" });
            box.Items.Add(new ListItem() { Text = "委外加工完工单", Value = "146" });
            box.Items.Add(new ListItem() { Text = "要货申请单", Value = "147" });
            box.Items.Add(new ListItem() { Text = "配送单", Value = "149" });
            box.Items.Add(new ListItem() { Text = "配送退货单", Value = "151" });
            box.Items.Add(new ListItem() { Text = "仓库入库单", Value = "163" });
            box.Items.Add(new ListItem() { Text = "仓库出库单", Value = "164" });
            box.Items.Add(new ListItem() { Text = "仓库调拨单", Value = "165" });
            box.Items.Add(new ListItem() { Text = "期初调整单", Value = "166" });
            // The four production voucher types appear only for TraDevVersion 0, 1 or 4.
            if (SysData.TraDevVersion == 0 || SysData.TraDevVersion == 1 || SysData.TraDevVersion == 4)
            {
                box.Items.Add(new ListItem() { Text = "领料单", Value = "152" });
                box.Items.Add(new ListItem() { Text = "退料单", Value = "153" });
                box.Items.Add(new ListItem() { Text = "完工入库单", Value = "154" });
                box.Items.Add(new ListItem() { Text = "生产费用分配单", Value = "182" });
            }
            // The two bundled-kit sales types appear only for TraDevVersion 0 or 4, a narrower set
            // than the block above.
            if (SysData.TraDevVersion == 0 || 
                SysData.TraDevVersion == 4)
            {
                box.Items.Add(new ListItem() { Text = "组合套件销售订单", Value = "160" });
                box.Items.Add(new ListItem() { Text = "组合套件销售单", Value = "161" });
            }
            box.Items.Add(new ListItem() { Text = "账外入库单", Value = "100" });
            box.Items.Add(new ListItem() { Text = "账外出库单", Value = "101" });
        }

        /// <summary>
        /// Loads the form layout from its GAML definition when the base class needs a form.
        /// </summary>
        protected override UserLayoutSettingForm CreateForm()
        {
            return GamlReader.LoadForm<UserLayoutSettingForm>("Other/UserLayoutSetting.gaml");
        }

        /// <summary>
        /// Connects form and grid events to this action; must run after the form exists and after
        /// Initialize has filled the boxes.
        /// </summary>
        internal void BindEvents()
        {
            // Routes the window's close through DoClosing so unsaved changes can be confirmed.
            this.Form.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.DoClosing);
            this.Form.HeaderGrid.RowDoubleClick += new System.EventHandler(this.ModifyFieldButtonClick);
            this.Form.HeaderGrid.FindColumn("visibledisplay").Change += new System.EventHandler<ColumnChangeEventArgs>(this.VisibleColumnChange);
            // Shows the match-info control only while the selected header row's otherfielddatatype
            // is 20004; a missing value reads as 0 and hides it.
            this.Form.HeaderGrid.SelectionChanged += delegate(object sender, System.EventArgs e)
            {
                this.Form.MatchInfo.IsVisible = this.Form.HeaderGrid.SelectedRowData.GetValue<int>("otherfielddatatype",0) == 20004;
            };
            this.Form.optionsBox.Change += new System.EventHandler(this.OptionBoxChange);
            this.Form.DisplayHeaderGrid.RowDoubleClick += new System.EventHandler(this.ModifyDisplayFieldButtonClick);
            this.Form.displayOptionsBox.Change += new System.EventHandler(this.DisplayOptinsBoxChange);
            // Both grids cancel direct row deletion through RowDeleting; display fields are
            // removed only via DeleteDisplayFieldButtonClick, which also removes them on the
            // server.
            this.Form.HeaderGrid.SelectedRowDeleting += new System.EventHandler<System.ComponentModel.CancelEventArgs>(RowDeleting);
            this.Form.DisplayHeaderGrid.SelectedRowDeleting += new System.EventHandler<System.ComponentModel.CancelEventArgs>(RowDeleting);
            // When switching tabs, the newly shown tab adopts the other tab's voucher type and
            // reloads its grid, so both tabs always show the same type.
            this.Form.tab.Selected += delegate(object sender, System.EventArgs e)
            {
                if (this.Form.tab.SelectedTabIndex == 0)
                {
                    this.Form.optionsBox.SelectedIndex = this.Form.displayOptionsBox.SelectedIndex;
                    OptionChange(this.Form.HeaderGrid, this.Form.optionsBox);
                }
                else
                {
                    this.Form.displayOptionsBox.SelectedIndex = this.Form.optionsBox.SelectedIndex;
                    OptionChange(this.Form.DisplayHeaderGrid, this.Form.displayOptionsBox);
                }
            };
        }
        /// <summary>
        /// Cancels every grid-initiated row delete.
        /// </summary>
        protected void RowDeleting(Object sender, CancelEventArgs e)
        {
            e.Cancel = true;
        }
        /// <summary>
        /// Display grid is read-only when it has no rows and editable otherwise.
        /// </summary>
        internal void SetControlsReadonly()
        {
            this.Form.DisplayHeaderGrid.IsReadOnly = this.Form.DisplayHeaderGrid.DataSource.Count == 0 ? true : false;
        }

        /// <summary>
        /// Reloads a grid for the box's current voucher type, choosing the path by the box's Name.
        /// For the header grid it recomputes visibledisplay locally from each row's visible_json;
        /// for the display grid it asks the service for that type's items and refreshes
        /// asynchronously in the callback.
        /// </summary>
        private void OptionChange(XWGrid grid, ListBox box)
        {
            if (box.Name.Equals("optionsBox"))
            {
                // Works on the grid's saved rows and pushes the changed list back with Refresh at
                // the end.
                System.Collections.IList sourceList = grid.SaveData();
                foreach (IHashObject hash in sourceList)
                {
                    string visibleJson = hash.GetValue<string>("visible_json");
                    // Rows without visible_json keep whatever visibledisplay they already had.
                    if (string.IsNullOrEmpty(visibleJson))
                    {
                        continue;
                    }
                    // A one-character value such as "1" applies to every voucher type, so it is
                    // used directly as 0 or 1.
                    if (visibleJson.Length == 1)
                    {
                        hash["visibledisplay"] = int.Parse(visibleJson);
                        continue;
                    }
                    // Example: visible_json {"7":"1","34":"0"} with box value "7" gives
                    // json["7"].ToString() as "\"1\"", splitting on the quote gives "", "1", ""
                    // and index 1 parses to 1; a missing key for the chosen type would make the
                    // lookup fail.
                    JsonValue json = JsonValue.Parse(visibleJson);
                    hash["visibledisplay"] = int.Parse(json[box.Value.ToString()].ToString().Split('\"')[1]);
                }
                grid.Refresh(sourceList);
            }
            else if (box.Name.Equals("displayOptionsBox"))
            {
                // The refresh happens in the callback, so the grid keeps its old rows until the
                // service answers.
                Service.GetDisplayItems(int.Parse(box.Value.ToString()), delegate(System.Collections.IList source)
                {
                    grid.Refresh(source);
                }
                );
            }
        }

        /// <summary>
        /// Handler for the display tab's box; reloads the display grid from the service.
        /// </summary>
        private void DisplayOptinsBoxChange(object sender, EventArgs e)
        {
            OptionChange(this.Form.DisplayHeaderGrid, this.Form.displayOptionsBox);
        }

        /// <summary>
        /// Handler for the header tab's box; recomputes visibility of the header grid rows.
        /// </summary>
        private void OptionBoxChange(object sender, EventArgs e)
        {
            OptionChange(this.Form.HeaderGrid, this.Form.optionsBox);
        }

        /// <summary>
        /// Reacts to ticking the visible checkbox on the header grid: mirrors the bool into
        /// visibledisplay, writes it into visible_json for the current voucher type, and marks the
        /// page as changed.
        /// </summary>
        internal void VisibleColumnChange(object sender, ColumnChangeEventArgs e)
        {
            // 初始化的时候，值会从空变成0
            if (e.OldValue == null)
            {
                return;
            }
            string controlname = this.Form.HeaderGrid.SelectedRowData.GetValue<string>("controlname");
            // visibledisplay is stored as 1 or 0, matching what OptionChange computes from
            // visible_json.
            this.Form.HeaderGrid.SelectedRowData["visibledisplay"] = (bool)e.Value?1:0;
            // The current header box value chooses which JSON key is changed, so the edit applies
            // only to the shown voucher type unless the row uses the single-character form.
            ChangeVisibleJSON(this.Form.HeaderGrid.SaveData(), int.Parse(this.Form.optionsBox.Value.ToString()), controlname, (bool)e.Value);

            this.PageParams["ChangeFlag"] = true;
        }

        /// <summary>
        /// Finds the rows whose controlname matches and updates their visible_json. A JSON object
        /// gets only the vchtype key set to "1" or "0", keeping other types as they were; e.g.
        /// {"7":"0","34":"0"} with vchtype 34 and true becomes {"7":"0","34":"1"}. A one-character
        /// value is replaced as a whole, so it still applies to every type.
        /// </summary>
        private void ChangeVisibleJSON(System.Collections.IList sourceList, int vchtype, string controlname, bool isVisible)
        {
            foreach (IHashObject hash in sourceList)
            {
                if (hash.GetValue<string>("controlname").Equals(controlname))
                {
                    string json = hash.GetValue<string>("visible_json");
                    // Length over 1 is taken to mean a JSON object; JObject.Parse rewrites it in
                    // indented form, which OptionChange reads back the same way.
                    if (json.Length > 1)
                    {
                        JObject obj = JObject.Parse(json);
                        obj[vchtype.ToString()] = isVisible ? "1" : "0";
                        hash["visible_json"] = obj.ToString();
                    }
                    else if (json.Length == 1)
                    {
                        hash["visible_json"] = isVisible ? "1" : "0";
                    }
                }
            }
        }
        
        
        /// <summary>
        /// Opens the field editor in modify mode for the selected header row, passing the grid's
        /// data source and the current voucher type so the editor works on the same rows.
        /// </summary>
        internal void ModifyFieldButtonClick(object sender, EventArgs e)
		{
            // Permission check for modifying header customization under limit 730; the message
            // goes to UIUtils.CheckError with a true condition.
            if (!LimitUtils.Limit(730, OperatorLimit.ModifyValue))
            {
                UIUtils.CheckError(true, "您没有表头自定义的修改权限");
            }
            // Index -1 means no row is selected; the null check after it covers a selection that
            // has no row data.
            if (this.Form.HeaderGrid.SelectedRowIndex == -1)
			{
				GraspMessageBox.Show("请选择需要修改的字段！");
				return;
			}
			if (this.Form.HeaderGrid.SelectedRowData == null)
			{
                GraspMessageBox.Show("选择的自定义字段无效！");
				return;
			}
            ModifyFieldDefineAction action = new ModifyFieldDefineAction();
            action.callAction = this;
            action.IsDisplayHeaderModify = false;
            // The editor's drop-down gets only the base-info controls marked visible for the
            // chosen voucher type.
            action.FormParams["baseInfoControlsList"] = ConvertJSONToDropListSource(BaseInfoSelectorSource.CreateInstance().PropertiesObject,(VchType)int.Parse(this.Form.optionsBox.Value.ToString()));
            // Passing the grid's DataSource itself lets the editor's changes show up in this grid.
            action.datasource = this.Form.HeaderGrid.DataSource;
            action.selectedVchtype = int.Parse(this.Form.optionsBox.Value.ToString());
            action.selectedItem = this.Form.HeaderGrid.SelectedRowData;
            action.FieldType = CustomFieldType.CUSTOM_HEADER;
            action.OpenState = VSFOpenState.MODIFY;
            action.ExecuteModal();
		}

        /// <summary>
        /// 转换成 baseInfoControlsList
        /// </summary>
        private IHashObjectList ConvertJSONToDropListSource(JObject obj, VchType type)
        {
            // Builds drop-down items from the base-info properties: takes the array stored under
            // the VchType value's ToString and keeps entries whose "visible" is "1", copying
            // controlname, name and matchbasictype (as an int).
            IHashObjectList visibleItemsList = new HashObjectList();
            JArray data = obj[type.ToString()] as JArray;
            foreach (JObject info in data)
            {
                if (info["visible"].ToString().Equals("1"))
                {
                   IHashObject item = new HashObject();
                    item["controlname"] = info["controlname"].ToString();
                    item["name"] = info["name"].ToString();
                   item["matchbasictype"] = int.Parse(info["matchbasictype"].ToString());
                   visibleItemsList.Add(item);
                }
            }
            return visibleItemsList;
        }
        /// <summary>
        /// Opens the field editor in new mode with a pre-filled display field for the display tab's
        /// voucher type, and refreshes the grid layout when the editor is confirmed.
        /// </summary>
        internal void AddDisplayFieldButtonClick(object sender, EventArgs e)
        {
            if (!LimitUtils.Limit(730, OperatorLimit.NewValue))
            {
                UIUtils.CheckError(true, "您没有表头自定义的新增权限");
            }
            ModifyFieldDefineAction action = new ModifyFieldDefineAction();
            action.callAction = this;
            action.IsDisplayHeaderModify = true;
            IHashObjectList visibleItemsList = ConvertJSONToDropListSource(BaseInfoSelectorSource.CreateInstance().PropertiesObject,(VchType)int.Parse(this.Form.displayOptionsBox.Value.ToString()));
            action.FormParams["baseInfoControlsList"] = visibleItemsList;
            IHashObject rowData = new HashObject();
            // Default name and caption number the new field one past the current row count; with 3
            // rows it becomes "显示字段4" and controlname "X_BS4".
            rowData["name"] = rowData["displaycaption"] = "显示字段" + (this.Form.DisplayHeaderGrid.SaveData().Count + 1);
            rowData["controlname"] = "X_BS" + (this.Form.DisplayHeaderGrid.SaveData().Count + 1);
            // The new field defaults to the matchbasictype of the first visible base-info control.
            rowData["matchbasictype"] = visibleItemsList[0].GetValue<int>("matchbasictype", 0);
            action.selectedItem = rowData;
            action.selectedVchtype = int.Parse(this.Form.displayOptionsBox.Value.ToString());
            action.FieldType = CustomFieldType.DISPLAY_HEADER;

            action.OpenState = VSFOpenState.NEW;
            // The Ok handler only refreshes layout; the rows themselves are not reloaded here.
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                this.Form.DisplayHeaderGrid.UpdateLayout();
            };

            action.ExecuteModal();
        }

        /// <summary>
        /// Opens the field editor in modify mode for the selected display-header row; an empty grid
        /// returns silently before any selection message.
        /// </summary>
        internal void ModifyDisplayFieldButtonClick(object sender, EventArgs e)
        {
            if (!LimitUtils.Limit(730, OperatorLimit.ModifyValue))
            {
                UIUtils.CheckError(true, "您没有表头自定义的修改权限");
            }
            if (this.Form.DisplayHeaderGrid.SaveData().Count == 0)
            {
                return;
            }
            if (this.Form.DisplayHeaderGrid.SelectedRowIndex == -1)
            {
                GraspMessageBox.Show("请选择需要修改的字段！");
                return;
            }
            ModifyFieldDefineAction action = new ModifyFieldDefineAction();
            action.callAction = this;
            action.IsDisplayHeaderModify = true;

            action.FormParams["baseInfoControlsList"] = ConvertJSONToDropListSource(BaseInfoSelectorSource.CreateInstance().PropertiesObject,(VchType)int.Parse(this.Form.displayOptionsBox.Value.ToString()));
            action.datasource = this.Form.DisplayHeaderGrid.DataSource;
            action.selectedVchtype = int.Parse(this.Form.displayOptionsBox.Value.ToString());
            action.selectedItem = this.Form.DisplayHeaderGrid.SelectedRowData;
            action.FieldType = CustomFieldType.DISPLAY_HEADER;

            action.OpenState = VSFOpenState.MODIFY;
            action.ExecuteModal();
        }

        /// <summary>
        /// Deletes the selected display field after confirmation: the service deletes it for the
        /// current display voucher type, and only on success is the row removed locally and the
        /// page marked changed.
        /// </summary>
        internal void DeleteDisplayFieldButtonClick(object sender, EventArgs e)
        {
            if (!LimitUtils.Limit(730, OperatorLimit.ModifyValue))
            {
                UIUtils.CheckError(true, "您没有表头自定义的删除权限");
            }
            // The row is captured before the confirm dialog, so the one deleted is the row
            // selected when the button was pressed.
            IHashObject selectedRow = this.Form.DisplayHeaderGrid.SelectedRowData;
            if (selectedRow == null) return;
            GraspMessageBox.Confirm("您确定要删除该显示字段吗？", delegate(bool ok)
            {
                if (ok)
                {
                    Service.DeleteDisplayHeader(selectedRow.GetValue<string>("controlname", string.Empty), this.Form.displayOptionsBox.Value.ToString(), delegate(bool success)
                    {
                        if (success)
                        {
                            // Removes the captured row object from the saved list and refreshes,
                            // then re-checks read-only because the grid may now be empty.
                            System.Collections.IList list = this.Form.DisplayHeaderGrid.SaveData();
                            list.Remove(selectedRow);
                            this.Form.DisplayHeaderGrid.Refresh(list);
                            SetControlsReadonly();
                            this.PageParams["ChangeFlag"] = true;
                        }
                        else
                        {
                            // On failure the grid is left unchanged and ChangeFlag is not set.
                            GraspMessageBox.Show("删除失败，请重试！");
                        }
                    }
                    );
                }
            });

        }

        /// <summary>
        /// Saves only the header grid's visibility settings; display fields are persisted by their
        /// editor and delete calls.
        /// </summary>
        internal void SaveClick(object sender, System.EventArgs e)
        {
            SaveHeaderGrid();
        }

        /// <summary>
        /// Always cancels the close that raised this event and closes the form itself through
        /// Form.Close, after confirming when there are unsaved changes.
        /// </summary>
        internal void DoClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            if (this.PageParams.GetValue<bool>("ChangeFlag"))
            {
                GraspMessageBox.Confirm("自定义配置有修改，请确认是否保存并退出！", delegate(bool ok)
                {
                    if (ok)
                    {
                        // Tells SaveHeaderGrid to close the form after a successful save instead
                        // of showing the reopen message.
                        this.PageParams["SaveFormExitButton"] = true;
                        SaveClick(sender, e);
                    }
                    else
                    {
                        this.Form.Close();
                        BusinessComm.WriteLog(this.Form.Title, "退出");
                    }
                });
                return;
            }
            this.Form.Close();
            BusinessComm.WriteLog(this.Form.Title, "退出");

        }

        /// <summary>
        /// Sends all header rows to the service. On success the form closes if the save came from
        /// the close prompt; otherwise a message asks the user to reopen voucher windows, and
        /// ChangeFlag is cleared when that message is dismissed. On a false result nothing changes
        /// and the flag stays set.
        /// </summary>
        private void SaveHeaderGrid()
        {
            System.Collections.IList source = this.Form.HeaderGrid.SaveData();
            Service.SaveVisible(source,delegate(bool result){
                if (result)
                {
                    if (this.PageParams.GetValue<bool>("SaveFormExitButton", false))
                    {
                        this.Form.Close();
                    }
                    else
                    {
                        GraspMessageBox.Show("表头自定义已更改！请退出并重新打开相关单据窗口，获得更新。", delegate
                        {
                            // The flag is cleared in the message callback, so closing before
                            // dismissing the message still counts as unsaved.
                            this.PageParams["ChangeFlag"] = false;
                        });
                    }
                }
            });
        }

        /// <summary>
        /// Builds a map from each row's controlname to a per-voucher-type object with every
        /// option-box value set to "0", but only when the first row has no visible_json; otherwise
        /// it returns an empty object.
        /// </summary>
        internal IHashObject ConstructVisibleObject(System.Collections.IList list)
        {
            IHashObject obj = new HashObject();
            string first = (list[0] as IHashObject).GetValue<string>("visible_json", string.Empty);
           
            if (string.IsNullOrEmpty(first))
            {
                foreach (IHashObject hash in list)
                {
                    IHashObject visibleItem = new HashObject();
                    // Uses the header box's items, so keys follow the voucher types listed under
                    // the current SysData settings.
                    foreach (ListItem item in Form.optionsBox.Items)
                    {
                        visibleItem[item.Value.ToString()] = "0";
                    }
                    obj[hash.GetValue<string>("controlname", string.Empty)] = visibleItem;
                }
            }
            return obj;
        }

        /// <summary>
        /// Opens the field editor in match mode for the selected header row, starting from the
        /// stored match configuration for the current voucher type and controlname.
        /// </summary>
        internal void MatchInfoButtonClick(object sender, EventArgs e)
        {
            if (!LimitUtils.Limit(730, OperatorLimit.ModifyValue))
            {
                UIUtils.CheckError(true, "您没有匹配基本信息的修改权限");
            }
            ModifyFieldDefineAction action = new ModifyFieldDefineAction();
            action.callAction = this;
            action.FormParams["baseInfoControlsList"] = ConvertJSONToDropListSource(BaseInfoSelectorSource.CreateInstance().PropertiesObject, (VchType)int.Parse(this.Form.optionsBox.Value.ToString()));
            action.datasource = this.Form.HeaderGrid.DataSource;
            action.selectedVchtype = int.Parse(this.Form.optionsBox.Value.ToString());
            // Fetches the match configuration with a returned value rather than a callback, unlike
            // the other service calls on this page.
            IHashObject matchInfo = Service.GetMatchConfigItemData(int.Parse(this.Form.optionsBox.Value.ToString()),this.Form.HeaderGrid.SelectedRowData.GetValue<string>("controlname",string.Empty));
            if(matchInfo == null)
            {
                // When nothing is stored, starts from empty matchcontrol, matchbasictype 0 and
                // matchfieldslist -1.
                matchInfo = new HashObject()
                {
                    {"matchcontrol",string.Empty},
                    {"matchbasictype",0},
                    {"matchfieldslist",-1}
                };
            }
            // Field details from the selected row are copied over the match data, so the editor
            // always sees the row's current name, caption and types.
            matchInfo["fielddatatype"] = this.Form.HeaderGrid.SelectedRowData.GetValue<string>("fielddatatype", string.Empty);
            matchInfo["basictypeother"] = this.Form.HeaderGrid.SelectedRowData.GetValue<string>("basictypeother", string.Empty);
            matchInfo["otherfielddatatype"] = this.Form.HeaderGrid.SelectedRowData.GetValue<string>("otherfielddatatype", string.Empty);
            matchInfo["name"] = this.Form.HeaderGrid.SelectedRowData.GetValue<string>("name", string.Empty);
            matchInfo["displaycaption"] = this.Form.HeaderGrid.SelectedRowData.GetValue<string>("displaycaption", string.Empty);
            matchInfo["controlname"] = this.Form.HeaderGrid.SelectedRowData.GetValue<string>("controlname", string.Empty);
            action.selectedItem = matchInfo;
            action.FieldType = CustomFieldType.CUSTOM_HEADER; 
            action.OpenState = VSFOpenState.MATCH; 
            action.ExecuteModal();
        }
    }

}
