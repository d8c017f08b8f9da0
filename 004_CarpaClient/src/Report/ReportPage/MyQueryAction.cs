/*
 * Runs a modal group picker. It loads candidate rows into a checkbox grid, keeps a list of named
 * groups whose member rows are stored through the service, and returns the chosen group in
 * szGroupId and reflag. Every service request is a HashObject with the same eight keys; the
 * requests differ mainly in the cmode letter, the group id and the name or typeid sent. Callers
 * enter through GroupShow or GetValueFromGroupShow, which may close the form without showing it,
 * depending on the service reply and the row count, and otherwise call ExecuteModal. Switching,
 * adding or confirming a group first writes the current group's checked rows back with
 * saveGroupDetail, then reloads the marks with GetCurrentGroup. Grid rows match fOtherId by index,
 * and GroupList items match fGroupId by index, so each pair must be rebuilt together.
 */
using Galbenia.Windows.Controls;
namespace CarpaClient.Report.ReportPage
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using CarpaClient;
    using CarpaClient.Common;
    using System.Windows;
    using System.Collections;
    using System.ComponentModel;
    using System.Windows.Input;

    public partial class MyQueryAction
    {
        /// <summary>
        /// Id of the group whose members are shown as checked. -1 means no group: GetCurrentGroup
        /// and saveGroupDetail then do nothing. 0 is read from the grid but never gets member rows
        /// inserted.
        /// </summary>
        private int curGroupId = -1;
        /// <summary>
        /// Typeid of each grid row, in grid order, filled by LoadDetail. saveGroupDetail reads it
        /// by row index.
        /// </summary>
        private IList<string> fOtherId = new List<string>();
        /// <summary>
        /// Sent as "ktypeid" on every request, but only when FcMode is "H"; otherwise an empty
        /// string is sent.
        /// </summary>
        public string zsKtypeid = "";
        /// <summary>
        /// Group ids as strings, parallel to GroupList.Items, parsed with int.Parse whenever a list
        /// index is turned into curGroupId.
        /// </summary>
        private IList<string> fGroupId = new List<string>();
        /// <summary>
        /// Result handed back to the caller: "0", a group id, or a quoted comma-separated list
        /// built by beforeConfirm.
        /// </summary>
        public string szGroupId;
        /// <summary>
        /// Outcome for the caller: -2 when the Checkbasecnt check fails, 0 after a confirm or a
        /// successful GetValueFromGroupShow, -1 otherwise.
        /// </summary>
        public int reflag;
        /// <summary>
        /// 0 lets the form close without user input, either when the query reports no groups or
        /// when there are 50 or fewer rows.
        /// </summary>
        private int fShowMode = 0;
        private int valueType;//组选类型 0 单选 1文本 2组合
        /// <summary>
        /// List index to restore after LoadGroup rebuilds the list. DoAdd sets it; LoadGroup uses
        /// it only when it is above 0 and then resets it to 0.
        /// </summary>
        private int fnItemIndex = 0;
        /// <summary>
        /// Copy of the isInit flag. When LoadGroup returns false, loadDefaultData reports "nothing
        /// to pick" only if this is set.
        /// </summary>
        private bool fBskip = false;
        public string FcMode
        {
            get;  set;
    }
        /// <summary>
        /// Runs base initialization before touching Form, because the form and its grid must exist
        /// before handlers and columns are added.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Form.GroupList.Click += new EventHandler(DoGroupListClick);
            // An empty group list gets a server-made group at once, so there is always something
            // to select.
            if (Form.GroupList.Items.Count == 0)
            {
                //自动生成一个分组。
                AutoGroup(new object(), new EventArgs());
            }
            // The "selected" field of each row is the checkbox state that GetRowChecked, CheckeRow
            // and saveGroupDetail read and write.
            Column col = HHColumn.MultSelectColumn(false, "选择", "selected");
            col.AllowHide = false;
            Form.Grid.Columns.Add(col);
            Form.Grid.Columns.Add(HHColumn.TextColumn("名称", "fullname"));
            Form.Grid.Columns.Add(HHColumn.TextColumn("typeid", "typeid",false));
            Form.Grid.IsReadOnly = false;
            Form.Grid.AllowXiWa = false;
            // Mouse clicks and the space key both go through CheckIsSelcet, so the 50-item limit
            // applies to either way of ticking a row.
            Form.Grid.CellClick += new EventHandler<DataGridCellClickEventArgs>(DoLableClick);
            Form.Grid.KeyUp += new KeyEventHandler(DoChooseListKeyUp);
            // Grid has to stay editable, because ticking the checkbox column writes into the row
            // data.
            Form.Grid.IsModifyOnly = true;
        }

        /// <summary>
        /// Acts only when the clicked group differs from the current one. It first saves and clears
        /// the old group's checks, then loads the new group's marks. Without that order, the old
        /// ticks would be saved under the new id.
        /// </summary>
        internal void DoGroupListClick(object sender, EventArgs e)
        {
            if (Form.GroupList.SelectedIndex >= 0 && curGroupId != int.Parse(fGroupId[Form.GroupList.SelectedIndex]))
            {
                saveGroupDetail(true);//窗体处理保存
                curGroupId = int.Parse(fGroupId[Form.GroupList.SelectedIndex]);
                GetCurrentGroup();//重新加载当前组数据
            }
        }
       
        internal void DoChooseListKeyUp(object sender, KeyEventArgs e)
        {
            //获得空格
            Int32 lnkey = e.PlatformKeyCode;
            //验证是键盘按键的键值是否是空格键值
            if (lnkey == 32 && Form.Grid.FocusedColumn.DataField == "selected")
            {
                // Only the checkbox column is checked against the limit; a space in other columns
                // is ignored.
                CheckIsSelcet(sender);
            }
        }
        internal void DoLableClick(object sender, EventArgs e)
        {
            if (Form.Grid.FocusedColumn.DataField == "selected")
            {
                CheckIsSelcet(sender);
            }
        }
        /// <summary>
        /// Does nothing when the focused row already reads as checked. Otherwise, with 50 or more
        /// items already selected, it queues a message box on the dispatcher; its callback unticks
        /// the row both through the grid and in the data source, reassigns the source to redraw,
        /// and puts the focus back on the row.
        /// </summary>
        public void CheckIsSelcet(object sender=null)
        {
            int index = Form.Grid.SelectedRowIndex;
            if (GetRowChecked(index))
                return;
            if (Form.Grid.SelectedItems.Count >= 50)
            {
                Form.Grid.Dispatcher.BeginInvoke(delegate
                {
                    GraspMessageBox.Show("最多只能选50项，选择无效！", delegate
                    {
                        CheckeRow(index, false);
                        var data = Form.Grid.DataSource as IList;
                        (data[index] as IHashObject)["selected"] = false;
                        Form.Grid.DataSource = data;
                        Form.Grid.SelectedRowIndex = index;
                    });
                });
            }
        }
        /// <summary>
        /// A current id of 0 is turned into -1, so saveGroupDetail then returns false, and neither
        /// beforeConfirm nor DoOk runs. For any other group, the checked rows are saved first so
        /// that beforeConfirm's service query sees them.
        /// </summary>
        internal void DoConfirm(object sender, EventArgs e)
        {
            UIUtils.CheckError(Form.Grid.SelectedItems.Count > 50, "最多只能选50项，选择无效,请重新选择！");
            if (curGroupId == 0)
            {
                curGroupId = -1;
            }
            if (saveGroupDetail(false))
            {
                beforeConfirm();
                Form.DoOk();
            }
        }
        /// <summary>
        /// Passes "G" to Checkbasecnt as "K"; other modes pass through unchanged. A failed check
        /// closes the form with reflag -2 before anything is loaded. The picker runs with valuetype
        /// 0, so szGroupId ends as a single group id.
        /// </summary>
        public void GroupShow(ref string szGroup,bool isInit, string cMode,int showMode=0)
        {
            string czMode = cMode == "G" ? "K" : cMode; 
            if (!Service.Checkbasecnt(czMode, zsKtypeid))
            {
                reflag = -2;
                Form.DoOk();
                return;
            }
            if (GetValueFromGroupShow(ref szGroup, isInit, cMode, showMode, 0))
            {
                reflag = 0;
            }
            else
            {
                reflag = -1;
            }
        }
        /// <summary>
        /// Stores the mode, show mode, skip flag and value type used by later handlers, then asks
        /// the service with cmode "Y" whether groups exist. Three paths close or show the form: no
        /// groups in show mode 0 creates an automatic group and closes; no pick needed on an init
        /// call sets szGroupId to "0" and closes; anything else shows the form modally.
        /// </summary>
        public bool GetValueFromGroupShow(ref string szGroup, bool isInit, string cMode, int showMode, int valuetype)
        {
            FcMode = cMode;
            fShowMode = showMode;
            fBskip = isInit;
            valueType = valuetype;
            HashObject data = new HashObject();
            data["cmode"] = "Y";
            data["lmode"] = FcMode;
            data["szfullname"] = "";
            data["sztypeid"] = "";
            data["groupid"] = 0;
            data["operator"] = UserInfo.UserID;
            data["ktypeid"] = FcMode == "H" ? zsKtypeid : "";
            data["returnid"] = 0;
            IHashObject groups = Service.JxcGroupIHashObject(data);
            //***单组时不显示分组窗体
            bool lb = groups.GetValue<int>("@returnid") == 0 ? false : true;
            if (fShowMode == 0 && lb == false)
            {
                //自动生成一个分组。
                AutoGroup(new object(), new EventArgs());
                Form.DoOk();
                return true;
            }
          
            // loadDefaultData also fills the grid and group list, so it must run before
            // ExecuteModal even when the dialog is shown.
            if (!loadDefaultData() && isInit)
            {
                //不用选择的情况
                szGroupId = "0";
                Form.DoOk();
                return true;
            }
            else
                ExecuteModal();
            return true;

        }

        /// <summary>
        /// Turns the picked group into szGroupId according to valueType, then sets reflag to 0.
        /// </summary>
        public void beforeConfirm()
        {
            switch (valueType)
            {
                case 0://单选组选
                    szGroupId = curGroupId.ToString();
                    break;
                case 1: //文本组选
                    // i numbers every grid row, checked or not, so a name keeps its row position.
                    // Numbers below 10 get a space before the colon: rows A (checked), B and C
                    // (checked) give "''1 :A'',''3 :C''".
                    int i = 1;
                    szGroupId = "";
                    foreach (HashObject row in Form.Grid.DataSource)
                    {
                        string cx = i > 9 ? i + ":" : i + " :";
                        i++;//序号
                        //判断此行store是否被选中返回true或false
                        if (GetRowChecked(row))
                        {
                            szGroupId = szGroupId + "\'\'" + cx + row.GetValue<string>("fullname", "") + "\'\'" + ",";
                        }
                    }
                    // Trims the trailing comma once all items are appended.
                    if (szGroupId.Length > 0)
                        szGroupId = szGroupId.Substring(0, szGroupId.Length - 1);
                    break;
                // Asks the service with cmode "Q" for the current group, and wraps each row's
                // "rec" value in doubled single quotes with a trailing comma. The last comma is
                // then cut off.
                case 2://组合组选
                    //查T表数据
                    HashObject data = new HashObject();
                    data["cmode"] = "Q";
                    data["lmode"] = FcMode;
                    data["szfullname"] = "";
                    data["sztypeid"] = "";
                    data["groupid"] = curGroupId;
                    data["operator"] = UserInfo.UserID;
                    data["ktypeid"] = FcMode == "H" ? zsKtypeid : "";
                    data["returnid"] = 0;
                    IList tableData = Service.JxcGroupDataTable(data);
                    foreach (HashObject row in tableData)
                    {
                        //组装TypeIds ,分割
                        szGroupId = szGroupId + "\'\'" + row.GetValue<string>("rec") + "\'\',";
                    }
                    if (szGroupId.Length > 0)
                        szGroupId = szGroupId.Substring(0, szGroupId.Length - 1);
                    break;
            }
            reflag = 0;
        }

        /// <summary>
        /// Returns false in two cases: LoadGroup reports its no-list result during an init call, or
        /// LoadDetail has already saved all rows. Only on true are the current group's marks
        /// applied.
        /// </summary>
        public bool loadDefaultData()
        {
                    //load all group first
            if (!LoadGroup() && fBskip)
                        return false;
                    //选好数据集
                    if (!LoadDetail())
                    {
                        return false;
                    }

                    GetCurrentGroup();
            return true;
        }
        /// <summary>
        /// Fills the grid from a cmode "N" query. The query runs a second time for the grid source,
        /// and fOtherId is filled from the first result, so both results must list rows in the same
        /// order.
        /// </summary>
        public bool LoadDetail()
        {
            HashObject data = new HashObject();
            data["cmode"] = "N";
            data["lmode"] = FcMode;
            data["szfullname"] = "";
            data["sztypeid"] = "";
            data["groupid"] = 0;
            data["operator"] = UserInfo.UserID;
            data["ktypeid"] = FcMode == "H" ? zsKtypeid : "";
            data["returnid"] = 0;
            IList list = Service.JxcGroupDataTable(data);

            Form.Grid.DataSource = Service.JxcGroupDataTable(data);
            fOtherId.Clear();
            foreach (HashObject row in list)
            {
                fOtherId.Add(row.GetValue<string>("typeid"));
            }
            // In show mode 0 with 50 or fewer rows, every row is ticked and saved into the current
            // group, and false tells the caller no dialog is needed. For example, 30 rows are all
            // saved, while 51 rows open the picker.
            if (list.Count <= 50 && fShowMode == 0)
            {
                for (int i = 0; i < Form.Grid.RowCount; i++)
                {
                    CheckeRow(i, true);
                }
                saveGroupDetail(false);//保存选择信息，关闭分组
                return false;
            }
            return true;
                

        }

        /// <summary>
        /// Deletes the current group, unticks all rows, and then selects the previous entry.
        /// Deleting index 3 selects 2; deleting index 0 or 1 selects 0 if any group is left. The
        /// new selection's marks are then loaded.
        /// </summary>
        internal void DoDelete(object sender, EventArgs e)
        {
            int si = Form.GroupList.SelectedIndex;
            if (si >= 0)
            {
                DeleteGroup();
                ClearGroupSelect();
                if (si > 1)
                {
                    Form.GroupList.SelectedIndex = si - 1;//revert to previous one.
                }
                else
                {
                    Form.GroupList.SelectedIndex = Form.GroupList.Items.Count > 0 ? 0 : -1;
                }
                if (Form.GroupList.SelectedIndex >= 0)
                {
                    curGroupId = int.Parse(fGroupId[Form.GroupList.SelectedIndex]);
                    GetCurrentGroup();
                    Form.GroupList.Focus();
                }
            }
        }

        /// <summary>
        /// Sends cmode "D" for curGroupId. Only a return of 0 removes the selected list item and
        /// its fGroupId entry together, keeping the two lists aligned.
        /// </summary>
        public void DeleteGroup()
        { 
            HashObject data = new HashObject();
            data["cmode"] = "D";
            data["lmode"] = FcMode;
            data["szfullname"] = "";
            data["sztypeid"] = "";
            data["groupid"] = curGroupId;
            data["operator"] = UserInfo.UserID;
            data["ktypeid"] = FcMode == "H" ? zsKtypeid : "";
            data["returnid"] = 0;
            int retValue = Service.JxcGroupInt(data);
            if (retValue == 0)
            {
                int si = Form.GroupList.SelectedIndex;
                Form.GroupList.Items.RemoveAt(si);
                fGroupId.RemoveAt(si);
                Form.GroupList.RefreshItems();
            }
        }
        /// <summary>
        /// Unticks every row in the data source and reassigns it so the grid redraws; the server is
        /// not touched.
        /// </summary>
        public void ClearGroupSelect()
        {
            IList list = Form.Grid.DataSource;
            foreach (HashObject ob in list)
            {
                ob["selected"] = false;
            }
            Form.Grid.DataSource = list;
        }

        /// <summary>
        /// Remembers the selected index (-1 for an empty list) so LoadGroup can restore it. The Ok
        /// handler rejects empty, over-20-character and duplicate names, then sends cmode "A"; a
        /// positive return means the group was created.
        /// </summary>
        internal void DoAdd(object sender, EventArgs e)
        {
            fnItemIndex = Form.GroupList.Items.Count > 0 ? Form.GroupList.SelectedIndex : -1;
            StringInputBoxAction inputBox = new StringInputBoxAction();
            inputBox.Form.Title = "请输入";
            inputBox.Form.LableTitle.Text = "请输入新的组名";
            inputBox.ExecuteModal();
            inputBox.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                string inputText = inputBox.PageParams.GetValue<string>("inputtext", "");
                inputText = inputText.Trim();
                if (string.IsNullOrEmpty(inputText))
                {
                    return;
                }
                UIUtils.CheckError(inputText.Length > 20, "组名不能超过20位字符！");
                foreach (ListItem item in Form.GroupList.Items)
                {
                    if (inputText == item.Text)
                    {
                        UIUtils.CheckError(true, "已经存在该分组，请重新命名");
                    }
                }
                HashObject data = new HashObject();
                data["cmode"] = "A";
                data["lmode"] = FcMode;
                data["szfullname"] = inputText;
                data["sztypeid"] = "";
                data["groupid"] = 0;
                data["operator"] = UserInfo.UserID;
                data["ktypeid"] = FcMode == "H" ? zsKtypeid : "";
                data["returnid"] = 0;
                int retValue = Service.JxcGroupInt(data);
                if (retValue > 0)
                {
                    // Saves and clears the previous group's ticks before the list is reloaded,
                    // while curGroupId still names that group.
                    saveGroupDetail(true);//窗体处理保存
                    LoadGroup();//刷新组列表
                    GetCurrentGroup();//刷新实例列表
                    // Selects the last list entry and unticks all rows, then points curGroupId at
                    // that entry so the next save goes to it.
                    Form.GroupList.SelectedIndex = Form.GroupList.Items.Count - 1;
                    ClearGroupSelect();
                    curGroupId = int.Parse(fGroupId[Form.GroupList.SelectedIndex]);
                }
            }; 
        }

        /// <summary>
        /// Reads the selected index before the empty check, so an empty list returns without using
        /// it. The duplicate check skips the item being renamed, so saving the same name again is
        /// allowed. Only a service return of 0 updates the list text.
        /// </summary>
        internal void RenameGroup(object sender, EventArgs e)
        {
            int groupIndex = Form.GroupList.SelectedIndex;
            StringInputBoxAction inputBox = new StringInputBoxAction();
            inputBox.Form.Title = "请输入";
            inputBox.Form.LableTitle.Text = "请输入新的组名";
            if (Form.GroupList.Items.Count <= 0)
            {
                return;
            }
            inputBox.PageParams["inputtext"] = Form.GroupList.Items[groupIndex].Text;
            inputBox.ExecuteModal();
            inputBox.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                string inputText = inputBox.PageParams.GetValue<string>("inputtext", "");
                inputText = inputText.Trim();
                if (string.IsNullOrEmpty(inputText))
                {
                    return;
                }
                UIUtils.CheckError(inputText.Length > 20, "组名不能超过20位字符！");
                foreach (ListItem item in Form.GroupList.Items)
                {
                    if (inputText == item.Text&&item!=Form.GroupList.Items[groupIndex])
                    {
                        UIUtils.CheckError(true, "已经存在该分组，请重新命名");
                    }
                }
                HashObject data = new HashObject();
                data["cmode"] = "E";
                data["lmode"] = FcMode;
                data["szfullname"] = inputText;
                data["sztypeid"] = "";
                data["groupid"] = curGroupId;
                data["operator"] = UserInfo.UserID;
                data["ktypeid"] = FcMode == "H" ? zsKtypeid : "";
                data["returnid"] = 0;
                int retValue = Service.JxcGroupInt(data);
                if (retValue == 0)
                {
                    //modify grouplist and refresh
                    Form.GroupList.Items[groupIndex].Text = inputText;
                    Form.GroupList.RefreshItems();
                    Form.GroupList.SelectedIndex = groupIndex;
                }
            }; 
        }

        /// <summary>
        /// Asks the service (cmode "S") to make a group named "自动分组". The return value is ignored,
        /// and the group list and marks are reloaded in either case.
        /// </summary>
        internal void AutoGroup(object sender, EventArgs e)
        {
            //query new group from server
            HashObject data = new HashObject();
            data["cmode"] = "S";
            data["lmode"] = FcMode;
            data["szfullname"] = "自动分组";
            data["sztypeid"] = "";
            data["groupid"] = 0;
            data["operator"] = UserInfo.UserID;
            data["ktypeid"] = FcMode == "H" ? zsKtypeid : "";
            data["returnid"] = 0;
            int retValue = Service.JxcGroupInt(data);
            LoadGroup();
            GetCurrentGroup();
        }

        /// <summary>
        /// Ticks the grid rows whose typeid appears in the current group's member list (cmode "R").
        /// It never unticks rows, so callers clear the grid first. Ids -1 and 0 leave the grid
        /// unchanged.
        /// </summary>
        public void GetCurrentGroup()
        {
            if (curGroupId == -1)
            {
                return;
            }
            if (curGroupId != 0)
            {
                HashObject data = new HashObject();
                data["cmode"] = "R";
                data["lmode"] = FcMode;
                data["szfullname"] = "";
                data["sztypeid"] = "";
                data["groupid"] = curGroupId;
                data["operator"] = UserInfo.UserID;
                data["ktypeid"] = FcMode == "H" ? zsKtypeid : "";
                data["returnid"] = 0;
                IList list = Service.JxcGroupDataTable(data);
                //mark selected item
                if (Form.Grid.DataSource == null)
                {
                    return;
                }
                IList rowList = Form.Grid.DataSource;

                // Compares every member against every grid row, so duplicate typeids in the grid
                // are all ticked.
                foreach (HashObject row in list)
                {
                    var typeid = row.GetValue<string>("typeid");
                    for (int i = 0; i < rowList.Count; i++)
                    {
                        var row1 = (HashObject)rowList[i];
                        var typeid1 = row1.GetValue<string>("typeid");
                        if (typeid == typeid1)
                        {
                            CheckeRowData(i, true, rowList);
                        }
                    }
                }
                // Reassigns the edited list so the grid shows the new ticks.
                Form.Grid.DataSource = rowList;           
            }
        }

        /// <summary>
        /// Sends the same cmode "M" request twice: once for a status code and once for the group
        /// rows. Status -1 saves the current group's rows first. Status 2 returns false and leaves
        /// the list as it is. Otherwise the list and fGroupId are rebuilt together, and curGroupId
        /// follows the new selection.
        /// </summary>
        public bool LoadGroup()
        {
            HashObject data = new HashObject();
            data["cmode"] = "M";
            data["lmode"] = FcMode;
            data["szfullname"] = "";
            data["sztypeid"] = "";
            data["groupid"] = 0;
            data["operator"] = UserInfo.UserID;
            data["ktypeid"] = FcMode == "H" ? zsKtypeid : "";
            data["returnid"] = 0;
            int retValue = Service.JxcGroupInt(data);
            IList list = Service.JxcGroupDataTable(data);
            //搜索出来的组全没有选择商品时返回-1
            if (retValue == -1)
            {
                saveGroupDetail(false);
            }
            if (retValue == 2)
            {
                return false;
            }
            //用于autogroup
            Form.GroupList.Items.Clear();
            fGroupId.Clear();
            foreach (HashObject row in list)
            {
                ListItem litem = new ListItem();
                litem.Text = row.GetValue<string>("groupname");
                Form.GroupList.Items.Add(litem);
                fGroupId.Add(row.GetValue<string>("groupid"));
                Form.GroupList.RefreshItems();
            }
            if (list == null || list.Count <= 0)
            {
                Form.GroupList.SelectedIndex = -1;
            }

            else
            {
                //从子窗体返回来时要进行赋值
                if (fnItemIndex > 0)
                {
                    // A restored index past the end clears the selection. With 3 groups,
                    // fnItemIndex 3 gives -1, so curGroupId becomes -1.
                    Form.GroupList.SelectedIndex = fnItemIndex > Form.GroupList.Items.Count - 1 ? -1 : fnItemIndex;
                }
                else
                {
                    Form.GroupList.SelectedIndex = 0;
                }
            }
            fnItemIndex = 0;
            curGroupId = Form.GroupList.SelectedIndex == -1 ? -1 : int.Parse(fGroupId[Form.GroupList.SelectedIndex]);
            return true;
        }
        /// <summary>
        /// Returns false when no group is current. Otherwise it clears the group's stored members
        /// (cmode "T" with typeid "%") and inserts one cmode "I" row per checked grid row. The
        /// first nonzero insert result stops the loop and returns false.
        /// </summary>
        public bool saveGroupDetail(bool isCheck)
        {

            if (curGroupId == -1)
            {
                return false;
            }
            //先删除现有选择
            HashObject data = new HashObject();
            data["cmode"] = "T";
            data["lmode"] = FcMode;
            data["szfullname"] = "";
            data["sztypeid"] = "%";
            data["groupid"] = curGroupId;
            data["operator"] = UserInfo.UserID;
            data["ktypeid"] = FcMode == "H" ? zsKtypeid : "";
            data["returnid"] = 0;
            Service.JxcGroupInt(data);

            //这里插入选择的数据，并退出当前窗体
            int cnt = 0;
            var rowsChecked = Form.Grid.SaveData();
            for (int i = 0; i < rowsChecked.Count; i++)
            {
                // fOtherId[i] must match grid row i; the index comes from the SaveData result
                // count.
                var typeid = fOtherId[i];
                if (GetRowChecked(i))
                {
                    cnt++;
                    // Only the first 50 checked rows are stored: with 60 checked, rows 51 to 60
                    // are skipped. Id 0 stores none.
                    if (cnt <= 50 && curGroupId != 0)
                    {
                        data = new HashObject();
                        data["cmode"] = "I";
                        data["lmode"] = FcMode;
                        data["szfullname"] = "";
                        data["sztypeid"] = typeid;
                        data["groupid"] = curGroupId;
                        data["operator"] = UserInfo.UserID;
                        data["ktypeid"] = FcMode == "H" ? zsKtypeid : "";
                        data["returnid"] = 0;
                        int retValue = Service.JxcGroupInt(data);
                        if (retValue != 0)
                        {
                            return false;
                        }
                    }
                }
                // With isCheck, each row is unticked after it is handled, so the grid is clean for
                // the next group.
                if (isCheck)
                {
                    CheckeRow(i, false);
                }
            }
            return true;

        }
        /// <summary>
        /// Writes the tick through the grid's own row API, unlike CheckeRowData, which edits a list
        /// that the caller must reassign.
        /// </summary>
        public void CheckeRow(int rowIndex, bool ischeck)
        {
            IHashObject data = Form.Grid.GetRowData(rowIndex);
            data["selected"] = ischeck;
            Form.Grid.ModifyRowData(rowIndex, data, true);
        }
        /// <summary>
        /// Any exception from the index or the cast is discarded, leaving the list unchanged.
        /// </summary>
        public void CheckeRowData(int rowIndex, bool ischeck, IList lists)
        {
            try
            {
                var data = (HashObject)lists[rowIndex];
                data["selected"] = ischeck;
            }
            catch { }
        }
        /// <summary>
        /// A missing or empty "selected" value counts as unchecked; anything else is read as a
        /// bool.
        /// </summary>
        public bool GetRowChecked(int rowIndex)
        {
            IHashObject data = Form.Grid.GetRowData(rowIndex);
            if (data.GetValue<string>("selected", "") == "")
                return false;
            return data.GetValue<bool>("selected");
        }
        /// <summary>
        /// Same rule as the index overload, but for a row object taken from the data source.
        /// </summary>
        public bool GetRowChecked(IHashObject row)
        {
            if (row.GetValue<string>("selected", "") == "")
                return false;
            return row.GetValue<bool>("selected");
        }
    }
}
