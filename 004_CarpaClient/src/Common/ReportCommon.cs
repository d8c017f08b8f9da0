/*
 * Static helpers for report and base-info pages. They fetch user codes from the server, resolve
 * captions for the ten xw_dsf and ten xw_vsf custom columns, and hook grid menus, row
 * double-clicks and tree clicks so that PageParams holds the current parent id. They also flip the
 * Close button between 关闭(C) and 返回(C) to step back up a hierarchy, mask cells by operator limits,
 * fill unit, serial and detail-code columns, load accounting periods and manage business-data
 * button columns. Hierarchical ids grow by five characters per level from the root "00000".
 * IniDsfAndVsfColumnList must fill the two static lists before captions resolve, and ForBack sets
 * _isHsaTop for the refresh callback in Back(form).
 */
using CarpaServer.Other.Proxy;
using DataGridLength = System.Windows.Controls.DataGridLength;
using CarpaClient.Vch;
namespace CarpaClient.Common
{
    using CarpaServer.Custom.Proxy;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows;
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using CarpaClient;
    using CarpaClient.Other;
    using CarpaClient.Custom;
    using CarpaClient;
    using CarpaClient.Common;
    using CarpaServer.Base.Proxy;
    using CarpaServer.Report.Proxy;
    using CarpaServer.Common.Proxy;
    using GraspControls;
    using CarpaServer.Common.Proxy;
    using Carpa.Net;
    using CarpaClientScheme.Report;

    /// <summary>
    /// Every member is static except getsn and LoadCustomDetail. State kept between calls lives in
    /// the three static fields below, so every page in the process shares the same lists and flag.
    /// </summary>
    public class ReportCommon
    {
        /// <summary>
        /// Callback used by Back(form, goBack). It receives the page's PageParams after the parent
        /// id has been moved up one level. It must return an object whose "rows" and "pages" values
        /// give the row index and page index to select after the reload.
        /// </summary>
        public delegate IHashObject GoBack(IHashObject param);
        /// <summary>
        /// Starts as an empty list, so GetdsfColumnCaption returns its built-in captions before
        /// IniDsfAndVsfColumnList runs. That method replaces the reference rather than adding to
        /// it, so each call fully refreshes the cached field definitions for all pages.
        /// </summary>
        public static IList dsfColumnList = new ArrayList();
        /// <summary>
        /// Plays the same role as dsfColumnList for the xw_vsf columns. GetvsfColumnCaption reads
        /// "controlname" and "displaycaption" from its entries.
        /// </summary>
        public static IList vsfColumnList = new ArrayList();
        /// <summary>
        /// Written by ForBack and read only inside the Pager.Refresh callback of Back(form), when
        /// the reloaded grid is empty. Because it is static, the most recent ForBack call sets it
        /// for every form.
        /// </summary>
        private static bool _isHsaTop;

        #region 编码生成

        /// <summary>
        /// Reads the next-code information for parent parID: type "sl" goes through GetSlBigPcode
        /// with ktypeid, and every other type through GetBigPcode. Only when the reply's
        /// IsPIncrease is 1 does it tick IncreaseNumber and fill UserCode. In Add mode the code is
        /// the cached code of typeId plus "01". In View or Modify mode it is the reply's usercode
        /// run through IncUserCode, or "01" when that is empty. The Change handler is attached on
        /// every call, so calling twice for one checkbox sends each change twice.
        /// </summary>
        public static void UserCodeAutoUp(string type, BaseTypePageStatus status, string parID, string typeId, CheckBox IncreaseNumber, GraspTextEdit UserCode, string ktypeid = "")
        {
            PtypeEditServiceProxy service = new PtypeEditServiceProxy();
            IHashObject obj = new HashObject();
            if (type == "sl")
            {
                obj = service.GetSlBigPcode(parID, type,ktypeid);
            }
            else
            {
                obj = service.GetBigPcode(parID, type);
            }
            int isIncrease = obj.GetValue<int>("IsPIncrease", 0);
            if (isIncrease == 1)
            {
                IncreaseNumber.IsChecked = true;
                if (status == BaseTypePageStatus.Add)
                {
                    // The cache table and field names are built from the type prefix. With type
                    // "p" the lookup reads table "ptype", key typeId and field "pusercode", so a
                    // parent code "A01" yields "A0101".
                    UserCode.Text = AppUtilsClient.GetBaseInfoCacheKeyValue(type + "type", typeId, type + "usercode") + "01";
                }
                else if (status == BaseTypePageStatus.View || status == BaseTypePageStatus.Modify)
                {
                    if (string.IsNullOrEmpty(obj.GetValue<string>("usercode", "")))
                    {
                        UserCode.Text = "01";
                    }
                    else
                    {
                        UserCode.Text = CarpaClient.Report.GetBasicInformation.IncUserCode(obj.GetValue<string>("usercode", ""), true, true);
                    }
                }
                
            }
            IncreaseNumber.Change += new EventHandler(DoIncreaseNumberChange);
        }

        /// <summary>
        /// Forwards the checkbox state to the server as 1 when checked and 0 otherwise. sender must
        /// be the CheckBox that UserCodeAutoUp subscribed; any other sender leaves cb null.
        /// </summary>
        internal static void DoIncreaseNumberChange(object sender, EventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            int isIncrease = cb.IsChecked ? 1 : 0;
            PtypeEditServiceProxy service = new PtypeEditServiceProxy();
            service.DoIncreaseNumberChange(isIncrease);
        }
        /// <summary>
        /// Lighter overload that makes the same "sl" versus GetBigPcode choice. It ignores
        /// IsPIncrease and the page status and always overwrites UserCode with the incremented
        /// server code. An empty server code is passed to IncUserCode as "".
        /// </summary>
        public static void UserCodeAutoUp(string type, string parID, GraspTextEdit UserCode, string ktypeid = "")
        {
            PtypeEditServiceProxy service = new PtypeEditServiceProxy();
            IHashObject obj = new HashObject();
            if (type == "sl")
            {
                obj = service.GetSlBigPcode(parID, type, ktypeid);
            }
            else
            {
                obj = service.GetBigPcode(parID, type);
            }
            UserCode.Text = CarpaClient.Report.GetBasicInformation.IncUserCode(obj.GetValue<string>("usercode", ""), true, true);
        }

        #endregion


        /// <summary>
        /// Reloads both custom-field lists from BusinessCommServiceProxy, replacing the static
        /// references. Call it before building grids with ReportIniGridDsfData or
        /// ReportIniGridVsfData so their captions show the configured names.
        /// </summary>
        public static void IniDsfAndVsfColumnList()
        {
            BusinessCommServiceProxy proxy = new BusinessCommServiceProxy();
            dsfColumnList = proxy.GetDSFAllCustomFields();
            vsfColumnList = proxy.GetVSFCustomFields();
        }

        /// <summary>
        /// Starts from the built-in caption 附加信息 followed by the Chinese numeral for i from 1 to
        /// 10; any other i starts as "". It then looks in dsfColumnList for the entry whose
        /// columnname equals "xw_dsf"+i ignoring case, and uses that entry's showname when it is
        /// non-empty. For example, i = 3 with an entry whose columnname is "XW_DSF3" and showname
        /// "颜色" returns "颜色". With no match, obj2 stays an empty HashObject, showname reads as ""
        /// and the built-in caption is kept.
        /// </summary>
        public static string GetdsfColumnCaption(int i)
        {
            string str = "";
            switch (i)
            {
                case 1:
                    str = "附加信息一";
                    break;

                case 2:
                    str = "附加信息二";
                    break;

                case 3:
                    str = "附加信息三";
                    break;

                case 4:
                    str = "附加信息四";
                    break;

                case 5:
                    str = "附加信息五";
                    break;

                case 6:
                    str = "附加信息六";
                    break;

                case 7:
                    str = "附加信息七";
                    break;

                case 8:
                    str = "附加信息八";
                    break;

                case 9:
                    str = "附加信息九";
                    break;

                case 10:
                    str = "附加信息十";
                    break;
            }
            // A null list skips the lookup entirely and keeps the built-in caption.
            if (dsfColumnList != null)
            {
                IHashObject obj2 = new HashObject();
                foreach (IHashObject obj3 in dsfColumnList)
                {
                    string str2 = obj3.GetValue<string>("columnname");
                    if (str2.ToLower() == ("xw_dsf" + i).ToLower())
                    {
                        obj2 = obj3;
                        // Only the first matching entry counts; later entries for the same column
                        // are ignored.
                        break;
                    }
                }
                string str3 = obj2.GetValue<string>("showname", "");
                if (!string.IsNullOrEmpty(str3))
                {
                    str = str3;
                }
            }
            return str;
        }

        /// <summary>
        /// Mirrors GetdsfColumnCaption for the xw_vsf columns. The built-in captions are 自定义1 to
        /// 自定义10. Entries are matched by controlname against "xw_vsf"+i ignoring case, and a
        /// non-empty displaycaption replaces the default.
        /// </summary>
        public static string GetvsfColumnCaption(int i)
        {
            string str = "";
            switch (i)
            {
                case 1:
                    str = "自定义1";
                    break;

                case 2:
                    str = "自定义2";
                    break;

                case 3:
                    str = "自定义3";
                    break;

                case 4:
                    str = "自定义4";
                    break;

                case 5:
                    str = "自定义5";
                    break;

                case 6:
                    str = "自定义6";
                    break;

                case 7:
                    str = "自定义7";
                    break;

                case 8:
                    str = "自定义8";
                    break;

                case 9:
                    str = "自定义9";
                    break;

                case 10:
                    str = "自定义10";
                    break;
            }
            if (vsfColumnList != null)
            {
                IHashObject obj2 = new HashObject();
                foreach (IHashObject obj3 in vsfColumnList)
                {
                    string str2 = obj3.GetValue<string>("controlname");
                    if (str2.ToLower() == ("xw_vsf" + i).ToLower())
                    {
                        obj2 = obj3;
                        break;
                    }
                }
                string str3 = obj2.GetValue<string>("displaycaption", "");
                if (!string.IsNullOrEmpty(str3))
                {
                    str = str3;
                }
            } 
            return str;
        }

        /// <summary>
        /// Asks the server whether the current operator may act on bill vchcode of type vchtype in
        /// dealMode. Limits 463 and 407 are evaluated on the client and sent as 1 or 0, and retmsg
        /// is sent empty. A non-zero "result" in the reply goes to UIUtils.CheckError with a true
        /// condition and the reply's message. A zero or missing result returns without any action.
        /// </summary>
        public static void UserLimitBill(string dealMode,int vchcode,int vchtype)
        {
            IHashObject body = new HashObject();
            body["operatorid"] = UserInfo.UserID;
            body["dealmode"] = dealMode;
            body["vchtype"] = vchtype;
            body["vchcode"] = vchcode;
            body["vchmoddraftlist"] = LimitUtils.Limit(463, OperatorLimit.Has) ? 1 : 0;
            body["modotherdraft"] = LimitUtils.Limit(407, OperatorLimit.Has) ? 1 : 0;
            body["retmsg"] = "";

            ReportCommonServiceProxy proxy = new ReportCommonServiceProxy();
            IHashObject obj = proxy.UserLimitBill(body);

            int result = obj.GetValue<int>("result",0);

            if(result != 0)
            {
                // The reply's message key carries an "@" prefix, unlike the "retmsg" key in the
                // request body.
                UIUtils.CheckError(true, obj.GetValue<string>("@retmsg",""));
            }
        }

        /// <summary>
        /// Subscribes to PopopMenuLoaded, so the removal is repeated each time the grid builds its
        /// popup menu. Each call adds one more subscription.
        /// </summary>
        public static void HideRefresh(XWGrid grid)
        {
            grid.PopopMenuLoaded += new EventHandler<XWGridPopopMenuEventArgs>(DoGridPopopMenuLoaded);
        }
        /// <summary>
        /// Removes the first item whose trimmed text is 刷新数据 and stops. The break also ends the
        /// foreach right after Items has changed, so the loop never advances over the modified
        /// collection.
        /// </summary>
        private static void DoGridPopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
        {
            PopupMenu menu = e.PopupMenu;
            foreach (MenuItem item in menu.Items)
            {
                if (item.Text.Trim() == "刷新数据")
                {
                    menu.Items.Remove(item);
                    break;
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as HideRefresh, but the caller supplies the item text and the
        /// lambda captures it. Only the first top-level item whose trimmed text equals name is
        /// removed; sub-items are not searched.
        /// </summary>
        public static void HideRightClick(XWGrid grid,string name)
        {
            grid.PopopMenuLoaded += (sender, e) =>
            {
                PopupMenu menu = e.PopupMenu;
                foreach (MenuItem item in menu.Items)
                {
                    if (item.Text.Trim() == name)
                    {
                        menu.Items.Remove(item);
                        break;
                    }
                }

            };
        }

        /// <summary>
        /// Attaches DoHideAlignAndFormat. As with HideRefresh, each call adds another subscription.
        /// </summary>
        public static void HideAlignAndFormat(XWGrid grid)
        {
            grid.PopopMenuLoaded += new EventHandler<XWGridPopopMenuEventArgs>(DoHideAlignAndFormat);
        }
        /// <summary>
        /// Matches with Contains rather than equality, so any item whose trimmed text includes
        /// 对齐方式和显示格式 qualifies. Only the first such item is removed.
        /// </summary>
        private static void DoHideAlignAndFormat(object sender, XWGridPopopMenuEventArgs e)
        {
            PopupMenu menu = e.PopupMenu;
            foreach (MenuItem item in menu.Items)
            {
                if (item.Text.Trim().Contains("对齐方式和显示格式"))
                {
                    menu.Items.Remove(item);
                    break;
                }
            }
        }

        /// <summary>
        /// All three allowances follow one test: AppUtils.IsNullOrZero(rIndex). With rIndex 0 the
        /// user may add, hide and reset columns; with rIndex 2 all three are disabled.
        /// </summary>
        public static void PBHideRightClick(XWGrid grid, int rIndex)
        {
            grid.AllowAddColumn = AppUtils.IsNullOrZero(rIndex);
            grid.AllowHideColumn = AppUtils.IsNullOrZero(rIndex);
            grid.AllowResetConfig = AppUtils.IsNullOrZero(rIndex);
        }
        /// <summary>
        /// 设置信息录入框中带选择窗的Edit显示值
        /// </summary>
        /// <param name="edit">带选择窗的Edit</param>
        /// <param name="typeid">编号</param>
        /// <param name="typeName">编号表名</param>
        public static void SetSelectorEditName(GraspXWSelectorEdit edit, string typeid,string typeName)
        {
            // Returns without changes for a null edit or an empty id or table name. The full name
            // comes from cache table typeName+"type" and field typeName+"fullname", so typeName
            // "k" reads "ktype" and "kfullname". The values are then copied into the form's
            // DataController. Any exception there is swallowed, so the edit still shows the value
            // when it has no form or no bound fields.
            if (edit==null|| typeid == "" || typeName == "") return;
            edit.Value = typeid;
            string fullname = AppUtilsClient.GetBaseInfoCacheKeyValue(typeName + "type", typeid, typeName + "fullname").ToString();
            edit.Text = fullname;
            try
            {
                edit.Form.DataController.SetValue(edit.DataField, typeid);
                edit.Form.DataController.SetValue(edit.DisplayField, fullname);
            }
            catch
            { }
        }
        /// <summary>
        /// 设置信息录入框中带选择窗的Edit显示值
        /// </summary>
        /// <param name="edit">带选择窗的Edit</param>
        /// <param name="value">录入框值</param>
        /// <param name="text">录入框显示文本</param>
        public static void SetSelectorEdit(GraspXWSelectorEdit edit,object value,string text)
        {
            // Like SetSelectorEditName, but the caller supplies the value and text directly and
            // there are no null or empty checks. The DataController writes are wrapped in the same
            // empty catch.
            edit.Value = value;
            edit.Text = text;
            try
            {
                edit.Form.DataController.SetValue(edit.DisplayField, text);
                edit.Form.DataController.SetValue(edit.DataField, value);
            }
            catch
            { }
        }
        /// <summary>
        /// 取消不需要的增加列
        /// </summary>
        /// <param name="grid">表格</param>
        /// <param name="columnName">列名</param>
        public static void CancleAddColumn(XWGrid grid, params string[] columnName)
        {
            // On each popup-menu load, finds the first top-level item whose text is exactly 增加一列.
            // It sets IsVisible to false on that item's sub-items whose text equals any entry of
            // columnName. Items are hidden rather than removed, so repeated loads leave the menu
            // in the same state.
            grid.PopopMenuLoaded += (sender, e) =>
            {
                PopupMenu menu = e.PopupMenu;
                foreach (MenuItem item in menu.Items)
                {
                    if (item.Text == "增加一列")
                    {
                        foreach (string name in columnName)
                        {
                            foreach (MenuItem menuitem in item.Items)
                            {
                                if (menuitem.Text == name)
                                {
                                    menuitem.IsVisible = false;
                                }
                            }
                        }
                        break;
                    }
                }
            };
        }

        /// <summary>
        /// Captures the selected row and the page index before RefreshPage reloads the data. The
        /// completion callback restores the selection through SelectOldIndex, which clamps the
        /// index to the new row count.
        /// </summary>
        public static void RefreshGridData(XWGrid grid)
        {
            int rowindex = grid.SelectedRowIndex;
            int pageindex = grid.Pager.PageIndex;
            grid.Pager.RefreshPage(grid.Form.PageParams, pageindex, new Action(() =>
            {
                SelectOldIndex(grid, rowindex);
            }));
        }

        /// <summary>
        /// Chooses the row to select after a reload. A null data source gives 0, and an old index
        /// of -1 with rows present gives 0. An old index past the end gives the last row; otherwise
        /// the old index is kept. For example, old 7 with 5 rows gives 4, old 2 with 5 rows gives
        /// 2, and any old index with 0 rows gives -1.
        /// </summary>
        public static void SelectOldIndex(XWGrid grid, int oldIndex)
        {
            if(grid.DataSource==null)
            {
                grid.SelectedRowIndex = 0;
                return;
            }
            int rowCount = grid.DataSource.Count;
            if (oldIndex == -1 && rowCount != 0)
            {
                grid.SelectedRowIndex = 0;
            }
            else if (rowCount < oldIndex + 1)
            {
                grid.SelectedRowIndex = rowCount - 1;
            }
            else
            {
                grid.SelectedRowIndex = oldIndex;
            }
        }

        /// <summary>
        /// Without a top id, resets the grid's parent id to the root "00000" and refreshes the
        /// tree. With a top id, it reads the search id from PageParams under serachid (default key:
        /// the grid's TypeIdField), turns "00000" into empty, and stores the result on the tree and
        /// in PageParams["serachid"]. It also saves the value under temptypeid (default key:
        /// ParentIdParam) as "temptypeid". RefreshTreeNoQuery and IsShowBackHasTopId read these two
        /// saved values.
        /// </summary>
        public static void RefreshTree(ReportBasePageForm form,bool isHasTopId=false,string serachid="",string temptypeid="")
        {
            if(!isHasTopId)
            {
                form.PageParams[form.Grid.ParentIdParam] = "00000";
                form.BaseInfoTreeView.Refresh();
                return;
            }
            form.BaseInfoTreeView.SerachID = form.PageParams.GetValue<string>(serachid==""?form.Grid.TypeIdField:serachid) == "00000" ? string.Empty :form.PageParams.GetValue<string>(serachid==""?form.Grid.TypeIdField:serachid);
            form.PageParams["serachid"] = form.BaseInfoTreeView.SerachID;
            form.PageParams["temptypeid"] = form.PageParams.GetValue<string>(temptypeid==""?form.Grid.ParentIdParam:temptypeid);
            form.BaseInfoTreeView.Refresh();
        }
        /// <summary>
        /// Restores the tree from the "serachid" and "temptypeid" values that RefreshTree saved,
        /// putting temptypeid back as the grid's parent id. It only yields the saved top level
        /// after RefreshTree has run with a top id.
        /// </summary>
        public static void RefreshTreeNoQuery(ReportBasePageForm form, bool isHasTopId = false)
        {
            if (!isHasTopId)
            {
                form.PageParams[form.Grid.ParentIdParam] = "00000";
                form.BaseInfoTreeView.Refresh();
                return;
            }
            form.BaseInfoTreeView.SerachID = form.PageParams.GetValue<string>("serachid");
            form.PageParams[form.Grid.ParentIdParam] = form.PageParams.GetValue<string>("temptypeid");
            form.BaseInfoTreeView.Refresh();
        }

        /// <summary>
        /// On a row double-click, drills into the row: the row's type id becomes the grid's parent
        /// id in PageParams. An empty selection and rows whose sonnum is 0 are ignored.
        /// </summary>
        public static void GetRowDoubleClickId(CarpaClient.Tc.TcBasePageForm form)
        {
            form.Grid.RowDoubleClick += (sender, e) =>
            {
                IHashObject rowData = form.Grid.SelectedRowData;
                if (rowData == null) { return; }
                if (rowData.GetValue<int>("sonnum") == 0) { return; }
                form.PageParams[form.Grid.ParentIdParam] = rowData.GetValue<string>(form.Grid.TypeIdField);
            };
        }

        /// <summary>
        /// Same drill-down handler for ReportBasePageForm. Each call adds another subscription to
        /// RowDoubleClick.
        /// </summary>
        public static void GetRowDoubleClickId(ReportBasePageForm form)
        {
            form.Grid.RowDoubleClick += (sender, e) =>
            {
                IHashObject rowData = form.Grid.SelectedRowData;
                if (rowData == null) { return; }
                if (rowData.GetValue<int>("sonnum") == 0) { return; }
                form.PageParams[form.Grid.ParentIdParam] = rowData.GetValue<string>(form.Grid.TypeIdField);
            };
        }

        /// <summary>
        /// A click or double-click on a tree node sets the grid's parent id to the node's "id" and
        /// repaints the node icons. For a top-level node while a SerachID is set, the SerachID is
        /// used instead, so the tree's root stands for the searched top item rather than the whole
        /// tree. Node Data must be an IHashObject; otherwise obj is null.
        /// </summary>
        public static void GetTreeClickId(ReportBasePageForm form)
        {
            form.BaseInfoTreeView.TreeNodeDoubleClick += (sender, e) =>
            {
                IHashObject obj = form.BaseInfoTreeView.SelectedNode.Data as IHashObject;
                string id = obj.GetValue<string>("id");

                if (form.BaseInfoTreeView.SelectedNode.ParentNode == null && !string.IsNullOrEmpty(form.BaseInfoTreeView.SerachID))
                {
                    id = form.BaseInfoTreeView.SerachID;
                }
                form.PageParams[form.Grid.ParentIdParam] = id;
                SetNodeIcon(form.BaseInfoTreeView, form.BaseInfoTreeView.ChildNodes);
            };
            form.BaseInfoTreeView.TreeNodeClick += (sender, e) =>
            {
                IHashObject obj = form.BaseInfoTreeView.SelectedNode.Data as IHashObject;
                string id = obj.GetValue<string>("id");

                if (form.BaseInfoTreeView.SelectedNode.ParentNode == null && !string.IsNullOrEmpty(form.BaseInfoTreeView.SerachID))
                {
                    id = form.BaseInfoTreeView.SerachID;
                }
                form.PageParams[form.Grid.ParentIdParam] = id;
                SetNodeIcon(form.BaseInfoTreeView, form.BaseInfoTreeView.ChildNodes);
            };
        }
        /// <summary>
        /// Walks the whole subtree recursively. It marks only the selected node as checked, with
        /// icon_foc.png, and gives every other node icon_par.png. A selected node without a parent
        /// fails the test, so selecting a top-level node leaves every node unchecked.
        /// </summary>
        public static void SetNodeIcon(GraspBaseInfoTreeView treeView, TreeNodeCollection nodes)
        {
            TreeNode node = treeView.SelectedNode;
            foreach (TreeNode subNode in nodes)
            {
                if (node != null && node.ParentNode != null && subNode == node)
                {
                    subNode.IsChecked = true;
                }
                else
                {
                    subNode.IsChecked = false;
                }
                subNode.Icon = subNode.IsChecked ? "Icon/icon_foc.png" : "Icon/icon_par.png";

                SetNodeIcon(treeView, subNode.ChildNodes);
            }
        }

        /// <summary>
        /// Grid handler that writes the mixed-unit text for each row's qtyColumnName value into
        /// unitColumnName. It returns when there are no rows, or when the first row has at most one
        /// key. It skips group rows (sonnum above 0) and rows whose ptypeid_pusercode key exists
        /// but is empty. Unit rates and names come from the row's ptypeid_* fields and are passed
        /// to NewGetBillMixQty together with uCode, disEmpty and ptypeid_sonnum. Finally, filtering
        /// and sorting are turned off on the computed column when it exists.
        /// </summary>
        public static void NewAddUnitQtyColumn(
           object sender, string unitColumnName = "unitqty", string qtyColumnName = "qty", int uCode = -1, int disEmpty = 0)
        {
            var grid = (sender as XWGrid);
            var dataSource = grid.DataSource;
            if (dataSource == null || dataSource.Count == 0)
            {
                // 没有数据需要处理
                return;
            }
            IHashObject firsterow = (IHashObject)dataSource[0];
            if (firsterow.Count <= 1) //判断只有一行（只有sonnum都为0）没有数据需要处理
                return;
            foreach (IHashObject rowData in dataSource)
            {
                int nSonnum = rowData.GetValue<int>("sonnum", 0);
                if (nSonnum >0)
                    continue;
                if (rowData.ContainsKey("ptypeid_pusercode") && string.IsNullOrEmpty(rowData.GetValue<string>("ptypeid_pusercode")))
                {
                    continue;
                }
                decimal qty = rowData.GetValue<decimal>(qtyColumnName, 0);
                string ptypeid = rowData.GetValue<string>("ptypeid");
                IHashObject urate = new HashObject();
                urate["urate"] = rowData["ptypeid_urate"];
                urate["uassrate1"] = rowData["ptypeid_uassrate1"];
                urate["uassrate2"] = rowData["ptypeid_uassrate2"];
                IHashObject uassname2 = new HashObject();
                uassname2["unit1"] = rowData["ptypeid_unit1"];
                uassname2["uassname1"] = rowData["ptypeid_uassname1"];
                uassname2["uassname2"] = rowData["ptypeid_uassname2"];
                int sonnum = FormatData.GetHashObject<int>(rowData, "ptypeid_sonnum", 0);
                rowData[unitColumnName] = ClientBillUtils.NewGetBillMixQty(ptypeid, uCode, qty, 1, disEmpty, sonnum,urate,uassname2);
            }
            var uCol = grid.FindColumn(unitColumnName);
            if (uCol != null)
            {
                uCol.AllowFilter = false;
                uCol.AllowSort = false;
            }
        }

        /// <summary>
        /// Works like NewAddUnitQtyColumn, but rows with a zero quantity are skipped. With
        /// showFPrice and a uCode of 1 or more, it also writes the per-unit price into f1p1 for
        /// uCode 1, or into f2p1 for any higher code.
        /// </summary>
        public static void NewAddUnitQtyColumn2(
          object sender, string unitColumnName = "unitqty", string qtyColumnName = "qty", int uCode = -1, int disEmpty = 0,
          bool showFPrice = false)
        {
            var grid = (sender as XWGrid);
            var dataSource = grid.DataSource;
            if (dataSource == null || dataSource.Count == 0)
            {
                // 没有数据需要处理
                return;
            }
            IHashObject firsterow = (IHashObject)dataSource[0];
            if (firsterow.Count <= 1) //判断只有一行（只有sonnum都为0）没有数据需要处理
                return;
            foreach (IHashObject rowData in dataSource)
            {
                int nSonnum = rowData.GetValue<int>("sonnum", 0);
                if (nSonnum > 0)
                    continue;
                if (rowData.ContainsKey("ptypeid_pusercode") && string.IsNullOrEmpty(rowData.GetValue<string>("ptypeid_pusercode")))
                {
                    continue;
                }
                decimal qty = rowData.GetValue<decimal>(qtyColumnName, 0);
                if (qty == 0) // 数量为0，就不要再刷新单位和辅助数量了。
                { continue; }
                string ptypeid = rowData.GetValue<string>("ptypeid");
                IHashObject urate = new HashObject();
                urate["urate"] = rowData["ptypeid_urate"];
                urate["uassrate1"] = rowData["ptypeid_uassrate1"];
                urate["uassrate2"] = rowData["ptypeid_uassrate2"];
                IHashObject uassname2 = new HashObject();
                uassname2["unit1"] = rowData["ptypeid_unit1"];
                uassname2["uassname1"] = rowData["ptypeid_uassname1"];
                uassname2["uassname2"] = rowData["ptypeid_uassname2"];
                int sonnum = FormatData.GetHashObject<int>(rowData, "ptypeid_sonnum", 0);
                rowData[unitColumnName] = ClientBillUtils.NewGetBillMixQty(ptypeid, uCode, qty, 1, disEmpty, sonnum, urate, uassname2);

                if (showFPrice && uCode >= 1)
                {
                    // The price is the row's average base price scaled to the chosen unit: total
                    // 120 over qty 24 gives 5, and a unit rate of 12 gives 60. A zero unit rate is
                    // treated as 1, and the earlier zero-quantity skip keeps the division defined.
                    decimal total = rowData.GetValue<decimal>("total", 0);
                    decimal unitrate = ClientBillUtils.NewGetUnitRate(urate, uCode);
                    unitrate = unitrate == 0 ? 1 : unitrate;
                    string fColumn = uCode == 1 ? "f1p1" : "f2p1";
                    rowData[fColumn] = FormatData.FormatPrice(total / qty * unitrate);
                }
            }
            var uCol = grid.FindColumn(unitColumnName);
            if (uCol != null)
            {
                uCol.AllowFilter = false;
                uCol.AllowSort = false;
            }
        }




        /// <summary>
        /// 增加录入单位框用的量列(加载时一次性加载全部)--4.0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="unitColumnName"></param>
        /// <param name="qtyColumnName"></param>
        /// <param name="uCode"></param>
        /// <param name="disEmpty"></param>
        public static void NewAddUnitQtyUrateColumn(
          object sender, string unitColumnName = "unitqty",
          string qtyColumnName = "qty", int uCode = -1, int disEmpty = 0)
        {
            // Converts the quantity before formatting: qty is multiplied by ptypeid_urate, parsed
            // by StringToUnitRate with 0 as the fallback. So qty 3 with rate "12" formats 36, and
            // a missing rate formats 0. Unlike the other variants, it returns only for a null data
            // source and does not inspect the first row.
            var grid = (sender as XWGrid);
            var dataSource = grid.DataSource;
            if (dataSource == null)
            {
                return;
            }
            foreach (IHashObject rowData in dataSource)
            {
                int nSonnum = rowData.GetValue<int>("sonnum", 0);
                if (nSonnum > 0)
                    continue;
                if (rowData.ContainsKey("ptypeid_pusercode") && string.IsNullOrEmpty(rowData.GetValue<string>("ptypeid_pusercode")))
                {
                    continue;
                }
                decimal qty = rowData.GetValue<decimal>(qtyColumnName, 0);
                int uFlagOld = rowData.GetValue<int>("unit");
                string ptypeid = rowData.GetValue<string>("ptypeid");
                decimal urate = FormatData.StringToUnitRate(
                   rowData.GetValue<string>("ptypeid_urate", string.Empty), 0);
                decimal newQty = qty * urate;

                IHashObject urt = new HashObject();
                urt["urate"] = rowData["ptypeid_urate"];
                urt["uassrate1"] = rowData["ptypeid_uassrate1"];
                urt["uassrate2"] = rowData["ptypeid_uassrate2"];
                IHashObject uassname2 = new HashObject();
                uassname2["unit1"] = rowData["ptypeid_unit1"];
                uassname2["uassname1"] = rowData["ptypeid_uassname1"];
                uassname2["uassname2"] = rowData["ptypeid_uassname2"];

                int nSonnum2 = FormatData.GetHashObject<int>(rowData, "ptypeid_sonnum", 0);
                rowData[unitColumnName] = ClientBillUtils.NewGetBillMixQty(ptypeid, uCode, newQty, 1, disEmpty, nSonnum2, urt, uassname2);
            }
            var uCol = grid.FindColumn(unitColumnName);
            if (uCol != null)
            {
                uCol.AllowFilter = false;
                uCol.AllowSort = false;
            }
        }



        /// <summary>
        /// 增加录入单位框用的量列(加载时一次性加载全部)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="unitColumnName"></param>
        /// <param name="qtyColumnName"></param>
        /// <param name="uCode"></param>
        /// <param name="disEmpty"></param>
        public static void AddUnitQtyColumn2(
            object sender, string unitColumnName = "unitqty", string qtyColumnName = "qty", int uCode = -1, int disEmpty = 0,
            bool showFPrice = false)
        {
            // Calls GetBillMixQty with only the product id instead of passing rate and name
            // objects built from the row. With showFPrice and a uCode of 1 or more, the unit price
            // is P1 times GetUnitRate: P1 5 with rate 12 gives 60, and a zero rate is treated as
            // 1.
            var grid = (sender as XWGrid);
            var dataSource = grid.DataSource;
            if (dataSource == null || dataSource.Count == 0)
            {
                // 没有数据需要处理
                return;
            }
            IHashObject firsterow = (IHashObject)dataSource[0];
            if (firsterow.Count <= 1) //判断只有一行（只有sonnum都为0）没有数据需要处理
                return;
            foreach (IHashObject rowData in dataSource)
            {
                int nSonnum = rowData.GetValue<int>("sonnum", 0);
                if (nSonnum > 0)
                    continue;
                if (rowData.ContainsKey("ptypeid_pusercode") && string.IsNullOrEmpty(rowData.GetValue<string>("ptypeid_pusercode")))
                {
                    continue;
                }
                decimal qty = rowData.GetValue<decimal>(qtyColumnName, 0);
                string ptypeid = rowData.GetValue<string>("ptypeid");
                rowData[unitColumnName] = ClientBillUtils.GetBillMixQty(ptypeid, uCode, qty, 1, disEmpty);

                if (showFPrice && uCode >= 1)
                {
                    decimal price = rowData.GetValue<decimal>("P1", 0);
                    decimal urate = ClientBillUtils.GetUnitRate(ptypeid, uCode);
                    urate = urate == 0 ? 1 : urate;
                    string fColumn = uCode == 1 ? "f1p1" : "f2p1";
                    rowData[fColumn] = FormatData.FormatPrice(price * urate);
                }
            }
            var uCol = grid.FindColumn(unitColumnName);
            if (uCol != null)
            {
                uCol.AllowFilter = false;
                uCol.AllowSort = false;
            }
        }

        /// <summary>
        /// 增加录入单位框用的量列(加载时一次性加载全部)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="unitColumnName"></param>
        /// <param name="qtyColumnName"></param>
        /// <param name="uCode"></param>
        /// <param name="disEmpty"></param>
        public static void AddUnitQtyColumn(
           object sender, string unitColumnName = "unitqty", string qtyColumnName = "qty", int uCode = -1, int disEmpty = 0)
        {
            // Same as AddUnitQtyColumn2 without the price step: the same emptiness, group-row and
            // empty-code skips, then GetBillMixQty by product id for each remaining row.
            var grid = (sender as XWGrid);
            var dataSource = grid.DataSource;
            if (dataSource == null || dataSource.Count == 0)
            {
                // 没有数据需要处理
                return;
            }
            IHashObject firsterow = (IHashObject)dataSource[0];
            if (firsterow.Count <= 1) //判断只有一行（只有sonnum都为0）没有数据需要处理
                return;
            foreach (IHashObject rowData in dataSource)
            {
                int nSonnum = rowData.GetValue<int>("sonnum", 0);
                if (nSonnum > 0)
                    continue;
                if (rowData.ContainsKey("ptypeid_pusercode") && string.IsNullOrEmpty(rowData.GetValue<string>("ptypeid_pusercode")))
                {
                    continue;
                }
                decimal qty = rowData.GetValue<decimal>(qtyColumnName, 0);
                string ptypeid = rowData.GetValue<string>("ptypeid");
                rowData[unitColumnName] = ClientBillUtils.GetBillMixQty(ptypeid, uCode, qty, 1, disEmpty);
            }
            var uCol = grid.FindColumn(unitColumnName);
            if (uCol != null)
            {
                uCol.AllowFilter = false;
                uCol.AllowSort = false;
            }
        }
        /// <summary>
        /// Fills every row, without the group-row or empty-code skips. A non-empty typeid is used
        /// for all rows; otherwise each row's own ptypeid is used, or "" when absent. Only an empty
        /// data source or a first row with at most one key stops it early.
        /// </summary>
        public static void AddUnitQtybyPtypeid(

            object sender, string typeid, string unitColumnName = "unitqty", string qtyColumnName = "qty", int uCode = -1, int disEmpty = 0)
        {
            var grid = (sender as XWGrid);
            var dataSource = grid.DataSource;
            if (dataSource.Count == 0)
            {
                // 没有数据需要处理
                return;
            }
            IHashObject firsterow = (IHashObject)dataSource[0];
            if (firsterow.Count <= 1) //判断只有一行（只有sonnum都为0）没有数据需要处理
                return;
            foreach (IHashObject rowData in dataSource)
            {
                decimal qty = rowData.GetValue<decimal>(qtyColumnName, 0);
                if (!string.IsNullOrEmpty(typeid))
                {
                    rowData[unitColumnName] = ClientBillUtils.GetBillMixQty(typeid, uCode, qty, 1, disEmpty);
                }
                else
                {
                    rowData[unitColumnName] = ClientBillUtils.GetBillMixQty(rowData.GetValue<string>("ptypeid", ""), uCode, qty, 1, disEmpty);
                }
            }
            var uCol = grid.FindColumn(unitColumnName);
            if (uCol != null)
            {
                uCol.AllowFilter = false;
                uCol.AllowSort = false;
            }
        }
        /// <summary>
        /// 因为权限账户权限被替换成指定的内容
        /// </summary>
        public static void ReplaceToMack(XWGrid grid, params string[] columns)
        {
            // Replaces the display text of each listed column with *** unless the operator holds
            // both limit 403 and limit 846. Names with no matching column are skipped.
            if (!(LimitUtils.Limit(403, OperatorLimit.Has) &&
                LimitUtils.Limit(846, OperatorLimit.Has)))
            {
                foreach (string columnName in columns)
                {
                    var column = grid.FindColumn(columnName);
                    if (column != null)
                    {
                        column.ReplaceText = "***";
                    }
                }
            }
        }
        /// <summary>
        /// 销售账户权限不足 把显示的列设置成星号 打印 复制的时候不受影响
        /// </summary>
        public static void ReplaceSaleToMack(XWGrid grid, params string[] columns)
        {
            // Masks when limit 846 is missing; limit 403 is not consulted.
            if (!(LimitUtils.Limit(846, OperatorLimit.Has)))
            {
                foreach (string columnName in columns)
                {
                    var column = grid.FindColumn(columnName);
                    if (column != null)
                    {
                        column.ReplaceText = "***";
                    }
                }
            }
        }
        /// <summary>
        /// 成本权限不足 把显示的列设置成星号 打印 复制的时候不受影响
        /// </summary>
        public static void ReplaceCostToMack(XWGrid grid, params string[] columns)
        {
            // Masks when limit 403 is missing; limit 846 is not consulted.
            if (!(LimitUtils.Limit(403, OperatorLimit.Has)))
            {
                foreach (string columnName in columns)
                {
                    var column = grid.FindColumn(columnName);
                    if (column != null)
                    {
                        column.ReplaceText = "***";
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same two-limit test as ReplaceToMack. The listed columns get *** and the
        /// hideColumns get an empty replacement text. hideColumns is enumerated only when a limit
        /// is missing, and must then be non-null.
        /// </summary>
        public static void ReplaceMack(XWGrid grid, IList<string> hideColumns, params string[] columns)
        {
            if (!(LimitUtils.Limit(403, OperatorLimit.Has) && LimitUtils.Limit(846, OperatorLimit.Has)))
            {
                foreach (string columnName in columns)
                {
                    var column = grid.FindColumn(columnName);
                    if (column != null)
                    {
                        column.ReplaceText = "***";
                    }
                }
                foreach (string hideName in hideColumns)
                {
                    var column = grid.FindColumn(hideName);
                    if (column != null)
                    {
                        column.ReplaceText = "";
                    }
                }
            }
        }
        /// <summary>
        /// List-based overload of ReplaceToMack with the same two-limit test.
        /// </summary>
        public static void ReplaceToMack(XWGrid grid, IList<string> columns)
        {
            if (!(LimitUtils.Limit(403, OperatorLimit.Has) && LimitUtils.Limit(846, OperatorLimit.Has)))
            {
                foreach (string columnName in columns)
                {
                    var column = grid.FindColumn(columnName);
                    if (column != null)
                    {
                        column.ReplaceText = "***";
                    }
                }
            }
        }

        public static void ReplaceToGap(ReportBasePageForm form, params string[] columns)
        {
            // Not permission-based. When PageParams has no ptypeid, or it is the root "00000", the
            // replacement text is empty; otherwise it is a single space.
            string replaceText = form.PageParams.GetValue<string>("ptypeid", "00000") == "00000" ? "" : " ";
            foreach (string columnName in columns)
            {
                var column = form.Grid.FindColumn(columnName);
                if (column != null)
                {
                    column.ReplaceText = replaceText;
                }
            }
        }

        /// <summary>
        /// 销售账户权限不足  某种vchtype的合计行进行隐藏
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="columns"></param>
        public static void ReplaceToHideSaleTotal(XWGrid grid, params string[] columns)
        {
            // Does nothing when the operator holds limit 846. Otherwise each listed column that is
            // an XWNumberColumn gets the per-cell DoGetDisplayTextSaleTotal handler, other column
            // types are skipped, and expressions are disabled for the whole grid.
            if (LimitUtils.Limit(846, OperatorLimit.Has)) return;
            foreach (string columnName in columns)
            {
                var column = grid.FindColumn(columnName) as XWNumberColumn;
                if (column != null)
                {
                    column.GetDisplayText += DoGetDisplayTextSaleTotal;
                }
            }
            grid.AllowExpression = false;//不允许合计
        }
        /// <summary>
        /// 销售账户权限不足  某种vchtype的合计行进行隐藏 回调事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void DoGetDisplayTextSaleTotal(object sender, ColumnGetDisplayTextEventArgs e)
        {
            // Runs for each displayed cell; a missing vchtype counts as 0. When
            // VchTypeHelper.SaleTotalDisplayVchtypes accepts the row's type and limit 846 is
            // missing, the cell shows *** and the column footer is also set to ***. The footer is
            // not reset here, so one matching row masks the footer for good. The limit is checked
            // again here, so attaching this handler without ReplaceToHideSaleTotal's guard still
            // masks only for operators lacking 846.
            IHashObject rowData = (IHashObject)e.RowData;
            if (rowData == null) return;
            VchType vchtype = (VchType)rowData.GetValue<int>("vchtype",0);
            bool isChange = VchTypeHelper.SaleTotalDisplayVchtypes(vchtype);
            if (isChange)
            {
                if (!LimitUtils.Limit(846, OperatorLimit.Has))
                {
                    e.Text = "***";
                    (sender as XWNumberColumn).FooterReplaceText = "***";
                }
            }

        }

        /// <summary>
        /// 成本账户权限不足  某种vchtype的合计行进行隐藏
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="columns"></param>
        public static void ReplaceToHideCostTotal(XWGrid grid, params string[] columns)
        {
            // Cost counterpart of ReplaceToHideSaleTotal: it is keyed on limit 403 and attaches
            // DoGetDisplayTextCostTotal.
            if (LimitUtils.Limit(403, OperatorLimit.Has)) return;
            foreach (string columnName in columns)
            {
                var column = grid.FindColumn(columnName) as XWNumberColumn;
                if (column != null)
                {
                   column.GetDisplayText += DoGetDisplayTextCostTotal;          
                }
            }
            grid.AllowExpression = false;//不允许合计
        }
        /// <summary>
        ///成本账户权限不足  某种vchtype的合计行进行隐藏 回调事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void DoGetDisplayTextCostTotal(object sender, ColumnGetDisplayTextEventArgs e)
        {
            // Masks cells whose row vchtype is in this fixed list when limit 403 is missing. The
            // list is rebuilt for every cell, and as in the sale handler the footer is switched to
            // *** and not reset.
            IList<VchType> list = new List<VchType>() { VchType.BARTER, VchType.BARTERMOVE, VchType.BOUINCOME, VchType.CHECK, VchType.COMMISSION, VchType.COSTADJ, VchType.COSTMODI, VchType.COSTPRICE, VchType.DAMGE, VchType.DAMGECUR, VchType.DAMGEEXP, VchType.DAMGELOSS, VchType.EXCHANGE, VchType.ALLOTMIX, VchType.ALLOTOUT, VchType.ALLOTOUTMIX, VchType.ALLOTIN, VchType.ALLOTINMIX, VchType.MOVEOUT, VchType.MOVEIN, VchType.PRICEADJUST, VchType.STOCKBAL, VchType.GATHERING };
            IHashObject rowData = (IHashObject)e.RowData;
            if (rowData == null) return;
            VchType vchtype = (VchType)rowData.GetValue<int>("vchtype",0);
            if (list.Contains(vchtype))
            {
                if (!LimitUtils.Limit(403, OperatorLimit.Has))
                {
                    e.Text = "***";
                    (sender as XWNumberColumn).FooterReplaceText = "***";
                }
            }
        }

        /// <summary>
        /// 权限账户权限不足  某种vchtype的单价列进行隐藏
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="columns"></param>
        public static void ReplaceToHide(XWGrid grid, params string[] columns)
        {
            // Attaches the combined handler when either limit 403 or limit 846 is missing. The
            // handler decides for each row which limit applies.
            if (!(LimitUtils.Limit(403, OperatorLimit.Has) &&
                LimitUtils.Limit(846, OperatorLimit.Has)))
            {
                foreach (string columnName in columns)
                {
                    var column = grid.FindColumn(columnName) as XWNumberColumn;
                    if (column != null)
                    {
                        column.GetDisplayText += DoGetDisplayText;
                    }
                    
                }
                grid.AllowExpression = false;//不允许合计
            }
        }

        /// <summary>
        /// 权限账户权限不足  某种vchtype的单价列进行隐藏 回调事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void DoGetDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            // Uses the cost list plus SALEORDER and PRODUCE. A cell is masked when its type is in
            // that list and limit 403 is missing, or when SaleTotalDisplayVchtypes accepts the
            // type and limit 846 is missing. For example, an operator holding 403 but not 846 sees
            // a COSTADJ row unmasked, unless SaleTotalDisplayVchtypes also accepts COSTADJ.
            IList<VchType> list = new List<VchType>() { VchType.BARTER, VchType.BARTERMOVE, VchType.BOUINCOME, VchType.CHECK, VchType.COMMISSION, VchType.COSTADJ, VchType.COSTMODI, VchType.COSTPRICE, VchType.DAMGE, VchType.DAMGECUR, VchType.DAMGEEXP, VchType.DAMGELOSS, VchType.EXCHANGE, VchType.ALLOTMIX, VchType.ALLOTOUT, VchType.ALLOTOUTMIX, VchType.ALLOTIN, VchType.ALLOTINMIX, VchType.MOVEOUT, VchType.MOVEIN, VchType.PRICEADJUST, VchType.STOCKBAL, VchType.GATHERING, VchType.SALEORDER, VchType.PRODUCE };
            IHashObject rowData = (IHashObject)e.RowData;
            if (rowData == null) return;
            VchType vchtype = (VchType)rowData.GetValue<int>("vchtype",0);
            if ((list.Contains(vchtype) && !LimitUtils.Limit(403, OperatorLimit.Has))
                || (VchTypeHelper.SaleTotalDisplayVchtypes(vchtype) && !LimitUtils.Limit(846, OperatorLimit.Has)))
            {
                e.Text = "***";
                (sender as XWNumberColumn).FooterReplaceText = "***";
            }
        }


        /// <summary>
        /// Wires drill-down navigation for a form in a fixed order. The row double-click and tree
        /// click handlers set the parent id, and Back(form) handles the Close button in its 返回
        /// state. After every data bind the button caption is recomputed, using the top-id rules
        /// when isHsaTop is true. With a top id, RefreshTree runs last to save "serachid" and
        /// "temptypeid", which IsShowBackHasTopId compares against. Every call adds fresh
        /// subscriptions. The lambda captures the isHsaTop parameter itself, while _isHsaTop is the
        /// static copy that Back(form) reads.
        /// </summary>
        public static void ForBack(ReportBasePageForm form,bool isHsaTop=false,string serachid="",string temptypeid="")
        {
            GetRowDoubleClickId(form);
            GetTreeClickId(form);
            Back(form);
            _isHsaTop=isHsaTop;
            form.Grid.AfterDataBind += (serder, e) =>
            {
                if (isHsaTop)
                {
                    IsShowBackHasTopId(form);
                }
                else
                {
                    IsShowBack(form);
                } 
            };
            if (isHsaTop)
            {
                RefreshTree(form,true,serachid,temptypeid);
            }
        }

        /// <summary>
        /// Acts on a Close click only when the caption lacks 关闭. It moves one level up: the current
        /// parent id is saved as "parentid" and shortened by five characters, so "0000100002"
        /// becomes "00001", and any id of five characters or fewer becomes "00000". The delegate
        /// receives PageParams with the page size and returns the row and page holding the level
        /// just left. That page is then reloaded and the row selected through SelectOldIndex.
        /// </summary>
        public static void Back(ReportBasePageForm form,GoBack goBack)
        {
           form.Close.Click += (serder1, e1) =>
           {
               if(!form.Close.Text.Contains("关闭"))
               {
                string parentId = form.PageParams.GetValue<string>(form.Grid.ParentIdParam);
                form.PageParams["parentid"] = parentId;
                form.PageParams[form.Grid.ParentIdParam] = parentId.Length > 5 ? parentId.Substring(0, parentId.Length - 5) : "00000";
                form.PageParams["pagesize"] = form.Grid.Pager.PageSize;
                IHashObject result = goBack.Invoke(form.PageParams);
                int rowindex = result.GetValue<int>("rows");
                int pageindex = result.GetValue<int>("pages");
                form.Grid.Pager.RefreshPage(form.PageParams, pageindex, new Action(() =>
                {
                    ReportCommon.SelectOldIndex(form.Grid, rowindex);
                }));
               }
            };
        }


        /// <summary>
        /// Back without a delegate, using the same five-character step up. For the reload,
        /// "hhtypeid" holds the level being left, "hhtypename" the grid's type id field name, and
        /// "hhback" is true. The completion callback removes "hhback" so later refreshes do not
        /// carry it. It then selects the row whose type id (Grid.Typeid, or TypeIdField when that
        /// is empty) equals the level just left, or row 0 when none matches. An empty reload only
        /// recomputes the Close caption and returns.
        /// </summary>
        public static void Back(ReportBasePageForm form)
        {
            form.Close.Click += (serder1, e1) =>
            {
                if(!form.Close.Text.Contains("关闭"))
                {
                string parentId = FormatData.GetHashObject<string>(form.PageParams, form.Grid.ParentIdParam, "00000");
                // A missing parent id reads as "00000", which stays "00000" after the step up.
                form.PageParams[form.Grid.ParentIdParam] = parentId.Length > 5 ? parentId.Substring(0, parentId.Length - 5) : "00000";
                form.PageParams["hhtypeid"] = parentId;
                form.PageParams["hhtypename"] = form.Grid.TypeIdField;
                form.PageParams["hhback"] = true;
                form.Grid.Pager.Refresh(form.PageParams, new Action(() =>
                {
                    form.PageParams.Remove("hhback");
                    int rowindex = 0;
                    IList list = form.Grid.DataSource;
                    if (list == null || list.Count == 0)
                    {
                        if (_isHsaTop)
                        {
                            IsShowBack(form);
                        }
                        else
                        {
                            IsShowBackHasTopId(form);
                        }
                        return;
                    }
                    for (int i = 0; i < list.Count; i++)
                    {
                        IHashObject obj = (IHashObject)list[i];
                        string typeid = string.IsNullOrEmpty(form.Grid.Typeid) ? form.Grid.TypeIdField : form.Grid.Typeid;
                        string temp = obj.GetValue<string>(typeid);

                        if (temp == parentId)
                        {
                            rowindex = i;
                            break;
                        }
                    }
                    form.Grid.SelectedRowIndex = rowindex;
                }));
               }
            };
        }
        /// <summary>
        /// Leaves the caption unchanged in tree mode or when "flag" is non-zero. Otherwise the
        /// button reads 返回(C) whenever the parent id is neither empty nor "00000" (for example
        /// "00001"), and 关闭(C) at the root. The Back handlers act only when the caption lacks 关闭.
        /// </summary>
        public static void IsShowBack(ReportBasePageForm form)
        {
            if (form.PageParams.GetValue<TreeOrList>("treeOrList", TreeOrList.List) == TreeOrList.Tree)
            {
                return;
            }
            if (form.PageParams.GetValue<int>("flag", 0) != 0)
            {
                return;
            }
            string id = FormatData.GetHashObject<string>(form.PageParams, form.Grid.ParentIdParam, "00000");
            bool isShow = id != "" && id != "00000";
            form.Close.Text = isShow ? "返回(C)" : "关闭(C)";
     
        }

        /// <summary>
        /// Variant for pages with a top id. Empty values of the parent id and "temptypeid" are
        /// treated as "00000". The button reads 返回(C) only when the parent id differs from the
        /// saved top and is not the root. For example, with temptypeid "00001", parent "00001"
        /// gives 关闭(C) and parent "0000100003" gives 返回(C).
        /// </summary>
        public static void IsShowBackHasTopId(ReportBasePageForm form)
        {
            if (form.PageParams.GetValue<TreeOrList>("treeOrList", TreeOrList.List) == TreeOrList.Tree)
            {
                return;
            }
            if (form.PageParams.GetValue<int>("flag", 0) != 0)
            {
                return;
            }
            string id = form.PageParams.GetValue<string>(form.Grid.ParentIdParam, "00000");
            string temp = form.PageParams.GetValue<string>("temptypeid", "00000");
            id = string.IsNullOrEmpty(id) ? "00000" : id;
            temp = temp == "" ? "00000" : temp;
            bool isShow = id != temp && (id != "00000" && id!="");
            form.Close.Text = isShow ? "返回(C)" : "关闭(C)";

        }
        public static void GetGoBack(ReportBasePageForm form, string typeid)
        {
        }

        /// <summary>
        /// With flag 0, compares the length of the first grid row's typeid value with the same key
        /// in PageParams. Rows at a deeper level, such as "0000100002" against "00001", switch the
        /// button to 返回(C). An empty grid leaves the caption unchanged.
        /// </summary>
        public static void IsShowBackForWave(ReportBasePageForm form, string typeid)
        {
            if (form.PageParams.GetValue<int>("flag", 0) == 0)
            {
                IList list = (form.FindControl<XWGrid>("Grid")).SaveData();
                if (list.Count <= 0) return;
                IHashObject rowData = (IHashObject)list[0];
                bool isShow = rowData[typeid].ToString().Length > form.PageParams.GetValue<string>(typeid).Length;
                form.Close.Text = isShow ? "返回(C)" : "关闭(C)";
            }
        }

        /// <summary>
        /// Ignores "flag" and looks only at the first grid row. An id longer than five characters
        /// means the rows are below the top level, so the button reads 返回(C).
        /// </summary>
        public static void IsShowBackPrevLayer(ReportBasePageForm form, string typeid)
        {
            IList list = (form.FindControl<XWGrid>("Grid")).SaveData();
            if (list.Count <= 0) return;
            IHashObject rowData = (IHashObject)list[0];
            bool isShow = rowData[typeid].ToString().Length >5;//全部是5个位
            form.Close.Text = isShow ? "返回(C)" : "关闭(C)";
        }

        /// <summary>
        /// When the caption lacks 关闭, a Close click steps the grid up one level through
        /// Grid.PrevLayer. When the caption contains 关闭, the handler does nothing.
        /// </summary>
        public static void GoBackPrevLayer(ReportBasePageForm form, string typeid)
        {
            form.Close.Click += (serder1, e1) =>
            {
                if (!form.Close.Text.Contains("关闭"))
                {
                    form.Grid.PrevLayer();
                }
            };
        }

        /// <summary>
        /// Shows the side tree only when both isShow and SysCon.DirBoard hold. Widths come from the
        /// host size. With the tree, a 1200-wide host and a 200-wide tree give a 950-wide grid, and
        /// the tree height follows the grid. Without the tree, the grid is 1170 wide.
        /// </summary>
        public static void IsShowBoard(ReportBasePageForm form, bool isShow)
        {
            isShow = isShow && SysCon.DirBoard;//判断看板是否显示
            form.BaseInfoTreeView.IsVisible = isShow;
            form.BaseInfoTreeSpacer.IsVisible = isShow;
            if (isShow)
            {
                form.Grid.Width = UIUtils.ApplicationHostSize.Width - form.BaseInfoTreeView.Width-50;
                form.BaseInfoTreeView.Height = form.Grid.Height;
            }
            else
            {
                form.Grid.Width = UIUtils.ApplicationHostSize.Width - 30;
            }
        }
        /// <summary>
        /// Hides the side tree for TypeMode NoTree or Has, and for the tree layout. When "flag"
        /// exists, flag 1 means tree layout; otherwise treeOrList decides. In other cases the first
        /// five characters of typeid name the cache table ("ptypeid" gives "ptype"). The tree is
        /// then shown unless the id stored under typeid is a leaf. typeid must have at least five
        /// characters.
        /// </summary>
        public static void IsTreeHide(ReportBasePageForm form, string typeid)
        {
            if (form.PageParams.GetValue<TypeMode>("typeMode") == TypeMode.NoTree || form.PageParams.GetValue<TypeMode>("typeMode") == TypeMode.Has)
            {
                IsShowBoard(form, false);
                return;
            }
            bool flag = form.PageParams.ContainsKey("flag") ? form.PageParams.GetValue<int>("flag", 0) == 1 ? true : false : form.PageParams.GetValue<TreeOrList>("treeOrList", TreeOrList.List) == TreeOrList.Tree ? true : false;
            if (flag)
            {
                IsShowBoard(form, false);
                return;
            }
            bool isShowBoard = IsChildId(typeid.Substring(0, 5), form.PageParams.GetValue<string>(typeid));
            IsShowBoard(form, !isShowBoard);
        }

        /// <summary>
        /// A leaf is any id other than "00000" whose cached sonnum is 0. Convert.ToInt32 turns a
        /// null cache value into 0, so an id missing from the cache also counts as a leaf.
        /// </summary>
        public static bool IsChildId(string type, string typeid)
        {
            int sonnum = Convert.ToInt32(AppUtilsClient.GetBaseInfoCacheKeyValue(type, typeid, "sonnum"));
            return typeid != "00000" && sonnum == 0;
        }

        /// <summary>
        /// Adds a 过滤 drop-down named "Filter" to the form's controls and to ThirdRight. A change
        /// writes the selected index into PageParams["filter"]; the index matches the item values
        /// 0, 1 and 2 because the items are added in that order. It then reloads the same page,
        /// restores the selected row and refocuses the drop-down.
        /// </summary>
        public static void GetFilter(ReportBasePageForm form)
        {
            #region 过滤

            DropDownEdit filter = new DropDownEdit();
            filter.Label = "过滤";
            filter.Name = "Filter";
            filter.SelectedIndex = 0;
            filter.DropDownStyle = DropDownStyle.DropDownList;
            filter.Change += (sender, e) =>
            {
                int index = form.FindControl<DropDownEdit>("Filter").SelectedIndex;
                form.PageParams["filter"] = index;
                int rowindex = form.Grid.SelectedRowIndex;
                int pageindex = form.Grid.Pager.PageIndex;
                form.Grid.Pager.RefreshPage(form.PageParams, pageindex, new Action(() =>
                {
                    ReportCommon.SelectOldIndex(form.Grid, rowindex);
                    form.FindControl<DropDownEdit>("Filter").Focus();
                }));
            };
            ListItem filter1 = new ListItem();
            filter1.Text = "显示所有";
            filter1.Value = 0;

            ListItem filter2 = new ListItem();
            filter2.Text = "显示大于0";
            filter2.Value = 1;

            ListItem filter3 = new ListItem();
            filter3.Text = "显示等于0";
            filter3.Value = 2;
            filter.Items.Add(filter1);
            filter.Items.Add(filter2);
            filter.Items.Add(filter3);

            form.Controls.Add(filter);
            form.ThirdRight.Items.Add(filter);
            #endregion
        }

        /// <summary>
        /// Adds a "BuyType" drop-down whose labels use 进货 or 销售 depending on isBuyMode. The
        /// selected index goes to PageParams["incltax"]: 0 for all, 1 for 含税 and 2 for 不含税. It then
        /// does the same page reload and row restore as GetFilter.
        /// </summary>
        public static void GetBuyType(ReportBasePageForm form,bool isBuyMode)
        {
            #region 数量统计方式

            string title = isBuyMode ? "进货" : "销售";
            DropDownEdit checkType = new DropDownEdit();
            checkType.Label = title + "类型";
            checkType.Name = "BuyType";
            checkType.SelectedIndex = 0;
            checkType.DropDownStyle = DropDownStyle.DropDownList;
            checkType.Change += (serder, e) =>
            {
                form.PageParams["incltax"] = form.FindControl<DropDownEdit>("BuyType").SelectedIndex;
                int rowindex = form.Grid.SelectedRowIndex;
                int pageindex = form.Grid.Pager.PageIndex;
                form.Grid.Pager.RefreshPage(form.PageParams, pageindex, new Action(() =>
                {
                    ReportCommon.SelectOldIndex(form.Grid, rowindex);
                    form.FindControl<DropDownEdit>("BuyType").Focus();
                }));
            };
            ListItem checkType1 = new ListItem();
            checkType1.Text = "所有" + title;
            checkType1.Value = 0;

            ListItem checkType2 = new ListItem();
            checkType2.Text = "含税" + title;
            checkType2.Value = 1;

            ListItem checkType3 = new ListItem();
            checkType3.Text = "不含税" + title;
            checkType3.Value = 2;
            checkType.Items.Add(checkType1);
            checkType.Items.Add(checkType2);
            checkType.Items.Add(checkType3);

            form.Controls.Add(checkType);
            form.ThirdRight.Items.Add(checkType);
            #endregion
        }

        /// <summary>
        /// Two-item variant of GetFilter. The item values are "All" and "F", but
        /// PageParams["filter"] receives the selected index, 0 or 1. It uses the control name
        /// "Filter", as GetFilter does. A non-empty allText replaces the first item's text.
        /// </summary>
        public static void ReadFilter(ReportBasePageForm form, string allText = "")
        {
            #region 过滤红冲单据
            DropDownEdit filter = new DropDownEdit();
            filter.Label = "过滤红冲";
            filter.Name = "Filter";
            filter.SelectedIndex = 0;
            filter.DropDownStyle = DropDownStyle.DropDownList;
            filter.Change += (sender1, e1) =>
            {
                int index = form.FindControl<DropDownEdit>("Filter").SelectedIndex;
                form.PageParams["filter"] = index;
                int rowindex = form.Grid.SelectedRowIndex;
                int pageindex = form.Grid.Pager.PageIndex;
                form.Grid.Pager.RefreshPage(form.PageParams, pageindex, new Action(() =>
                {
                    ReportCommon.SelectOldIndex(form.Grid, rowindex);
                    form.FindControl<DropDownEdit>("Filter").Focus();
                }));
            };
            ListItem filter1 = new ListItem();
            filter1.Text = allText == "" ? "显示所有" : allText;
            filter1.Value = "All";

            ListItem filter3 = new ListItem();
            filter3.Text = "不显示红冲单据";
            filter3.Value = "F";

            filter.Items.Add(filter1);
            filter.Items.Add(filter3);

            form.Controls.Add(filter);
            form.ThirdRight.Items.Add(filter);
            #endregion
        }

        public static void GetAmountStatist(ReportBasePageForm form)
        {
            #region 金额统计方式

            DropDownEdit checkType = new DropDownEdit();
            checkType.Label = "金额统计方式:";
            checkType.Name = "AmountStatist";
            checkType.SelectedIndex = 0;
            checkType.DropDownStyle = DropDownStyle.DropDownList;
            checkType.Change += (serder, e) =>
            {
                // The index is inverted into "pricemode": index 0 (税后金额) stores 1 and index 1
                // (税前金额) stores 0, matching the items' Value fields.
                form.PageParams["pricemode"] = form.FindControl<DropDownEdit>("AmountStatist").SelectedIndex == 0 ? 1 : 0;
                int rowindex = form.Grid.SelectedRowIndex;
                int pageindex = form.Grid.Pager.PageIndex;
                form.Grid.Pager.RefreshPage(form.PageParams, pageindex, new Action(() =>
                {
                    ReportCommon.SelectOldIndex(form.Grid, rowindex);
                    form.FindControl<DropDownEdit>("AmountStatist").Focus();
                }));
            };
            ListItem checkType1 = new ListItem();
            checkType1.Text = "税后金额";
            checkType1.Value = 1;

            ListItem checkType2 = new ListItem();
            checkType2.Text = "税前金额";
            checkType2.Value = 0;

            checkType.Items.Add(checkType1);
            checkType.Items.Add(checkType2);

            form.Controls.Add(checkType);
            form.ThirdRight.Items.Add(checkType);
            #endregion
        }

      
        #region 取对方商品编号
        /// <summary>
        /// 报表中的对方商品编号
        /// </summary>
        /// <param name="form"></param>
        public static void GetPUserCode(ReportBasePageForm form)
        {
            // Inserts a 23×21 switch button at the front of FirstRight. When the form prints, it
            // also adds a hidden print field 对方商品编号, bound to "pusercode", to the first print
            // item. The button toggles the product-code view through DoGetPUserCode, and a grid
            // reset re-syncs column visibility through DoAfterReset. Once the grid has loaded,
            // ptypeid_pusercode cannot be hidden by the user.
            AlsaLixageButton button = new AlsaLixageButton();
            button.Name = "CodeSwith";
            button.Width = 23;
            button.Height = 21;
            button.Image = "Images/common/ptypechange.png";
            button.UrlKind = UrlKind.Relative;
            button.Hint = "商品编号切换";
            if (form.PrintReport != null)
            {
                ReportField reportField = new ReportField();
                reportField.FieldName = "对方商品编号";
                reportField.DataField = "pusercode";
                reportField.IsVisible = false;
                form.PrintReport.Items[0].Fields.Add(reportField);
            }
            button.Click += (sender, e) =>
{
    DoGetPUserCode(form);
};

            form.Controls.Add(button);
            form.FirstRight.Items.Insert(0, button);

            form.Grid.AfterReset += (sender, e) =>
            {
                DoAfterReset(form);
            };
            form.Grid.Loaded += (s, e) =>
            {
                Column column = form.Grid.FindColumn("ptypeid_pusercode");
                if (column != null)
                {
                    column.AllowHide = false;
                }
            };
        }
        /// <summary>
        /// 重置表格时运行
        /// </summary>
        /// <param name="form"></param>
        public static void DoAfterReset(ReportBasePageForm form)
        {
            IsGetUserCode(form);
        }
        public static void DoGetPUserCode(ReportBasePageForm form)
        {

            // Toggles "preecode". The grid must not be merged, grouped or have frozen columns.
            // Unless the title is 往来对账 or SysCon.GatheringBtype is on, btypeid must be a leaf.
            // Each failing check goes to UIUtils.CheckError with its message. Turning the view on
            // adds a hidden 商品编号 print field bound to ptypeid_pusercode (if none has that name),
            // disables the pusercode sub-field on the product column, hides ptypeid_pusercode and
            // shows pusercode. Turning it off reverses the columns. Either way, the rows are then
            // re-fetched through GetPUserCodeData.
            bool isSwith = !form.PageParams.GetValue<bool>("preecode", false);
            XWGridState state = form.Grid.XWGridState;
            UIUtils.CheckError(state == XWGridState.merge, "合并状态时，不能使用商品多套编号。");
            UIUtils.CheckError(state == XWGridState.group, "分组状态时，不能使用商品多套编号。");
            UIUtils.CheckError(form.Grid.FrozenColumnCount > 0, "列锁定时，不能使用商品多套编号。");
            if (form.Title != "往来对账" && !SysCon.GatheringBtype)
            {
                UIUtils.CheckError(!IsChildId(form.PageParams.GetValue<string>("btypeid", "00000")), "只有选择某一往来单位时，才能使用商品多套编号查询功能，请重新选择。");
            }
            if (isSwith)
            {
                if (form.PrintReport != null)
                {
                    bool isAdd = true;
                    foreach (ReportField textBox in (form.PrintReport.Items[0] as ReportFields).Fields)
                    {
                        if (textBox.FieldName == "商品编号")
                        {
                            isAdd = false;
                        }
                    }
                    if (isAdd)
                    {
                        ReportField reportField = new ReportField();
                        reportField.FieldName = "商品编号";
                        reportField.DataField = "ptypeid_pusercode";
                        reportField.IsVisible = false;
                        form.PrintReport.Items[0].Fields.Add(reportField);
                    }
                }
                (form.Grid.Columns["$ptype$ptypeid"] as XWBaseInfoColumn).DisableFields = "pusercode";
                if (form.Grid.FindColumn("ptypeid_pusercode") != null)
                {
                    form.Grid.FindColumn("ptypeid_pusercode").IsVisible = false;
                }
                if (form.Grid.FindColumn("pusercode") != null)
                {
                    form.Grid.FindColumn("pusercode").IsVisible = true;
                }
                form.PageParams["preecode"] = true;
            }
            else
            {

                (form.Grid.Columns["$ptype$ptypeid"] as XWBaseInfoColumn).DisableFields = "";
                if (form.Grid.FindColumn("ptypeid_pusercode") != null)
                {
                    form.Grid.FindColumn("ptypeid_pusercode").IsVisible = true;
                }
                if (form.Grid.FindColumn("pusercode") != null)
                {
                    form.Grid.FindColumn("pusercode").IsVisible = false;
                }
                form.PageParams["preecode"] = false;
            }
            GetPUserCodeData(form);
        }
        /// <summary>
        /// Sends the page parameters, the grid's current rows, and whether gathering-unit mode
        /// applies (title 往来对账 with GatheringBtype on). The asynchronous reply replaces rows by
        /// position: result row i overwrites grid row i.
        /// </summary>
        private static void GetPUserCodeData(ReportBasePageForm form)
        {
            IList rows = form.Grid.SaveData();
            ReportCommonServiceProxy service = new ReportCommonServiceProxy();
            service.GetUserCode(form.PageParams, rows, (form.Title == "往来对账"&&SysCon.GatheringBtype),
                (result) =>
                {
                    for (int i = 0; i < result.Count; i++)
                    {
                        form.Grid.ModifyRowData(i, result[i], true);
                    }
                }
                );
        }
        /// <summary>
        /// 看是否需要隐藏列
        /// </summary>
        /// <param name="form"></param>
        public static void IsGetUserCode(ReportBasePageForm form)
        {
            // Re-applies the code view after a reset. When the unit under btypeid (gatherbtypeid
            // in gathering mode) is a leaf and "preecode" is true, a hidden pusercode column is
            // shown again. Otherwise a visible pusercode column is switched back to the normal
            // product code and "preecode" is cleared. Only columns change; no data is re-fetched.
            bool isVisible = form.Grid.FindColumn("pusercode") != null && form.Grid.FindColumn("pusercode").IsVisible;
            string Typeid = form.Title == "往来对账" && SysCon.GatheringBtype ? "gatherbtypeid" : "btypeid";
            if (IsChildId(form.PageParams.GetValue<string>(Typeid, "00000")) && form.PageParams.GetValue<bool>("preecode", false))
            {
                if (!isVisible)
                {
                    (form.Grid.Columns["$ptype$ptypeid"] as XWBaseInfoColumn).DisableFields = "pusercode";
                    if (form.Grid.FindColumn("ptypeid_pusercode") != null)
                    {
                        form.Grid.FindColumn("ptypeid_pusercode").IsVisible = false;
                    }
                    if (form.Grid.FindColumn("pusercode") != null)
                    {
                        form.Grid.FindColumn("pusercode").IsVisible = true;
                    }
                    form.PageParams["preecode"] = true;
                    return;
                }
            }
            else
            {
                if (isVisible)
                {
                    (form.Grid.Columns["$ptype$ptypeid"] as XWBaseInfoColumn).DisableFields = "";
                    if (form.Grid.FindColumn("ptypeid_pusercode") != null)
                    {
                        form.Grid.FindColumn("ptypeid_pusercode").IsVisible = true;
                    }
                    if (form.Grid.FindColumn("pusercode") != null)
                    {
                        form.Grid.FindColumn("pusercode").IsVisible = false;
                    }
                    form.PageParams["preecode"] = false;
                }
            }
        }
        /// <summary>
        /// 报表中的对方商品编号
        /// </summary>
        /// <param name="form"></param>
        public static void GetPUserCode(BaseReportBasePageForm form)
        {
            // Counterpart for BaseReportBasePageForm. The button is appended to the end of
            // FirstRight rather than inserted first, and no Loaded handler locks
            // ptypeid_pusercode.
            AlsaLixageButton button = new AlsaLixageButton();
            button.Name = "CodeSwith";
            button.Width = 23;
            button.Height = 21;
            button.Image = "Images/common/ptypechange.png";
            button.UrlKind = UrlKind.Relative;
            button.Hint = "商品编号切换";
            if (form.PrintReport != null)
            {
                ReportField reportField = new ReportField();
                reportField.FieldName = "对方商品编号";
                reportField.DataField = "pusercode";
                reportField.IsVisible = false;
                form.PrintReport.Items[0].Fields.Add(reportField);
            }
            //设置多套编号按钮的单击事件
            button.Click += (sender, e) =>
            {
                DoGetPUserCode(form);
            };

            form.Controls.Add(button);
            form.FirstRight.Items.Add(button);

            //表格重置后的处理

            form.Grid.AfterReset += (sender, e) =>
            {
                DoAfterReset(form);
            };
        }
        /// <summary>
        /// 重置表格时运行
        /// </summary>
        /// <param name="form"></param>
        public static void DoAfterReset(BaseReportBasePageForm form)
        {
            IsGetUserCode(form);
        }

        /// <summary>
        /// Same checks and toggling as the ReportBasePageForm overload, applied to a
        /// BaseReportBasePageForm.
        /// </summary>
        public static void DoGetPUserCode(BaseReportBasePageForm form)
        {

            bool isSwith = !form.PageParams.GetValue<bool>("preecode", false);
            XWGridState state = form.Grid.XWGridState;
            UIUtils.CheckError(state == XWGridState.merge, "合并状态时，不能使用商品多套编号。");
            UIUtils.CheckError(state == XWGridState.group, "分组状态时，不能使用商品多套编号。");
            UIUtils.CheckError(form.Grid.FrozenColumnCount > 0, "列锁定时，不能使用商品多套编号。");
            if (form.Title != "往来对账" && !SysCon.GatheringBtype)
            {
                UIUtils.CheckError(!IsChildId(form.PageParams.GetValue<string>("btypeid", "00000")), "只有选择某一往来单位时，才能使用商品多套编号查询功能，请重新选择。");
            }
            if (isSwith)
            {
                if (form.PrintReport != null)
                {
                    bool isAdd = true;
                    foreach (ReportField textBox in (form.PrintReport.Items[0] as ReportFields).Fields)
                    {
                        if (textBox.FieldName == "商品编号")
                        {
                            isAdd = false;
                        }
                    }
                    if (isAdd)
                    {
                        ReportField reportField = new ReportField();
                        reportField.FieldName = "商品编号";
                        reportField.DataField = "ptypeid_pusercode";
                        reportField.IsVisible = false;
                        form.PrintReport.Items[0].Fields.Add(reportField);
                    }
                }
                (form.Grid.Columns["$ptype$ptypeid"] as XWBaseInfoColumn).DisableFields = "pusercode";
                if (form.Grid.FindColumn("ptypeid_pusercode") != null)
                {
                    form.Grid.FindColumn("ptypeid_pusercode").IsVisible = false;
                }
                if (form.Grid.FindColumn("pusercode") != null)
                {
                    form.Grid.FindColumn("pusercode").IsVisible = true;
                }
                form.PageParams["preecode"] = true;
            }
            else
            {
               (form.Grid.Columns["$ptype$ptypeid"] as XWBaseInfoColumn).DisableFields = "";
                if(form.Grid.FindColumn("ptypeid_pusercode")!=null)
                {
                    form.Grid.FindColumn("ptypeid_pusercode").IsVisible = true;
                }
                if (form.Grid.FindColumn("pusercode") != null)
                {
                    form.Grid.FindColumn("pusercode").IsVisible = false;
                }
                form.PageParams["preecode"] = false;
            }
            GetPUserCodeData(form);
        }
        /// <summary>
        /// Same position-by-position write-back as the ReportBasePageForm overload.
        /// </summary>
        private static void GetPUserCodeData(BaseReportBasePageForm form)
        {
            IList rows = form.Grid.SaveData();
            ReportCommonServiceProxy service = new ReportCommonServiceProxy();
            service.GetUserCode(form.PageParams, rows, (form.Title == "往来对账" && SysCon.GatheringBtype),
                (result) =>
                {
                    for (int i = 0; i < result.Count; i++)
                    {
                        form.Grid.ModifyRowData(i, result[i], true);
                    }
                }
                );
        }
        /// <summary>
        /// 看是否需要隐藏列
        /// </summary>
        /// <param name="form"></param>
        public static void IsGetUserCode(BaseReportBasePageForm form)
        {
            // Unlike the other overload, returns at once when the grid has no pusercode column.
            if (form.Grid.FindColumn("pusercode") == null)
                return;
            bool isVisible = form.Grid.FindColumn("pusercode").IsVisible;
            string Typeid = form.Title == "往来对账" && SysCon.GatheringBtype ? "gatherbtypeid" : "btypeid";
            if (IsChildId(form.PageParams.GetValue<string>(Typeid, "00000")) && form.PageParams.GetValue<bool>("preecode", false))
            {
                if (!isVisible)
                {
                    (form.Grid.Columns["$ptype$ptypeid"] as XWBaseInfoColumn).DisableFields = "pusercode";
                    if (form.Grid.FindColumn("ptypeid_pusercode") != null)
                    {
                        form.Grid.FindColumn("ptypeid_pusercode").IsVisible = false;
                    }
                    if (form.Grid.FindColumn("pusercode") != null)
                    {
                        form.Grid.FindColumn("pusercode").IsVisible = true;
                    }
                    form.PageParams["preecode"] = true;
                    return;
                }
            }
            else
            {
                if (isVisible)
                {
                    (form.Grid.Columns["$ptype$ptypeid"] as XWBaseInfoColumn).DisableFields = "";
                    if (form.Grid.FindColumn("ptypeid_pusercode") != null)
                    {
                        form.Grid.FindColumn("ptypeid_pusercode").IsVisible = true;
                    }
                    if (form.Grid.FindColumn("pusercode") != null)
                    {
                        form.Grid.FindColumn("pusercode").IsVisible = false;
                    }
                    form.PageParams["preecode"] = false;
                }
            }
        }
        #endregion


        /// <summary>
        /// Fills fieldName on every row with the unit-level value barcodename, as
        /// ClientBillUtils.GetUnitBaseInfo returns it for the row's ptypeid and the unit code read
        /// from ucodeName. Group rows and empty rows are not skipped.
        /// </summary>
        public static void GetGRIDUnitBarCode(object sender, string ucodeName = "ucode", string barcodename = "barcode",string fieldName = "barcode")
        {
            var grid = (sender as XWGrid);
            IList dataSource = grid.DataSource;

            foreach (IHashObject rowData in dataSource)
            {
                string ptypeid = rowData.GetValue<string>("ptypeid");
                int ucode = rowData.GetValue<int>(ucodeName);
                rowData[fieldName] = ClientBillUtils.GetUnitBaseInfo(barcodename,ptypeid,ucode);
            }
           
        }



        /// <summary>
        /// Same leaf test as IsChildId(type, typeid), fixed to the "btype" cache table.
        /// </summary>
        public static bool IsChildId(string btypeid)
        {
            int sonnum = Convert.ToInt32(AppUtilsClient.GetBaseInfoCacheKeyValue("btype", btypeid, "sonnum"));
            return btypeid != "00000" && sonnum == 0;
        }

        /// <summary>
        /// Returns "" for null. "0000100002" gives "00001", while a five-character id such as
        /// "00001" gives "" rather than the root. "00000", "" and ids shorter than five characters
        /// come back unchanged.
        /// </summary>
        public static string GetSzTypeId(string typeid)
        {
            if (typeid == null)
            {
                return "";
            }
            string szTypeId = typeid;
            // Ids other than empty and the root "00000" that have at least five characters lose
            // their last five characters.
            if (typeid != "" && typeid != "00000" && typeid.Length >= 5)
            {
                szTypeId = typeid.Substring(0, typeid.Length - 5);
            }
            return szTypeId;
        }

        /// <summary>
        /// Turns one summary object into chart rows. Keys containing 数量 or 金额 are copied with their
        /// last two characters dropped, the length of either marker. So key "一月数量" with value 10
        /// becomes "一月" = 10 in the row titled 数量. Count yields the quantity row, Money the money
        /// row, and any other field both, quantity first.
        /// </summary>
        public static IList GetChartDataSource(IHashObject obj, CarpaClient.Report.ShowChartField field)
        {
            IList list = new ArrayList();
            if (field == CarpaClient.Report.ShowChartField.Count)
            {
                IHashObject objQty = new HashObject();
                objQty["title"] = "数量";
                foreach (string key in obj.Keys)
                {
                    if (key.Contains("数量"))
                    {
                        objQty[key.Substring(0, key.Length - 2)] = obj.GetValue<decimal>(key);
                    }
                }
                list.Add(objQty);
            }
            else if (field == CarpaClient.Report.ShowChartField.Money)
            {
                IHashObject objMoney = new HashObject();
                objMoney["title"] = "金额";
                foreach (string key in obj.Keys)
                {
                    if (key.Contains("金额"))
                    {
                        objMoney[key.Substring(0, key.Length - 2)] = obj.GetValue<decimal>(key);
                    }
                }
                list.Add(objMoney);
            }
            else
            {
                IHashObject objQty = new HashObject();
                objQty["title"] = "数量";
                foreach (string key in obj.Keys)
                {
                    if (key.Contains("数量"))
                    {
                        objQty[key.Substring(0, key.Length - 2)] = obj.GetValue<decimal>(key);
                    }
                }
                IHashObject objMoney = new HashObject();
                objMoney["title"] = "金额";
                foreach (string key in obj.Keys)
                {
                    if (key.Contains("金额"))
                    {
                        objMoney[key.Substring(0, key.Length - 2)] = obj.GetValue<decimal>(key);
                    }
                }
                list.Add(objQty);
                list.Add(objMoney);
            }
            return list;
        }

        /// <summary>
        /// 设置基础报表表格的Option
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="isHas"></param>
        public static void SetGridOptions(XWGrid grid,bool isHas)
        {
            // The three grouping-related allowances follow isHas in both directions. Export and
            // expressions are only ever switched off, for operators without limit 426 and limit
            // 441 respectively.
            grid.AllowDistributing = isHas;
            grid.AllowGrouping = isHas;
            grid.AllowCollapse = isHas;
            //导出权限控制
            if (!LimitUtils.Limit(426, OperatorLimit.Has))
            {
                grid.AllowExport = false;
            }
            //表达式权限
            if (!LimitUtils.Limit(441, OperatorLimit.Has))
            {
                grid.AllowExpression = false;
            }
        }

        /// <summary>
        /// Delegates entirely to SetFBBGridMenuFFH with the same arguments.
        /// </summary>
        public static void SetGridMenuFFH(XWGrid grid, bool shouldHave = false, bool hBActive = false)
        {
            SetFBBGridMenuFFH(grid, shouldHave, hBActive);
            return;
        }
        /// <summary>
        /// AllowDistributing is assigned twice and the second write wins, so distributing follows
        /// hBActive while grouping and collapse follow shouldHave. Export is switched off without
        /// limit 426; expressions are not touched.
        /// </summary>
        public static void SetFBBGridMenuFFH(XWGrid grid, bool shouldHave = false, bool hBActive = false)
        {
            grid.AllowDistributing = shouldHave;
            grid.AllowGrouping = shouldHave;
            grid.AllowCollapse = shouldHave;

            grid.AllowDistributing = hBActive;
            if (!LimitUtils.Limit(426, OperatorLimit.Has))
            {
                grid.AllowExport = false;
            }
        }

        /// <summary>
        /// Only mode 0 applies the export and expression limits; any other mode leaves the grid
        /// unchanged.
        /// </summary>
        public static void SetReportMode(XWGrid grid,int mode=0)
        {
            if(mode==0)
            {
                //导出权限控制
                if (!LimitUtils.Limit(426, OperatorLimit.Has))
                {
                    grid.AllowExport = false;
                }
                //表达式权限
                if (!LimitUtils.Limit(441, OperatorLimit.Has))
                {
                    grid.AllowExpression = false;
                }
            }
        }

        /// <summary>
        /// Parses value as a double, reading unparsable text as 0. flag 0 reports values at or
        /// beyond ±1,000,000,000 through CheckError. flag 1 clamps such values to ±999,999,999 and
        /// returns false. flag 2 returns true exactly when the value is out of that range. value is
        /// always rewritten from the parsed number: "abc" becomes "0", "12.50" becomes "12.5", and
        /// "1500000000" with flag 1 becomes "999999999" with a false result.
        /// </summary>
        public static Boolean CheekValue(ref string value,int flag)
        {
            int maxPrice = 1000000000;
            int minPrice = -1000000000;
            int maxQty = 999999999;
            int minQty = -999999999;
            Boolean isTrue = true;
            double tempValue=0;
            double.TryParse(value, out tempValue);

            if (flag == 0)
            {
                if (tempValue >= maxPrice || tempValue <= minPrice)
                {
                    UIUtils.CheckError(tempValue >= maxPrice || tempValue <= minPrice, string.Format("输入值范围必须在{0}和{1}之间", maxPrice, minPrice));
                }
            }
            else if (flag == 1)
            {
                if (tempValue >= maxPrice)
                {
                    tempValue = maxQty;
                    isTrue = false;
                }
                if (tempValue <= minPrice)
                {
                    tempValue = minQty;
                    isTrue = false;
                }                
            }
            else if (flag ==2)
            {
                isTrue = tempValue >= maxPrice || tempValue <= minPrice;
            }
            value = System.Convert.ToDecimal(tempValue).ToString();
            return isTrue;
        }

        /// <summary>
        /// Gets the parent id by dropping the last five characters, so "0000100002" gives "00001".
        /// An empty id, or one of five characters or fewer such as "00001", gives the root "00000".
        /// </summary>
        public static string GetParentId(string childrenId)
        {
            string parentId = childrenId == "" || childrenId.Length <= 5 ? "00000" : childrenId.Substring(0, childrenId.Length - 5);
            return parentId;
        }

        /// <summary>
        /// Returns true when ftypeid equals ctypeid or is one of its ancestors. Each step removes
        /// five characters and stops at "00000", so the loop always ends, and "00000" counts as an
        /// ancestor of every id. For example, "00001" against "000010000200003" climbs to
        /// "0000100002", then to "00001", and returns true.
        /// </summary>
        public static bool CheckIsChild(string ftypeid, string ctypeid)
        {
            string parent = "";
            if(ftypeid==ctypeid)
            {
                return true;
            }
            parent = ReportCommon.GetParentId(ctypeid);
            if (ftypeid == parent)
            {
                return true;
            }
            while (parent != "00000")
            {
                parent = ReportCommon.GetParentId(parent);
                if (ftypeid == parent)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Rewrites names in rows that have afullname and whose atypeid is one of two fixed account
        /// ids. Rows with usedtype 9 get an empty ausercode and the name 代付运费 (FREIGHT with feetype
        /// 2), 销售运费 (other FREIGHT) or 进货运费 (other vch types). Rows with usedtype 10 become 加工费.
        /// Otherwise, products whose cached ptypetype is "1" become 服务/劳务. Matching rows must hold
        /// atypeid and usedtype, and vchtype and feetype must be boxed int values for the casts.
        /// </summary>
        public static void WldzChangeFullname(XWGrid grid)
        {
            IList list = grid.DataSource;
            foreach (IDictionary<string, object> msg in list)
            {
                if (msg.ContainsKey("afullname"))
                {
                    if (msg["atypeid"].ToString() == "0000100001" || msg["atypeid"].ToString() == "0000500003")  //业务单位往来单位
                    {
                        if (msg["usedtype"].ToString() == "9")  //运输费
                        {
                            msg["ausercode"] = string.Empty;

                            if ((int)msg["vchtype"] == (int)VchType.FREIGHT)
                            {
                                if ((int)msg["feetype"] == 2)
                                {
                                    msg["afullname"] = "代付运费";
                                }
                                else
                                {
                                    msg["afullname"] = "销售运费";
                                }
                            }
                            else
                            {
                                msg["afullname"] = "进货运费";
                            }
                        }
                        else if (msg["usedtype"].ToString() == "10")      //加工费
                        {
                            msg["ausercode"] = string.Empty;
                            msg["afullname"] = "加工费";                            
                        }
                        else if (msg.ContainsKey("ptypeid") && AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", msg["ptypeid"].ToString(), "ptypetype").ToString() == "1")//服务或劳务
                        {
                            msg["ausercode"] = string.Empty;

                            msg["afullname"] = "服务/劳务";
                        }

                    }
                }
            }
        }

        public static int GetBillTypeByVchCode(int vchcode)
        {
            ReportCommonServiceProxy service = new ReportCommonServiceProxy();
            return service.GetBillTypeByVchCode(vchcode);
        }

        public static int GetBillBalanceModeByVchCode(int vchcode)
        {
            ReportCommonServiceProxy service = new ReportCommonServiceProxy();
            return service.GetBillBalanceModeByVchCode(vchcode);
        }

        /// <summary>
        /// After each row deletion, if the grid has fewer rows than DefaultRowCount, one blank row
        /// is effectively appended. A row is inserted before the last one, the old last row's data
        /// is moved into it, and the last row is cleared. With rows A, B, C and a default of 4, the
        /// insert gives A, B, new, C, and the writes give A, B, C, blank. If any step throws, the
        /// catch inserts a row at the same position instead. The selection is restored afterwards,
        /// and at most one row is added per deletion.
        /// </summary>
        public static void GridRowDeleted(XWGrid grid)
        {
            grid.RowDeleted += (sender, e) =>
            {
                int rowCount = grid.DefaultRowCount; //设置的底行行数
                int rowindex = grid.SelectedRowIndex;
                if (grid.RowCount < rowCount)
                {
                    try
                    {
                        IHashObject lastrow = grid.GetRowData(grid.RowCount - 1);
                        if (lastrow == null)
                        {
                            grid.InsertRowData(grid.RowCount - 1);
                        }
                        else
                        {
                            grid.InsertRowData(grid.RowCount - 1);
                            grid.ModifyRowData(grid.RowCount - 2, lastrow);
                            grid.ModifyRowData(grid.RowCount - 1, new HashObject());
                        }
                    }
                    catch
                    {
                        grid.InsertRowData(grid.RowCount - 1);
                    }
                }
                grid.SelectedRowIndex = rowindex;
            };
        }

        /// <summary>
        /// Runs the same padding step once, on demand, rather than from the RowDeleted event.
        /// </summary>
        public static void GridRowDeletedAddRow(XWGrid grid)
        {
            int rowCount = grid.DefaultRowCount; //设置的底行行数
            int rowindex = grid.SelectedRowIndex;
            if (grid.RowCount < rowCount)
            {
                try
                {
                    IHashObject lastrow = grid.GetRowData(grid.RowCount - 1);
                    if (lastrow == null)
                    {
                        grid.InsertRowData(grid.RowCount - 1);
                    }
                    else
                    {
                        grid.InsertRowData(grid.RowCount - 1);
                        grid.ModifyRowData(grid.RowCount - 2, lastrow);
                        grid.ModifyRowData(grid.RowCount - 1, new HashObject());
                    }
                }
                catch
                {
                    grid.InsertRowData(grid.RowCount - 1);
                }
            }
            grid.SelectedRowIndex = rowindex;
        }

        /// <summary>
        /// 设计器中会计期间的加载公用
        /// </summary>
        /// <param name="edit">设计器中的下拉编辑器</param>
        /// <param name="NoncePeriod">是否当前期间</param>
        /// <param name="IsAll">是否显示所有</param>
        /// <param name="ItemIndex">下拉编辑器中未显示所有时，当前设置的期间</param>
        public static void LoadPeriod(DropDownEdit edit, bool NoncePeriod = false, bool IsAll = true, int ItemIndex = 0)
        {

            // Fills the drop-down with the period names and the selected index the server returns
            // for the given options. A null reply clears the data source.
            ReportCommonServiceProxy serivice = new ReportCommonServiceProxy();
            IHashObject obj = serivice.LoadPeriod(NoncePeriod, IsAll, ItemIndex);
            if (obj != null)
            {
                edit.DataSource = obj.GetValue<List<string>>("data");
                edit.SelectedIndex = obj.GetValue<int>("index");
            }
            else
            {
                edit.DataSource = null;
            }
        }


        /// <summary>
        /// Same server call, but 全部 is inserted as the first entry and selected, so the server's
        /// index is not used.
        /// </summary>
        public static void LoadPeriodWithSelectAll(DropDownEdit edit, bool NoncePeriod = false, bool IsAll = true, int ItemIndex = 0)
        {
            ReportCommonServiceProxy serivice = new ReportCommonServiceProxy();
            IHashObject obj = serivice.LoadPeriod(NoncePeriod, IsAll, ItemIndex);
            if (obj != null)
            {
                List<string> data = obj.GetValue<List<string>>("data");
                data.Insert(0, "全部");
                edit.DataSource = data;
                edit.SelectedIndex = 0;
            }
            else
            {
                edit.DataSource = null;
            }
        }

        /// <summary>
        /// 会计期间在设计起止日期控件中的加载
        /// </summary>
        /// <param name="begindate">开始日期控件</param>
        /// <param name="enddate">结束日期控件</param>
        public static void SetPeriodDate(GraspDateEdit begindate, GraspDateEdit enddate)
        {
            // Copies the server's begin and end dates as text into the two edits. A null reply
            // leaves them unchanged, and missing keys set empty text.
            ReportCommonServiceProxy serivice = new ReportCommonServiceProxy();
            IHashObject obj = serivice.SetPeriodDate();
            if (obj == null)
            {
                return;
            }
            begindate.Text = obj.GetValue<string>("begindate", string.Empty);
            enddate.Text = obj.GetValue<string>("enddate", string.Empty);
        }
        /// <summary>
        /// 根据日期类型加载指定的日期
        /// </summary>
        /// <param name="date"></param>
        /// <param name="Mode">B、E: 开始日期和结束日期</param>
        public static void SetFtypePeriodDate(GraspDateEdit date, string Mode = "B", string Periods = "-1")
        {
            // With Periods "-1", the current period is used: the initial period while
            // SysData.IniOver is 0, and AcPeriod otherwise, formatted with two digits so 3 becomes
            // "03". Any other Periods must hold the year in its first four characters and the
            // period in the next two. Mode "B" writes the begin date; any other mode writes the
            // end date.
            string periodyear = SysData.AcYearPeriod.ToString();
            string Periods1 = "0";
            if (Periods == "-1")
            {
                Periods1 = (SysData.IniOver == 0 ? SysData.IniAcPeriod : SysData.AcPeriod).ToString("00");
                periodyear = SysData.AcYearPeriod.ToString();
            }
            else
            {
                Periods1 = Periods.Substring(4, 2);
                periodyear = Periods.Substring(0, 4);
            }
            ReportCommonServiceProxy serivice = new ReportCommonServiceProxy();
            IHashObject obj = serivice.SetFtypePeriodDate(periodyear, Periods1);
            date.Text = Mode == "B" ? obj.GetValue<string>("begindate", string.Empty) : obj.GetValue<string>("enddate", string.Empty);
        }
        /// <summary>
        /// Same year/period split as SetFtypePeriodDate, without the "-1" shortcut. Mode "B"
        /// returns the period's begin date; any other mode returns the day after its end date, an
        /// exclusive upper bound.
        /// </summary>
        public static DateTime GetPeriodDate(string Periods, string Mode = "B")
        {
            string Periods1 = Periods.Substring(4, 2);
            string periodyear = Periods.Substring(0, 4);
            ReportCommonServiceProxy serivice = new ReportCommonServiceProxy();
            IHashObject obj = serivice.SetFtypePeriodDate(periodyear, Periods1);
            return Mode == "B" ? Convert.ToDateTime(obj.GetValue<string>("begindate", string.Empty)) : Convert.ToDateTime(obj.GetValue<string>("enddate", string.Empty)).AddDays(1);
        }

        /// <summary>
        /// Binds the document types with "vname" as the text field and "vid" as the value field.
        /// </summary>
        public static void LoadDocumentType(DropDownEdit edit)
        {
            ReportCommonServiceProxy serivice = new ReportCommonServiceProxy();
            IList dt = serivice.LoadDocumentType();
            edit.DataTextField = "vname";
            edit.DataValueField = "vid";
            edit.DataSource = dt;
        }

        /// <summary>
        ///  判断是否属于当前会计期间
        /// </summary>
        /// <param name="date">传入的会计日期,日期格式 1999-01-01</param>
        /// <returns></returns>
        public static bool IsCurrPeriod(string date,bool IncludeAfter=false)
        {
            // A date qualifies when it is on or after the current period's start and also meets
            // one of these: it is on or before the period's end, IncludeAfter is true, or
            // SysData.FINANCE is false. So with FINANCE off, any date from the start onward
            // qualifies. The reply's keys are "startdate" and "enddate".
            ReportCommonServiceProxy serivice = new ReportCommonServiceProxy();
            IHashObject obj = serivice.GetCurrPeriodDate();
            string begindate = obj.GetValue<string>("startdate",string.Empty);
            string enddate = obj.GetValue<string>("enddate", string.Empty);
            return Convert.ToDateTime(date) >= Convert.ToDateTime(begindate) && (Convert.ToDateTime(date) <= Convert.ToDateTime(enddate) ||
                IncludeAfter || !SysData.FINANCE);
        }


        /// <summary>
        /// Appends the two serial-number print columns, 序列号 and 序列号备注, bound to snnoidstrprint and
        /// snnodemostrprint.
        /// </summary>
        public static void AddSNGridField(IList<Column> columns)
        {
            columns.Add(HHColumn.SnNoPrintColumn("序列号", "snnoidstrprint", false, true));
            columns.Add(HHColumn.SnDemoPrintColumn("序列号备注", "snnodemostrprint", false, true));
        }

        /// <summary>
        /// Sets "view" to "V" on the caller's object before opening the serial-code window, so the
        /// object passed in is changed.
        /// </summary>
        public static void Sn_GetSnShowGoodsDetail(string Cmode, IHashObject obj, DataGrid grid)
        {
            obj["view"] = "V";
            CarpaClient.Other.TradeversionManager.PopupSnCodeWindow(obj, grid, Cmode);
        }
        /// <summary>
        /// Same as Sn_GetSnShowGoodsDetail, but opens the location-code window.
        /// </summary>
        public static void Sn_GetKwShowGoodsDetail(string Cmode, IHashObject obj, DataGrid grid)
        {
            obj["view"] = "V";
            CarpaClient.Other.TradeversionManager.PopupKwCodeWindow(obj, grid, Cmode);
        }

        public static IList GetSnStock(IHashObject obj)
        {
            ReportCommonServiceProxy serivice = new ReportCommonServiceProxy();
            IList dt = serivice.GetSnStock(obj);
            return dt;
        }
        public static IList GetPySnStock(IHashObject obj)
        {
            ReportCommonServiceProxy serivice = new ReportCommonServiceProxy();
            IList dt = serivice.GetPYSnStock(obj);
            return dt;
        }
        /// <summary>
        /// 刷新表格后给序列号列赋值
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="aRow"></param>
        /// <param name="snlist"></param>
        public static void setsn(DataGrid grid, int aRow, IList snlist)
        {
            // Stores the list under "sndetails" in the object FindRowData returns for row aRow;
            // getsn reads it back from the same key.
            grid.FindRowData(aRow)["sndetails"] = snlist;
        }

        /// <summary>
        /// 从表格上读取整机序列号
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="aRow"></param>
        /// <returns></returns>
        public IList getsn(DataGrid grid, int aRow)
        {
            // Reads back the list setsn stored under "sndetails", cast to IList.
            return (IList)(grid.FindRowData(aRow))["sndetails"];
        }


        /// <summary>
        /// 报表上面显示的商品库存序列号
        /// </summary>
        /// <param name="cmode">所有账户的库存
        /// A:全部
        /// c:本期初存余额,N:本期入库数,B:期末结存数,Q:期末分仓库存
        ///报表：T:全部或指定商品
        ///单据：b:单据数量.当期为0：进行全期合计；为1：进行本期合计
        ///C:只计算本单数量的库存</param>
        /// <param name="szktypeid">仓库</param>
        /// <param name="szptypeid">商品</param>
        /// <param name="grid"></param>
        public static void LoadSnDetailData(string cmode, string szktypeid, string szptypeid, DataGrid grid)
        {
            // Runs only when SysData.TraDevVersion is 3. It loads all serial rows for cmode, store
            // and product in one call. For each grid row it then gathers the serial rows that
            // belong to it and stores them with setsn.
            int goodsorderid = 0;
            int iBflag = -1;
            string goodsid = string.Empty;
          
            if (SysData.TraDevVersion != 3)
            {
                return;
            }
            IHashObject body = new HashObject();
            body["cmode"] = cmode;
            body["ktypeid"] = szktypeid;
            body["ptypeid"] = szptypeid;
            ReportCommonServiceProxy service = new ReportCommonServiceProxy();
            IList dt = service.LoadSnDetailData(body);
            IList detailRow, snlist = grid.SaveData();
            for (int i = 0; i < snlist.Count; i++)
            {
                detailRow = new ArrayList();
                goodsorderid = ((IHashObject)snlist[i]).GetValue<int>("goodsorderid");
                goodsid = ((IHashObject)snlist[i]).GetValue<string>("ptypeid");
                for (int j = 0; j < dt.Count; j++)
                {
                    // With a specific store (non-empty and not "00000"), serial rows are matched
                    // to grid rows by goodsorderid. Without one they are matched by product id, so
                    // every row of a product gets all of that product's serials.
                    if (!string.IsNullOrEmpty(szktypeid) && szktypeid != "00000")
                    {
                        if (((IHashObject)dt[j]).GetValue<int>("goodsorderid") == goodsorderid)
                        {
                            iBflag = i;
                            detailRow.Add((IHashObject)dt[j]);
                        }
                    }
                    else
                    {
                        if (((IHashObject)dt[j]).GetValue<string>("ptypeid") == goodsid)
                        {
                            iBflag = i;
                            detailRow.Add((IHashObject)dt[j]);
                        }
                    }
                }
                // Grid rows with no matching serial rows keep their previous sndetails. When
                // detailRow is non-empty, iBflag was set in this same pass and equals i.
                if (iBflag != -1 && detailRow.Count != 0)
                {
                    setsn(grid, iBflag, detailRow);
                }
             }
        }
        #region 后台
        /// <summary>
        /// Adds three detail-code columns. pgholqty is the whole-piece quantity, summed when mode
        /// is set or isShowSum is true. pgdetail is the detail code column. pgholinqty is the plain
        /// total-pieces column when mode is empty, and the always-visible stocktake variant
        /// otherwise.
        /// </summary>
        public static void AddpgDetailField(IList<Column> columns, string mode = "", bool isVisible = true, bool isShowSum = false)
        {
            Column columnPGQty = HHColumn.ReportPGholQtyColumn("整件数量", "pgholqty", isVisible, true);
            if (!string.IsNullOrEmpty(mode) || isShowSum)
            {
                columnPGQty.SummaryKind = ColumnSummaryKind.Sum;
            }
            columns.Add(columnPGQty);
            columns.Add(HHColumn.ReportPGManCodeColumn("明细码", "pgdetail", true, true));
            columns.Add(string.IsNullOrEmpty(mode) ? HHColumn.ReportPGholInQtyColumn("总件数", "pgholinqty", isVisible, false) : HHColumn.ReportCheckPGholInQtyColumn("盘点总件数", "pgholinqty", true, false));
        }

        /// <summary>
        /// 根据一定条件判断comsorderid的行数
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="tempptypeid"></param>
        /// <param name="defktypeid"></param>
        /// <param name="tempktypeid"></param>
        /// <param name="temgoodsid"></param>
        /// <param name="iBonlylevel"></param>
        /// <param name="lastRow"></param>
        /// <param name="gridRows">当前行排序的集合</param>
        /// <returns>comsorderid行数</returns>
        public static int GetStocksorderRow(DataGrid grid, string tempptypeid, string defktypeid, string tempktypeid, int temgoodsid, int iBonlylevel, ref int lastRow, ref int[] gridRows)
        {
            // Searches the unclaimed grid rows gridRows[0..lastRow] for the product. The store
            // test compares the two arguments, not the row, so no row matches when they differ.
            // With iBonlylevel 0 a product match suffices; otherwise goodsorderid must match too.
            // A found entry is removed by copying the last active entry over it and decrementing
            // lastRow, so each grid row is claimed at most once. For example, gridRows [0,1,2,3]
            // with lastRow 3 and a match at position 1 returns 1 and leaves [0,3,2,3] with lastRow
            // 2. Returns -1 when nothing matches.
            int row = -1;
            for (int i = 0; i <= lastRow; i++)
            {
                if (grid.FindRowData(gridRows[i]).GetValue<string>("ptypeid") == tempptypeid && defktypeid == tempktypeid)
                {
                    if (iBonlylevel == 0 || grid.FindRowData(gridRows[i]).GetValue<int>("goodsorderid") == temgoodsid)
                    {
                        //找到行
                        row = gridRows[i];
                        if (i != lastRow)
                            //删除找到的行,用最后一行覆盖找到的行,相当于删除找到的行
                            gridRows[i] = gridRows[lastRow];
                        //行计数减1
                        lastRow--;
                        return row;
                    }
                }
            }
            return row;
        }
        /// <summary>
        /// 根据一定条件判断comsorderid的行数
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="tempptypeid"></param>
        /// <param name="tempktypeid"></param>
        /// <param name="defktypeid"></param>
        /// <param name="temporderid"></param>
        /// <param name="PageParams"></param>
        /// <returns>comsorderid行数</returns>
        public static int GetStocksorderRow(XWGrid grid, string tempptypeid, string tempktypeid, string defktypeid, int temporderid, IHashObject PageParams)
        {
            // Returns the first grid row whose product and order field match, using the same
            // argument-only store test. The order field is "checkorderid" by default; when
            // PageParams has "ptypecheck", 1 selects "goodsorderid" and any other value "id".
            // Unlike the DataGrid overload, rows are not claimed, so repeated calls can return the
            // same row.
            int row = -1;
            string strTemp = "checkorderid";
            if (PageParams.ContainsKey("ptypecheck"))
            {
                strTemp = PageParams.GetValue<int>("ptypecheck") == 1 ? "goodsorderid" : "id";
            }
            IList snlist = grid.SaveData();
            for (int i = 0; i < snlist.Count; i++)
            {
                IHashObject dataObj = grid.FindRowData(i);
                if (dataObj.GetValue<string>("ptypeid") == tempptypeid && defktypeid == tempktypeid
                    && dataObj.GetValue<int>(strTemp) == temporderid)
                {
                    row = i;
                    return row;
                }

            }
            return row;
        }
        /// <summary>
        /// 会分仓的单据
        /// </summary>
        /// <param name="cmode">A:全部
        /// c:本期初存余额,N:本期入库数,B:期末结存数,Q:期末分仓库存
        ///T:全部或指定商品
        ///D:根据日期range(从zxyseconds对应的键里取参数1、2,对应的值用逗号分隔),
        ///b:单据数量.当期为0：进行全期合计；为1：进行本期合计
        ///C:只计算本单数量的库存</param>
        /// <param name="szKtypeid">仓库</param>
        /// <param name="szPtypeid">商品</param>
        /// <param name="colname">列名</param>
        /// <param name="grid"></param>
        /// <param name="bonlylevel">明细能否合并 0：能合并</param>
        public static void LoadpgDetailData(string cmode, string szKtypeid, string szPtypeid, string colname, DataGrid grid, int bonlylevel = 0)
        {
            // Runs only under version 2. Loads all detail-code stock rows for the product and
            // store and groups consecutive rows by product and store, plus goodsorderid when
            // bonlylevel is not 0. For each group it claims the matching grid row through
            // GetStocksorderRow, and writes the group's code text and quantities into that row
            // when the next group starts and once more at the end. Groups must arrive
            // contiguously: a group that reappears later finds its row already claimed and is
            // ignored.
            int[] gridRows = new int[grid.SaveData().Count];
            int lastRow = 0;
            //保存需要显示的行数
            int iBflag = -1;
            //保存该商品对应的行
            string tempptypeid = string.Empty;
            //保存需要显示的商品
            string tempktypeid = string.Empty;
            //保存需要显示的仓库
            int temporderid = 0;
            //保存还没有合成批次前的排序号
            string mxm = string.Empty;
            //需要显示的明细码
            decimal pgholqty = 0;
            //需要显示的整件数量
            decimal holqty = 0;
            //需要显示的库存
            if (SysData.TraDevVersion != 2)
            {
                return;
            }
            if (gridRows.Length == 0)
            {
                return;
            }
            int i;
            for (i = 0; i < gridRows.Length; i++)
            {
                //记录设置显示行的行数
                gridRows[i] = i;
            }
            //初始化最大显示行,因为 gridRows[i] = i,所以最大显示行需赋最后一行的值
            lastRow = gridRows[gridRows.Length - 1];
            IHashObject body = new HashObject();
            body["cmode"] = cmode;
            body["ktypeid"] = szKtypeid;
            body["ptypeid"] = szPtypeid;
            body["bonlylevel"] = bonlylevel;
            ReportCommonServiceProxy service = new ReportCommonServiceProxy();
            IList content = service.LoadStockAllPGQty(body);

            iBflag = -1;
            if (content.Count <= 0) return;
            bool flag;
            foreach (IHashObject rowData in content)
            {
                flag = false;

                if (bonlylevel == 0)
                {
                    // With bonlylevel 0, details of the same product and store are merged into one
                    // grid row; otherwise a change of goodsorderid also starts a new group.
                    flag = tempptypeid != rowData.GetValue<string>("ptypeid") || tempktypeid != rowData.GetValue<string>("ktypeid");
                }
                else
                {
                    flag = tempptypeid != rowData.GetValue<string>("ptypeid") || tempktypeid != rowData.GetValue<string>("ktypeid")
                        || tempktypeid != rowData.GetValue<string>("ktypeid") || temporderid != rowData.GetValue<int>("goodsorderid");
                }

                if (flag)
                {
                    // Flushes the finished group before the next one starts. The accumulated codes
                    // are stored raw in pgdetailstr and as display text in pgdetail, then the row
                    // is re-submitted with ModifyRowData.
                    if (iBflag != -1)
                    {
                        grid.FindRowData(iBflag)["pgdetailstr"] = mxm;
                        grid.FindRowData(iBflag)["pgdetail"] = ClientBillUtils.GetDisplaypgDetail(mxm, 3, "");
                        grid.FindRowData(iBflag)["pgholqty"] = pgholqty;
                        grid.FindRowData(iBflag)["pgholinqty"] = holqty;
                        grid.ModifyRowData(iBflag, grid.FindRowData(iBflag), true);
                    }
                    mxm = string.Empty;
                    tempptypeid = rowData.GetValue<string>("ptypeid");
                    tempktypeid = rowData.GetValue<string>("ktypeid");
                    temporderid = rowData.GetValue<int>("goodsorderid");
                    iBflag = GetStocksorderRow(grid, tempptypeid, szKtypeid, tempktypeid, temporderid, bonlylevel, ref lastRow, ref gridRows);
                }
                // Unmatched groups (iBflag -1) contribute nothing. Only rows with a non-zero ishol
                // or with iscut 1 add to the code text. The quantities are overwritten by each
                // row, so the last row of a group decides them. The grid's pgholqty takes the
                // content's "holqty", and pgholinqty takes its "pgqty".
                if (iBflag != -1)
                {
                    if (rowData.GetValue<int>("ishol") != 0 || rowData.GetValue<int>("iscut") == 1)
                    {
                        ClientBillUtils.detailDisplay(ref mxm, rowData.GetValue<decimal>("pgdetail"), rowData.GetValue<decimal>("qty"), rowData.GetValue<int>("iscut"));
                    }
                    pgholqty = rowData.GetValue<decimal>("holqty");
                    holqty = rowData.GetValue<decimal>("pgqty");
                }
            }

            if (iBflag != -1)
            {
                grid.FindRowData(iBflag)["pgdetailstr"] = mxm;
                grid.FindRowData(iBflag)["pgdetail"] = ClientBillUtils.GetDisplaypgDetail(mxm, 3, "");
                grid.FindRowData(iBflag)["pgholqty"] = pgholqty;
                grid.FindRowData(iBflag)["pgholinqty"] = holqty;
                grid.ModifyRowData(iBflag, grid.FindRowData(iBflag), true);
            }
        }
        /// <summary>
        /// 库存类的单据（待审核1/已审核2/驳回3/受限编号4）显示的商品明细码(含盘点 ContnUserid .
        ///当前行ftypeid1)( 待审核13,已审核14,受限编号15。用于数量变化才调用。
        /// </summary>
        /// <param name="cmode"></param>
        /// <param name="grid"></param>
        /// <param name="szktypeid"></param>
        /// <param name="colname"></param>
        /// <param name="PageParams"></param>
        public static void LoadpgDetailData(string cmode, XWGrid grid, string szktypeid, string colname, IHashObject PageParams)
        {
            // Runs only under version 2, for stocktake lists. The employee filter is "%" when
            // checkmode is 0, and otherwise the page's etypeid (the current user by default). Rows
            // from GetpgAllCheckedCount are grouped by product, store and an order field:
            // goodsorderid when ptypecheck is 1, checkedorderid otherwise. Each group's codes are
            // accumulated. At the next group and at the end, GetPGPtypeTOQty derives the
            // whole-piece, in-stock and checked counts written to the row, with the checked count
            // going into colname.
            if (SysData.TraDevVersion != 2)
            {
                return;
            }
            string szetypeid = PageParams.GetValue<int>("checkmode") == 0 ? "%" : PageParams.GetValue<string>("etypeid", UserInfo.UserID);
            IHashObject body = new HashObject();
            body["cmode"] = cmode;
            body["ktypeid"] = szktypeid;
            body["etypeid"] = szetypeid;
            body["enddate"] = PageParams.GetValue<string>("enddate");
            body["updatetag"] = PageParams.GetValue<string>("updatetag");
            body["operatorid"] = UserInfo.UserID;

            ReportCommonServiceProxy service = new ReportCommonServiceProxy();
            IList content = service.GetpgAllCheckedCount(body);
            if (content.Count <= 0) return;

            int SelectedIndex = -1;
            //保存表格显示位置
            string tempptypeid = string.Empty;
            //保存需要显示的商品
            string oldktypeid = string.Empty;
            //保存需要显示的仓库
            int orderid = 0;
            //保存还没有合成批次前的排序号
            string mxm = string.Empty;
            //需要显示的明细码
            decimal holqty = 0;
            //需要显示的整件数量
            decimal pgchlinqty = 0;
            //库存内的整件数量
            decimal checkpgqty = 0;//'已盘点已扫描的数量
            SelectedIndex = -1;
            string ordername = PageParams.ContainsKey("ptypecheck") && PageParams.GetValue<int>("ptypecheck") == 1 ? "goodsorderid" : "checkedorderid";
            foreach (IHashObject rowData in content)
            {
                if (tempptypeid != rowData.GetValue<string>("ptypeid") || oldktypeid != rowData.GetValue<string>("ktypeid") || orderid != rowData.GetValue<int>(ordername))
                {
                    if (SelectedIndex != -1)
                    {
                        ClientBillUtils.GetPGPtypeTOQty(grid.FindRowData(SelectedIndex).GetValue<string>("ptypeid"), ref mxm, 4, 3, ref holqty, ref pgchlinqty, ref checkpgqty);
                        grid.FindRowData(SelectedIndex)["pgdetailstr"] = mxm;
                        grid.FindRowData(SelectedIndex)["pgdetail"] = ClientBillUtils.GetDisplaypgDetail(mxm, 4, "");
                        grid.FindRowData(SelectedIndex)["pgholqty"] = holqty;
                        grid.FindRowData(SelectedIndex)["pgholinqty"] = pgchlinqty;
                        grid.FindRowData(SelectedIndex)[colname] = checkpgqty;
                        //显示已盘点已扫描数量
                        grid.ModifyRowData(SelectedIndex, grid.FindRowData(SelectedIndex), true);
                    }
                    mxm = string.Empty;
                    tempptypeid = rowData.GetValue<string>("ptypeid");
                    oldktypeid = rowData.GetValue<string>("ktypeid");
                    orderid = rowData.GetValue<int>(ordername);
                    // A group can match a grid row only when its store equals szktypeid, because
                    // GetStocksorderRow compares those two arguments. When no row matches, the
                    // rest of the group still appends to mxm, but that text is discarded when the
                    // next group starts, because SelectedIndex stays -1.
                    SelectedIndex = GetStocksorderRow(grid, tempptypeid, oldktypeid, szktypeid, orderid, PageParams);
                    if (SelectedIndex == -1)
                    {
                        continue;
                    }
                }
                ClientBillUtils.detailStockDisplay(ref mxm, rowData.GetValue<decimal>("pgdetail"), rowData.GetValue<decimal>("pgqty"), rowData.GetValue<decimal>("checkpgqty"), rowData.GetValue<string>("iscut"));
            }
            if (SelectedIndex != -1)
            {
                ClientBillUtils.GetPGPtypeTOQty(grid.FindRowData(SelectedIndex).GetValue<string>("ptypeid"), ref mxm, 4, 3, ref holqty, ref pgchlinqty, ref checkpgqty);
                grid.FindRowData(SelectedIndex)["pgdetailstr"] = mxm;
                grid.FindRowData(SelectedIndex)["pgdetail"] = ClientBillUtils.GetDisplaypgDetail(mxm, 4, "");
                grid.FindRowData(SelectedIndex)["pgholqty"] = holqty;
                grid.FindRowData(SelectedIndex)["pgholinqty"] = pgchlinqty;
                grid.FindRowData(SelectedIndex)[colname] = checkpgqty;
                //显示已盘点已扫描数量
                grid.ModifyRowData(SelectedIndex, grid.FindRowData(SelectedIndex), true);
            }
        }
        /// <summary>
        /// 生成明细码
        /// </summary>
        /// <param name="szMxm"></param>
        /// <param name="ptypeid"></param>
        /// <param name="ktypeid"></param>
        /// <param name="costprice"></param>
        /// <param name="blockNo"></param>
        /// <param name="prodate"></param>
        /// <param name="usefulenddate"></param>
        /// <param name="mode">0:按明细码方式生成明细码，1:按数量方式生成明细码</param>
        public static void MxmGenerate(ref string szMxm, string ptypeid, string ktypeid, decimal costprice, string blockNo, string prodate, string usefulenddate, int mode, ref decimal szholqty, ref decimal szpgqty, ref decimal totalqty)
        {
            // Requests detail-code stock for one product and store. When the reply has a "dt"
            // list, @holqty, @pgqty and @qty are copied into the ref arguments, and every dt row
            // for ptypeid is appended to szMxm, which is extended rather than cleared. Without
            // "dt", the ref arguments are left unchanged.
            decimal qty = 0;
            decimal pgholqty = 0;
            int iscut = 0;
            IHashObject body = new HashObject();
            body["ptypeid"] = ptypeid;
            body["ktypeid"] = ktypeid;
            body["type"] = mode;
            body["holqty"] = 0;
            body["pgqty"] = 0;
            body["qty"] = 0;
            body["costprice"] = costprice;
            body["blockno"] = blockNo;
            body["prodate"] = prodate;
            body["usefulenddate"] = usefulenddate;
            body["operatorid"] = UserInfo.UserID;

            ReportCommonServiceProxy service = new ReportCommonServiceProxy();
            IHashObject content = service.GetpgGoodsStock(body);
            IList pgdataList = content.GetValue<IList>("dt", null);
            if (pgdataList == null)
            {
                return;
            }
            szholqty = content.GetValue<decimal>("@holqty");
            szpgqty = content.GetValue<decimal>("@pgqty");
            totalqty = content.GetValue<decimal>("@qty");
            foreach (IHashObject rowData in pgdataList)
            {
                if (ptypeid == rowData.GetValue<string>("ptypeid"))
                {
                    qty = rowData.GetValue<decimal>("qty");
                    pgholqty = rowData.GetValue<decimal>("pgdetail");
                    iscut = rowData.GetValue<int>("iscut");
                    ClientBillUtils.detailDisplay(ref szMxm, pgholqty, qty, iscut);
                }
            }
        }

        /// <summary>
        /// 库存类的单据录入带明细码用
        /// </summary>
        /// <param name="szObj"></param>
        /// <param name="grid">表格</param>
        /// <param name="nRowIndex">行数</param>
        /// <param name="bindType">调用页的绑定类型(3、4；可省)</param>
        /// <param name="checkflag">0非盘点类,1是盘点类</param>
        public static void DealpgDetailStockData(IHashObject szObj, GraspGrid grid, int nRowIndex, int bindType = 0, int checkflag = 0,CarpaClient.Report.GoodsStockCheck goodsStockCheck = null)
        {
            // Opens the detail-code editor for row nRowIndex. It runs only under version 2 and
            // only for rows with pgmancode 1. Unless checkflag is 1, the selected column must also
            // be the quantity column named by szObj["col"], or one of pgholqty, pgdetail and
            // pgholinqty. The row's values are copied into szObj, so the caller's object changes.
            // formname picks the dialog; any other formname opens nothing.
            if (SysData.TraDevVersion != 2)
            {
                return;
            }
            if (grid.FindRowData(nRowIndex).GetValue<int>("pgmancode") != 1)
            {
                return;
            }
            if (checkflag == 0 && grid.SelectedColumn.DataField != szObj.GetValue<String>("col") && grid.SelectedColumn.DataField != "pgholqty" && grid.SelectedColumn.DataField != "pgdetail" && grid.SelectedColumn.DataField != "pgholinqty")
            {
                return;
            }
            szObj["ptypeid"] = grid.FindRowData(nRowIndex).GetValue<string>("ptypeid");
            szObj["pgqty"] = grid.FindRowData(nRowIndex).GetValue<decimal>("pgholinqty");
            //整件数量
            szObj["qty"] =grid.FindRowData(nRowIndex).GetValue<decimal>(szObj.GetValue<string>("col"));
            //普通数量
            szObj["holqty"] = grid.FindRowData(nRowIndex).GetValue<decimal>("pgholqty");
            szObj["pgdetail"] = grid.FindRowData(nRowIndex).GetValue<string>("pgdetail");
            szObj["pgdetailstr"] = grid.FindRowData(nRowIndex).GetValue<string>("pgdetailstr", string.Empty);
            string priceCol = "price";
            //用于判断盘点查询报表已经把价格单变为价格套不正常显示的处理
            if (szObj.GetValue<string>("mode", string.Empty) == "D" && szObj.GetValue<string>("view", string.Empty) == "V")
            {
                priceCol = "单价";
            }
            szObj["costprice"] = grid.FindRowData(nRowIndex).GetValue<string>(priceCol, string.Empty);

            IHashObject rowData = grid.FindRowData(nRowIndex);

            // On Ok, the dialog's code text, raw codes, whole-piece count, piece count and
            // quantity are written back to the row, which is then re-submitted.
            if (szObj.GetValue<string>("formname") == "TfrmMxmInput")
            {
                Other.MxmInputAction action = new Other.MxmInputAction();
                szObj.CopyTo(action.PageParams);
                action.Form.Ok += (sender1,e1) =>
                {
                    rowData["pgdetail"] = action.pgDetailStr;
                    rowData["pgdetailstr"] = action.returnValue;
                    rowData["pgholqty"] = action.HolQty;
                    rowData["pgholinqty"] = action.PgQty;
                    rowData["checkednumber"] = action.Qty;
                    grid.ModifyRowData(nRowIndex, rowData, true);
                };

                action.ExecuteModal();
            }
            else if (szObj.GetValue<string>("formname") == "TfrmMxmSele")
            {
                // On Ok, the TfrmMxmSele path also recomputes differences against the row's stock.
                // For example, action.Qty 10 with stockqty 8 and price 5 gives plqty 2 and pltotal
                // 10. pgqty becomes the piece count minus stockpgholinqty, and a supplied
                // goodsStockCheck gets notSave set to false.
                Other.MxmMangeInputAction action = new Other.MxmMangeInputAction();
                szObj.CopyTo(action.PageParams);
                action.Form.Ok += (sender1, e1) =>
                {
                    rowData["pgdetail"] = action.pgDetailStr;
                    rowData["pgdetailstr"] = action.returnValue;
                    rowData["pgholqty"] = action.HolQty;
                    rowData["pgholinqty"] = action.PgQty;
                    rowData["checkednumber"] = action.Qty;

                    rowData["checkedunitqty"] = ClientBillUtils.GetBillMixQty(rowData.GetValue<string>("ptypeid"), -1, action.Qty, 1, 0);
                    rowData["pgqty"] = action.PgQty - rowData.GetValue<decimal>("stockpgholinqty", 0);
                    rowData["plqty"] = action.Qty - rowData.GetValue<decimal>("stockqty", 0);
                    rowData["pltotal"] = FormatData.FormatQty(rowData.GetValue<decimal>("plqty", 0)) * FormatData.FormatPrice(rowData.GetValue<decimal>("price", 0));

                    grid.ModifyRowData(nRowIndex, rowData, true);
                    if (goodsStockCheck != null)
                    {
                        goodsStockCheck.notSave = false;
                    }
                };

                action.ExecuteModal();
            }
           
        }
        /// <summary>
        /// 合并明细码
        /// </summary>
        /// <param name="szmxm"></param>
        /// <param name="HolQty"></param>
        /// <param name="PgQty"></param>
        /// <returns></returns>
        public static string MergePgCode(string szmxm, ref decimal HolQty, ref decimal PgQty, string ptypeid)
        {
            //'转换成普通商品的整件数量配置,如果是配置是12则相当于mxm的 2,12,结果就不需要进行合并试算
            if (string.IsNullOrEmpty(szmxm))
            {
                szmxm = "";
            }
            // Merges a comma-separated code list made of triples; trailing commas are removed
            // first. Each triple whose first field equals the product's pgholunitrate adds 1 to
            // HolQty. For any other first value, the later triples with the same value are counted
            // and their second field is set to "0" in the iszMxm copy, and the first occurrence is
            // written as the value and the value times that count. For example, with rate 12 and
            // first fields 12, 5, 5, HolQty grows by 1, one entry (5, 10) is produced, and the
            // second 5 is skipped. A triple whose own second field is "0" is also skipped, and
            // HolQty is added to rather than reset.
            szmxm = szmxm.TrimEnd(new char[] { ',' });
            string[] jszMxm = szmxm.Split(',');
            string[] iszMxm = szmxm.Split(',');
            decimal pgholunitrate = AppUtilsClient.GetbaseInfoCach("ptype", ptypeid).GetValue<decimal>("pgholunitrate", 0);
            // jszMxm.Length / 3 is integer division, so seven fields give two triples and the
            // trailing field is ignored.
            int m = (int)System.Math.Floor(Convert.ToDouble(jszMxm.Length / 3));
            int J;
            string szTemp = "";
            //'先把一整件的排除掉
            for (int j = 0; j <= m - 1; j++)
            {
                if (!string.IsNullOrEmpty(jszMxm[j * 3]) && FormatData.StringToDecimal(jszMxm[j * 3],0) == pgholunitrate)
                {
                    HolQty = HolQty + 1;
                }
                else
                {
                    J = 1;
                    for (int i = j + 1; i <= m - 1; i++)
                    {
                        if (jszMxm[j * 3] == jszMxm[i * 3])
                        {
                            J = J + 1;
                            iszMxm[i * 3 + 1] = "0";
                        }
                    }

                    if (iszMxm[j * 3 + 1] != "0")
                        ClientBillUtils.detailDisplay(ref szTemp, FormatData.StringToDecimal(jszMxm[j * 3], 0), FormatData.StringToDecimal(jszMxm[j * 3], 0) * J, 0);
                }
            }
            return szTemp;
        }
        #endregion
        #region 从(CarpaEntitleMgrVbe)Library.vbs迁移过来的

        /// <summary>
        /// Replaces stored ids in the ten xw_dsf columns with cached full names when the field's
        /// definition has a non-zero basictypeother, keeping the raw id in the column name plus
        /// "v". Empty values and fields without a definition are left alone. For "self" types the
        /// cache key is the type number followed by the value: type 9 with value "00003" gives
        /// "900003". When several definitions share a column name, the last one wins.
        /// </summary>
        public void LoadCustomDetail(XWGrid grid)
        {
            DSFDesignfmServiceProxy service = new DSFDesignfmServiceProxy();
            IList list = service.GetDSFAllCustomFields();
            IDictionary<string, IHashObject> dt = new Dictionary<string, IHashObject>();
            foreach (IHashObject obj in list)
            {
                dt[obj.GetValue<string>("columnname", "")] = obj;
            }
            IList obj1 = grid.DataSource;
            foreach (IHashObject rowData in obj1)
            {
                for (int i = 1; i <= 10; i++)
                {
                    string colName = "xw_dsf" + i;
                    string val = rowData.GetValue<string>(colName, "");
                    if (val == "")
                    {
                        continue;
                    }
                    if (dt.ContainsKey(colName))
                    {
                        IHashObject obj3 = dt[colName];
                        int type = obj3.GetValue<int>("basictypeother", 0);
                        if (type != 0)
                        {
                            string typeName = CarpaClient.Custom.CustomHelper.GetTypeName(type);
                            if (typeName == "self")
                            {
                                rowData[colName] = AppUtilsClient.GetBaseInfoCacheKeyValue(typeName + "type",
                                    type + val, typeName + "fullname");
                            }
                            else
                            {
                                rowData[colName] = AppUtilsClient.GetBaseInfoCacheKeyValue(typeName + "type",
                                    val, typeName + "fullname");
                            }
                            rowData[colName + "v"] = val;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 业务数据报表专用，供非业务报表专用
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="iv"></param>
        public static void ReportIniGridDsfData(GraspGrid grid, bool iv = false)
        {
            // Appends the columns xw_dsf1 to xw_dsf10 with captions from GetdsfColumnCaption and
            // initial visibility iv. Each column is marked design-visible and SaveInitConfig right
            // after it is added, through the last index. Custom captions require
            // IniDsfAndVsfColumnList to have run.
            grid.Columns.Add(HHColumn.DsfColumn(GetdsfColumnCaption(1), "xw_dsf1", iv, true));
            grid.Columns[grid.Columns.Count - 1].DesignVisible = true;
            grid.Columns[grid.Columns.Count - 1].SaveInitConfig = true;
            grid.Columns.Add(HHColumn.DsfColumn(GetdsfColumnCaption(2), "xw_dsf2", iv, true));
            grid.Columns[grid.Columns.Count - 1].DesignVisible = true;
            grid.Columns[grid.Columns.Count - 1].SaveInitConfig = true;
            grid.Columns.Add(HHColumn.DsfColumn(GetdsfColumnCaption(3), "xw_dsf3", iv, true));
            grid.Columns[grid.Columns.Count - 1].DesignVisible = true;
            grid.Columns[grid.Columns.Count - 1].SaveInitConfig = true;
            grid.Columns.Add(HHColumn.DsfColumn(GetdsfColumnCaption(4), "xw_dsf4", iv, true));
            grid.Columns[grid.Columns.Count - 1].DesignVisible = true;
            grid.Columns[grid.Columns.Count - 1].SaveInitConfig = true;
            grid.Columns.Add(HHColumn.DsfColumn(GetdsfColumnCaption(5), "xw_dsf5", iv, true));
            grid.Columns[grid.Columns.Count - 1].DesignVisible = true;
            grid.Columns[grid.Columns.Count - 1].SaveInitConfig = true;
            grid.Columns.Add(HHColumn.DsfColumn(GetdsfColumnCaption(6), "xw_dsf6", iv, true));
            grid.Columns[grid.Columns.Count - 1].DesignVisible = true;
            grid.Columns[grid.Columns.Count - 1].SaveInitConfig = true;
            grid.Columns.Add(HHColumn.DsfColumn(GetdsfColumnCaption(7), "xw_dsf7", iv, true));
            grid.Columns[grid.Columns.Count - 1].DesignVisible = true;
            grid.Columns[grid.Columns.Count - 1].SaveInitConfig = true;
            grid.Columns.Add(HHColumn.DsfColumn(GetdsfColumnCaption(8), "xw_dsf8", iv, true));
            grid.Columns[grid.Columns.Count - 1].DesignVisible = true;
            grid.Columns[grid.Columns.Count - 1].SaveInitConfig = true;
            grid.Columns.Add(HHColumn.DsfColumn(GetdsfColumnCaption(9), "xw_dsf9", iv, true));
            grid.Columns[grid.Columns.Count - 1].DesignVisible = true;
            grid.Columns[grid.Columns.Count - 1].SaveInitConfig = true;
            grid.Columns.Add(HHColumn.DsfColumn(GetdsfColumnCaption(10), "xw_dsf10", iv, true));
            grid.Columns[grid.Columns.Count - 1].DesignVisible = true;
            grid.Columns[grid.Columns.Count - 1].SaveInitConfig = true;
        }
        
        /// <summary>
        /// 供非业务报表专用
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="iv"></param>
        public static void ReportIniGridDsfData(GraspGrid grid, IList<Column> columns, bool iv = false)
        {
            // Adds the same ten columns to the supplied list instead of the grid.
            columns.Add(HHColumn.DsfColumn(GetdsfColumnCaption(1), "xw_dsf1", iv, true));
            columns[columns.Count - 1].DesignVisible = true;
            columns[columns.Count - 1].SaveInitConfig = true;
            columns.Add(HHColumn.DsfColumn(GetdsfColumnCaption(2), "xw_dsf2", iv, true));
            columns[columns.Count - 1].DesignVisible = true;
            columns[columns.Count - 1].SaveInitConfig = true;
            columns.Add(HHColumn.DsfColumn(GetdsfColumnCaption(3), "xw_dsf3", iv, true));
            columns[columns.Count - 1].DesignVisible = true;
            columns[columns.Count - 1].SaveInitConfig = true;
            columns.Add(HHColumn.DsfColumn(GetdsfColumnCaption(4), "xw_dsf4", iv, true));
            columns[columns.Count - 1].DesignVisible = true;
            columns[columns.Count - 1].SaveInitConfig = true;
            columns.Add(HHColumn.DsfColumn(GetdsfColumnCaption(5), "xw_dsf5", iv, true));
            columns[columns.Count - 1].DesignVisible = true;
            columns[columns.Count - 1].SaveInitConfig = true;
            columns.Add(HHColumn.DsfColumn(GetdsfColumnCaption(6), "xw_dsf6", iv, true));
            columns[columns.Count - 1].DesignVisible = true;
            columns[columns.Count - 1].SaveInitConfig = true;
            columns.Add(HHColumn.DsfColumn(GetdsfColumnCaption(7), "xw_dsf7", iv, true));
            columns[columns.Count - 1].DesignVisible = true;
            columns[columns.Count - 1].SaveInitConfig = true;
            columns.Add(HHColumn.DsfColumn(GetdsfColumnCaption(8), "xw_dsf8", iv, true));
            columns[columns.Count - 1].DesignVisible = true;
            columns[columns.Count - 1].SaveInitConfig = true;
            columns.Add(HHColumn.DsfColumn(GetdsfColumnCaption(9), "xw_dsf9", iv, true));
            columns[columns.Count - 1].DesignVisible = true;
            columns[columns.Count - 1].SaveInitConfig = true;
            columns.Add(HHColumn.DsfColumn(GetdsfColumnCaption(10), "xw_dsf10", iv, true));
            columns[columns.Count - 1].DesignVisible = true;
            columns[columns.Count - 1].SaveInitConfig = true;
        }


        /// <summary>
        /// 供非业务报表专用
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="dv"></param>
        public static void ReportVisbleDsfData(GraspGrid grid, bool dv = true)
        {
            // All ten xw_dsf columns must exist. Each gets DesignVisible = dv, and is shown only
            // when ConfigVisible has no value: a column with any stored visibility, even true, is
            // hidden here.
            grid.FindColumn("xw_dsf1").DesignVisible = dv;
            grid.FindColumn("xw_dsf1").IsVisible = grid.FindColumn("xw_dsf1").ConfigVisible.HasValue ? false : true;
            grid.FindColumn("xw_dsf2").DesignVisible = dv;
            grid.FindColumn("xw_dsf2").IsVisible = grid.FindColumn("xw_dsf2").ConfigVisible.HasValue ? false : true;
            grid.FindColumn("xw_dsf3").DesignVisible = dv;
            grid.FindColumn("xw_dsf3").IsVisible = grid.FindColumn("xw_dsf3").ConfigVisible.HasValue ? false : true;
            grid.FindColumn("xw_dsf4").DesignVisible = dv;
            grid.FindColumn("xw_dsf4").IsVisible = grid.FindColumn("xw_dsf4").ConfigVisible.HasValue ? false : true;
            grid.FindColumn("xw_dsf5").DesignVisible = dv;
            grid.FindColumn("xw_dsf5").IsVisible = grid.FindColumn("xw_dsf5").ConfigVisible.HasValue ? false : true;
            grid.FindColumn("xw_dsf6").DesignVisible = dv;
            grid.FindColumn("xw_dsf6").IsVisible = grid.FindColumn("xw_dsf6").ConfigVisible.HasValue ? false : true;
            grid.FindColumn("xw_dsf7").DesignVisible = dv;
            grid.FindColumn("xw_dsf7").IsVisible = grid.FindColumn("xw_dsf7").ConfigVisible.HasValue ? false : true;
            grid.FindColumn("xw_dsf8").DesignVisible = dv;
            grid.FindColumn("xw_dsf8").IsVisible = grid.FindColumn("xw_dsf8").ConfigVisible.HasValue ? false : true;
            grid.FindColumn("xw_dsf9").DesignVisible = dv;
            grid.FindColumn("xw_dsf9").IsVisible = grid.FindColumn("xw_dsf9").ConfigVisible.HasValue ? false : true;
            grid.FindColumn("xw_dsf10").DesignVisible = dv;
            grid.FindColumn("xw_dsf10").IsVisible = grid.FindColumn("xw_dsf10").ConfigVisible.HasValue ? false : true;
        }
        /// <summary>
        /// 供报表专用 供非业务报表专用
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="iv"></param>
        public static void ReportIniGridVsfData(GraspGrid grid, bool iv = false)
        {
            // Same as ReportIniGridDsfData for xw_vsf1 to xw_vsf10, with captions from
            // GetvsfColumnCaption and the same DsfColumn factory.
            grid.Columns.Add(HHColumn.DsfColumn(GetvsfColumnCaption(1), "xw_vsf1", iv, true));
            grid.Columns[grid.Columns.Count - 1].DesignVisible = true;
            grid.Columns[grid.Columns.Count - 1].SaveInitConfig = true;
            grid.Columns.Add(HHColumn.DsfColumn(GetvsfColumnCaption(2), "xw_vsf2", iv, true));
            grid.Columns[grid.Columns.Count - 1].DesignVisible = true;
            grid.Columns[grid.Columns.Count - 1].SaveInitConfig = true;
            grid.Columns.Add(HHColumn.DsfColumn(GetvsfColumnCaption(3), "xw_vsf3", iv, true));
            grid.Columns[grid.Columns.Count - 1].DesignVisible = true;
            grid.Columns[grid.Columns.Count - 1].SaveInitConfig = true;
            grid.Columns.Add(HHColumn.DsfColumn(GetvsfColumnCaption(4), "xw_vsf4", iv, true));
            grid.Columns[grid.Columns.Count - 1].DesignVisible = true;
            grid.Columns[grid.Columns.Count - 1].SaveInitConfig = true;
            grid.Columns.Add(HHColumn.DsfColumn(GetvsfColumnCaption(5), "xw_vsf5", iv, true));
            grid.Columns[grid.Columns.Count - 1].DesignVisible = true;
            grid.Columns[grid.Columns.Count - 1].SaveInitConfig = true;
            grid.Columns.Add(HHColumn.DsfColumn(GetvsfColumnCaption(6), "xw_vsf6", iv, true));
            grid.Columns[grid.Columns.Count - 1].DesignVisible = true;
            grid.Columns[grid.Columns.Count - 1].SaveInitConfig = true;
            grid.Columns.Add(HHColumn.DsfColumn(GetvsfColumnCaption(7), "xw_vsf7", iv, true));
            grid.Columns[grid.Columns.Count - 1].DesignVisible = true;
            grid.Columns[grid.Columns.Count - 1].SaveInitConfig = true;
            grid.Columns.Add(HHColumn.DsfColumn(GetvsfColumnCaption(8), "xw_vsf8", iv, true));
            grid.Columns[grid.Columns.Count - 1].DesignVisible = true;
            grid.Columns[grid.Columns.Count - 1].SaveInitConfig = true;
            grid.Columns.Add(HHColumn.DsfColumn(GetvsfColumnCaption(9), "xw_vsf9", iv, true));
            grid.Columns[grid.Columns.Count - 1].DesignVisible = true;
            grid.Columns[grid.Columns.Count - 1].SaveInitConfig = true;
            grid.Columns.Add(HHColumn.DsfColumn(GetvsfColumnCaption(10), "xw_vsf10", iv, true));
            grid.Columns[grid.Columns.Count - 1].DesignVisible = true;
            grid.Columns[grid.Columns.Count - 1].SaveInitConfig = true;
        }
        /// <summary>
        /// 供报表专用（非业务单据使用）
        /// </summary>
        /// <param name="columns"></param>
        /// <param name="iv"></param>
        public static void ReportIniGridVsfData(IList<Column> columns, bool iv = false)
        {
            // Adds the same ten xw_vsf columns to the supplied list instead of a grid.
            columns.Add(HHColumn.DsfColumn(GetvsfColumnCaption(1), "xw_vsf1", iv, true));
            columns[columns.Count - 1].DesignVisible = true;
            columns[columns.Count - 1].SaveInitConfig = true;
            columns.Add(HHColumn.DsfColumn(GetvsfColumnCaption(2), "xw_vsf2", iv, true));
            columns[columns.Count - 1].DesignVisible = true;
            columns[columns.Count - 1].SaveInitConfig = true;
            columns.Add(HHColumn.DsfColumn(GetvsfColumnCaption(3), "xw_vsf3", iv, true));
            columns[columns.Count - 1].DesignVisible = true;
            columns[columns.Count - 1].SaveInitConfig = true;
            columns.Add(HHColumn.DsfColumn(GetvsfColumnCaption(4), "xw_vsf4", iv, true));
            columns[columns.Count - 1].DesignVisible = true;
            columns[columns.Count - 1].SaveInitConfig = true;
            columns.Add(HHColumn.DsfColumn(GetvsfColumnCaption(5), "xw_vsf5", iv, true));
            columns[columns.Count - 1].DesignVisible = true;
            columns[columns.Count - 1].SaveInitConfig = true;
            columns.Add(HHColumn.DsfColumn(GetvsfColumnCaption(6), "xw_vsf6", iv, true));
            columns[columns.Count - 1].DesignVisible = true;
            columns[columns.Count - 1].SaveInitConfig = true;
            columns.Add(HHColumn.DsfColumn(GetvsfColumnCaption(7), "xw_vsf7", iv, true));
            columns[columns.Count - 1].DesignVisible = true;
            columns[columns.Count - 1].SaveInitConfig = true;
            columns.Add(HHColumn.DsfColumn(GetvsfColumnCaption(8), "xw_vsf8", iv, true));
            columns[columns.Count - 1].DesignVisible = true;
            columns[columns.Count - 1].SaveInitConfig = true;
            columns.Add(HHColumn.DsfColumn(GetvsfColumnCaption(9), "xw_vsf9", iv, true));
            columns[columns.Count - 1].DesignVisible = true;
            columns[columns.Count - 1].SaveInitConfig = true;
            columns.Add(HHColumn.DsfColumn(GetvsfColumnCaption(10), "xw_vsf10", iv, true));
            columns[columns.Count - 1].DesignVisible = true;
            columns[columns.Count - 1].SaveInitConfig = true;
        }
        /// <summary>
        /// 供非业务报表专用
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="dv"></param>
        public static void ReportVisbleVsfData(GraspGrid grid, bool dv = true)
        {
            // Same visibility rule as ReportVisbleDsfData, for the ten xw_vsf columns.
            grid.FindColumn("xw_vsf1").DesignVisible = dv;
            grid.FindColumn("xw_vsf1").IsVisible = grid.FindColumn("xw_vsf1").ConfigVisible.HasValue ? false : true;
            grid.FindColumn("xw_vsf2").DesignVisible = dv;
            grid.FindColumn("xw_vsf2").IsVisible = grid.FindColumn("xw_vsf2").ConfigVisible.HasValue ? false : true;
            grid.FindColumn("xw_vsf3").DesignVisible = dv;
            grid.FindColumn("xw_vsf3").IsVisible = grid.FindColumn("xw_vsf3").ConfigVisible.HasValue ? false : true;
            grid.FindColumn("xw_vsf4").DesignVisible = dv;
            grid.FindColumn("xw_vsf4").IsVisible = grid.FindColumn("xw_vsf4").ConfigVisible.HasValue ? false : true;
            grid.FindColumn("xw_vsf5").DesignVisible = dv;
            grid.FindColumn("xw_vsf5").IsVisible = grid.FindColumn("xw_vsf5").ConfigVisible.HasValue ? false : true;
            grid.FindColumn("xw_vsf6").DesignVisible = dv;
            grid.FindColumn("xw_vsf6").IsVisible = grid.FindColumn("xw_vsf6").ConfigVisible.HasValue ? false : true;
            grid.FindColumn("xw_vsf7").DesignVisible = dv;
            grid.FindColumn("xw_vsf7").IsVisible = grid.FindColumn("xw_vsf7").ConfigVisible.HasValue ? false : true;
            grid.FindColumn("xw_vsf8").DesignVisible = dv;
            grid.FindColumn("xw_vsf8").IsVisible = grid.FindColumn("xw_vsf8").ConfigVisible.HasValue ? false : true;
            grid.FindColumn("xw_vsf9").DesignVisible = dv;
            grid.FindColumn("xw_vsf9").IsVisible = grid.FindColumn("xw_vsf9").ConfigVisible.HasValue ? false : true;
            grid.FindColumn("xw_vsf10").DesignVisible = dv;
            grid.FindColumn("xw_vsf10").IsVisible = grid.FindColumn("xw_vsf10").ConfigVisible.HasValue ? false : true;
        }
        /// <summary>
        /// 解密自定义列的枚举值
        /// </summary>
        /// <param name="grid"></param>
        public static void LoadCustomDetails(XWGrid grid)
        {
            // Like LoadCustomDetail, but reads definitions from BusinessCommServiceProxy and maps
            // types through GetTypeName below. It writes the raw value to colName+"v" for every
            // column before the empty check, so the "v" field exists even when blank.
            BusinessCommServiceProxy service = new BusinessCommServiceProxy();
            IList list = service.GetDSFAllCustomFields();
            IDictionary<string, IHashObject> dt = new Dictionary<string, IHashObject>();
            foreach (IHashObject obj in list)
            {
                dt[obj.GetValue<string>("columnname", "")] = obj;
            }
            IList obj1 = grid.DataSource;
            foreach (IHashObject rowData in obj1)
            {
                for (int i = 1; i <= 10; i++)
                {
                    string colName = "xw_dsf" + i;
                    string val = rowData.GetValue<string>(colName, "");
                    rowData[colName + "v"] = val;
                    if (val == "")
                    {
                        continue;
                    }
                    if (dt.ContainsKey(colName))
                    {
                        IHashObject obj3 = dt[colName];
                        int type = obj3.GetValue<int>("basictypeother", 0);
                        if (type != 0)
                        {
                            string typeName = GetTypeName(type);
                            if (typeName == "self")
                            {
                                rowData[colName] = AppUtilsClient.GetBaseInfoCacheKeyValue(typeName + "type",
                                    type + val, typeName + "fullname");
                            }
                            else
                            {
                                rowData[colName] = AppUtilsClient.GetBaseInfoCacheKeyValue(typeName + "type",
                                    val, typeName + "fullname");
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Maps basictypeother codes to cache-table prefixes; codes not listed, such as 9, 11 or
        /// 12, give "self". With code 2, the callers read table "ptype" and field "pfullname".
        /// </summary>
        public static string GetTypeName(int basicTypeOther)
        {
            string baseName = "";
            switch (basicTypeOther)
            {
                case 1:
                    baseName = "a";
                    break;

                case 2:
                    baseName = "p";
                    break;

                case 3:
                    baseName = "b";
                    break;

                case 4:
                    baseName = "e";
                    break;

                case 5:
                    baseName = "k";
                    break;

                case 6:
                    baseName = "d";
                    break;

                case 7:
                    baseName = "r";
                    break;

                case 8:
                    baseName = "v";
                    break;

                case 10:
                    baseName = "z";
                    break;

                case 13:
                    baseName = "f";
                    break;

                case 14:
                    baseName = "fm";
                    break;

                case 15:
                    baseName = "s";
                    break;

                case 17:
                    baseName = "zc";
                    break;

                case 22:
                    baseName = "fda";
                    break;

                case 23:
                    baseName = "pp";
                    break;

                case 24:
                    baseName = "kw";
                    break;
                default:
                    baseName = "self";
                    break;
            }
            return baseName;
        }
        /// <summary>
        /// 增加右击自定义列
        /// </summary>
        /// <param name="columns"></param>
        /// <param name="IsV"></param>
        public static void AddRightClickZHColumn(IList<Column> columns, bool IsV = true)
        {
            // Appends three memo columns, standard, type and pcomment, each 100 wide and visible
            // according to IsV.
            columns.Add(HHColumn.MemoColumn("组合套件规格", "standard", IsV, true));
            columns[columns.Count - 1].Width = new DataGridLength(100);
            columns.Add(HHColumn.MemoColumn("组合套件型号", "type", IsV, true));
            columns[columns.Count - 1].Width = new DataGridLength(100);
            columns.Add(HHColumn.MemoColumn("组合套件摘要", "pcomment", IsV, true));
            columns[columns.Count - 1].Width = new DataGridLength(100);
        }
        /// <summary>
        /// 隐藏右击自定义列
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="IsV"></param>
        public static void HideRightClickZHColumn(GraspGrid grid, bool IsV = false)
        {
            // All three columns must exist, because FindColumn's result is used directly.
            grid.FindColumn("standard").IsVisible = IsV;
            grid.FindColumn("type").IsVisible = IsV;
            grid.FindColumn("pcomment").IsVisible = IsV;
        }
        #endregion
        /// <summary>
        /// 检查商品的使用模型
        /// 是否被其他单据限制了模式
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="manCode"></param>
        /// <param name="rec"></param>
        public static bool CheckPtypeMode(int mode, string manCode, string rec)
        {
            ReportCommonServiceProxy service = new ReportCommonServiceProxy();
            return service.CheckPtypeMode(mode, manCode, rec);
        }
        #region 业务数据入口
        /// <summary>
        /// 业务数据调用
        /// </summary>
        /// <param name="grids"></param>
        public static void BusinessColumn(params XWGrid[] grids)
        {
            // For each visible grid, enables expressions and sets addType to 1. It installs
            // SetBusinessColumn as the add/modify/delete callback and GetAllBusinessColumnValue as
            // the before-modify hook, then loads the saved business columns. Hidden grids are
            // skipped entirely and get neither hooks nor columns.
            foreach (XWGrid grid in grids)
            {
                if (grid.IsVisible)
                {
                    grid.AllowExpression = true;
                    grid.addType = 1;
                    grid.setBusinessColumn = new XWGrid.SetBusinessColumn(ReportCommon.SetBusinessColumn);
                    grid.beforeModifyRowData = new DataGrid.BeforeModifyRowData(ReportCommon.GetAllBusinessColumnValue);
                    ReportCommon.AddBusinessColumns(grid);
                }
            }

        }
        /// <summary>
        /// Any value other than 1 or 0 deletes the selected column.
        /// </summary>
        public static void SetBusinessColumn(XWGrid grid, int type)
        {
            // type : 1 --新增  0--设置 -1--删除

            if (type == 1)
            {
                AddBusinessColumn(grid);
            }
            else if (type == 0)
            {
                UpdateBusinessColumn(grid);
            }
            else
            {
                DeleteBusinessColumn(grid);
            }
        }
        /// <summary>
        /// Needs a ptypeid or etypeid column; "p" wins when both exist, and with neither,
        /// CheckError reports the message. After the dialog, the Ok handler builds a read-only,
        /// 120-wide ButtonColumn whose caption, field and name all equal the chosen showname. It
        /// stores busytype and paramlist from the dialog and places the column after the selected
        /// one. The column's button recomputes the selected row and re-submits it.
        /// </summary>
        public static void AddBusinessColumn(XWGrid grid)
        {
            bool isExist1 = grid.FindColumn("ptypeid") != null; //检验是否存在商品编号
            bool isExist2 = grid.FindColumn("etypeid") != null; //检验是否存在职员编号
            AssitDataColEditorAction action = new AssitDataColEditorAction();
            if (isExist1)
                action.type = "p";
            else if (isExist2)
                action.type = "e";
            else
                UIUtils.CheckError(grid.FindColumn("ptypeid") == null, "没有和当前表格相关的业务数据类型");

            action.Vchtype = grid.ConfigID;
            action.grid = grid;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                string iString = action.PageParams.GetValue<string>("showname", "");
                ButtonColumn tcolumn = new ButtonColumn()
                {
                    Caption = iString,
                    DataField = iString,
                    IsVisible = true,
                    IsReadOnly = true, Width = new DataGridLength(120)
                };
                tcolumn.busyType = action.PageParams.GetValue<int>("busytype", 0);
                tcolumn.paramList = action.PageParams.GetValue<string>("paramlist", "");
                tcolumn.DesignCaption = iString;
                tcolumn.ColumnName = iString;
                tcolumn.DesignVisible = true;
                tcolumn.IsEnabled = grid.IsEnabled;
                grid.NotifyColumnReordered();
                grid.AddColumnAfter(tcolumn, grid.SelectedColumn);//新增列在当前列
                tcolumn.InternalInitialize();
                tcolumn.buttonClick = (sender2) =>
                {
                    IHashObject rowData = tcolumn.OwningGrid.SelectedRowData;
                    ReportCommon.GetBusinessColumnValue(rowData, tcolumn);
                    tcolumn.OwningGrid.ModifySelectedRowData(rowData);
                };
            
            };
        }
        /// <summary>
        /// Only ButtonColumns with a non-empty paramList count as business columns. For those, the
        /// dialog opens in modify mode with the column's field as its name. Ok replaces busyType
        /// and paramList without changing the caption or position.
        /// </summary>
        public static void UpdateBusinessColumn(XWGrid grid)
        {

            Column clm = grid.SelectedColumn;
            if (clm is ButtonColumn)
            {
                ButtonColumn tcl = (ButtonColumn)(clm);
                if (!string.IsNullOrEmpty(tcl.paramList))
                {
                    AssitDataColEditorAction action = new AssitDataColEditorAction();

                    bool isExist1 = grid.FindColumn("ptypeid") != null; //检验是否存在商品编号
                    bool isExist2 = grid.FindColumn("etypeid") != null; //检验是否存在职员编号
                    if (isExist1)
                        action.type = "p";
                    else if (isExist2)
                        action.type = "e";
                    else
                        UIUtils.CheckError(grid.FindColumn("ptypeid") == null, "没有和当前表格相关的业务数据类型");
                    action.Vchtype = grid.ConfigID;
                    action.grid = grid;
                    action.showName = tcl.DataField; //显示列名
                    action.isModify = true; //判断是否为修改模式
                    action.ExecuteModal();
                    action.Form.Ok += (sender1, e1) =>
                    {
                        tcl.busyType = action.PageParams.GetValue<int>("busytype", 0);
                        tcl.paramList = action.PageParams.GetValue<string>("paramlist", "");
                    };
                }
            }
        }
        /// <summary>
        /// Deletes only business columns. The server delete runs first; the column, its reorder and
        /// config notifications, and any filter-panel filters are removed only in the success
        /// callback.
        /// </summary>
        public static void DeleteBusinessColumn(XWGrid grid)
        {
            AssitDataColEditorServiceProxy service = new AssitDataColEditorServiceProxy();
            Column clm = grid.SelectedColumn;
            if (clm is ButtonColumn)
            {
                ButtonColumn tcl = (ButtonColumn)(clm);
                if (!string.IsNullOrEmpty(tcl.paramList))
                {
                    service.DelBusinessColumn(grid.ConfigID, tcl.DataField, "Grid", new WebServiceSucceedEventHandler(() =>
                    {
                        grid.Columns.Remove(tcl);
                        grid.NotifyColumnReordered();
                        grid.NotifyConfigChanged();
                        if (grid.UseFilterPanel)
                        {
                            grid.FilterPanel.DeleteFilters(tcl.DataField);
                        }
                    }));
                }
            }
        }
        /// <summary>
        /// 添加业务数据列
        /// </summary>
        /// <param name="grid"></param>
        public static void AddBusinessColumns(XWGrid grid)
        {
            // Builds one ButtonColumn per saved definition for the grid's ConfigID and appends it.
            // Unlike columns created in AddBusinessColumn, this button does not call
            // GetBusinessColumnValue itself; it only passes the selected row to
            // ModifySelectedRowData.
            AssitDataColEditorServiceProxy service = new AssitDataColEditorServiceProxy();
            IList list = service.QueryBusinessColumn(grid.ConfigID, "", "");
            foreach (IHashObject obj in list)
            {
                string capionString = obj.GetValue<string>("showname", "");
                ButtonColumn column = new ButtonColumn()
                {
                    Caption = capionString,
                    DataField = capionString,
                    IsVisible = true,
                    IsReadOnly = true, Width = new DataGridLength(120)
                };
                column.busyType = obj.GetValue<int>("busytype", 0);
                column.paramList = obj.GetValue<string>("paramlist", "");
                column.buttonClick = (sender1) =>
                {
                    IHashObject rowData = column.OwningGrid.SelectedRowData;
                    column.OwningGrid.ModifySelectedRowData(rowData);
                };
                string ComName = obj.GetValue<string>("gridname", "grid");
                if (grid == null)
                {
                    throw new Exception("表格" + ComName + "不存在！");
                }
                grid.Columns.Add(column);
            }

        }

        /// <summary>
        /// Fills one business column for one row; rows with at most one key are ignored. busyType 1
        /// shows *** unless the operator holds both limit 403 and limit 846. Types below 5 need a
        /// product id and do nothing without one. SetParamlist parses the column's paramList: index
        /// 0 picks the store source, index 1 the employee source, and index 2 the number of days
        /// back.
        /// </summary>
        public static void GetBusinessColumnValue(IHashObject row, ButtonColumn column)
        {
            if (row == null || row.Count <= 1)
                return;
            if (!(LimitUtils.Limit(403, OperatorLimit.Has) &&
                LimitUtils.Limit(846, OperatorLimit.Has)))
            {
                if (column.busyType == 1) //上次一次采购价
                {
                    row[column.DataField] = "***";
                    return;
                }
            }
            
            bool isShow= column.busyType < 5 ? true : false;
            string ptypeid = "";
            if (isShow)
            {
                ptypeid = row.GetValue<string>("ptypeid", "");
                if (string.IsNullOrEmpty(ptypeid)) return;
            }
            
            IHashObject HMinHashObject = new HashObject();
            HMinHashObject["busytype"] = column.busyType;
            if (isShow)
            {
                HMinHashObject["ptypeid"] = ptypeid;
            }
            AssitDataColEditorAction action = new AssitDataColEditorAction();
            action.SetParamlist(column.paramList);

            switch (column.busyType)
            {
                case 2:              //期初数量 
                    // With paramlist[2] of 30, the range runs from 30 days before today to today,
                    // both formatted as yyyy-MM-dd.
                    HMinHashObject["begindate"] = DateTime.Now.AddDays(-action.paramlist[2]).ToString("yyyy-MM-dd");
                    HMinHashObject["enddate"] = DateTime.Now.ToString("yyyy-MM-dd");
                    HMinHashObject["operatorid"] = UserInfo.UserID;
                    break;
                case 3: //库存数量
                case 4: //分仓库存
                    // Store source 0 takes the row's ktypeid, falling back to ktypeid2. Sources 1
                    // and 2 read the form's Ktype or Ktype2 selector when it exists and is
                    // visible. Any other source, or a hidden selector, leaves the filter empty.
                    int ktyped2 = action.paramlist[0];
                    string filter = "";
                    if (ktyped2 == 0)
                    {
                        filter = row.GetValue<string>("ktypeid", "");
                        if (string.IsNullOrEmpty(filter))
                        {
                            filter = row.GetValue<string>("ktypeid2", "");
                        }
                    }

                    if (ktyped2 == 1)
                    {
                        GraspXWSelectorEdit ktypeid = column.OwningGrid.Form.FindControl<GraspXWSelectorEdit>("Ktype");
                        bool isKtypeid = ktypeid != null && ktypeid.IsVisible;
                        filter = isKtypeid ? ktypeid.Value.ToString() : "";
                    }

                    if (ktyped2 == 2)  //只有往来单据才有多仓
                    {
                        GraspXWSelectorEdit ktypeid2 = column.OwningGrid.Form.FindControl<GraspXWSelectorEdit>("Ktype2");
                        bool isktypeid2 = ktypeid2 != null && ktypeid2.IsVisible;
                        filter = isktypeid2 ? ktypeid2.Value.ToString() : "";
                    }

                    HMinHashObject["ktypeid"] = filter;
                    HMinHashObject["operatorid"] = UserInfo.UserID;
                    break;
                case 5:    //本月累计付款
                case 6:    //本月累计收款
                case 7:    //本期爆损/赠送
                case 8:    //累计赠送
                    int edtpyed2 = action.paramlist[1];
                    string filter1 = "";
                    if (edtpyed2 == 0)
                    {
                        filter1 = row.GetValue<string>("etypeid", "");

                    }
                    else
                    {
                        GraspXWSelectorEdit edtpye = column.OwningGrid.Form.FindControl<GraspXWSelectorEdit>("Etype");
                        bool isEdtpye = edtpye != null && edtpye.IsVisible;
                        filter1 = isEdtpye ? edtpye.Value.ToString() : "";
                    }
                    // Types 5 to 8 map to cmode 0 to 3. The employee comes from the row for source
                    // 0, and otherwise from a visible Etype selector.
                    HMinHashObject["cmode"] = column.busyType - 5;
                    HMinHashObject["etypeid"] = filter1;
                    HMinHashObject["begindate"] = DateTime.Now.AddDays(-action.paramlist[2]).ToString("yyyy-MM-dd");
                    HMinHashObject["enddate"] = DateTime.Now.ToString("yyyy-MM-dd");
                    HMinHashObject["operatorid"] = UserInfo.UserID;
                    break;
                case 0: //上次进货成本价
                case 1: //上次进货完全成本
                    break;
            }

            AssitDataColEditorServiceProxy service = new AssitDataColEditorServiceProxy();
            decimal result = (decimal)service.GetBusinessColumnValue(HMinHashObject);

            // Types 0 and 1 are formatted as prices and type 2 as a quantity. Types 3 and 4 are
            // formatted as quantities, except for products whose cached ptypetype is "1", which
            // get an empty cell. Every other type is formatted as a total.
            if (column.busyType == 0 || column.busyType == 1)
            {
                row[column.DataField] = FormatData.FormatPrice(result);
            }
            else if (column.busyType == 2 || column.busyType == 3 || column.busyType == 4)
            {
                if (column.busyType == 2)
                {
                    row[column.DataField] = FormatData.FormatQty(result);
                }
                else
                {
                    string ptypetype = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeid, "ptypetype").ToString();
                    if (ptypetype == "1")
                    {
                        row[column.DataField] = "";
                    }
                    else
                    {
                        row[column.DataField] = FormatData.FormatQty(result);
                    }
                }
            }
            else
            {
                row[column.DataField] = FormatData.FormatTotal(result);
            }
        }
        /// <summary>
        /// Recomputes every business column of the grid for the row being modified. Business
        /// columns are recognised as ButtonColumns with a non-empty paramList.
        /// </summary>
        public static void GetAllBusinessColumnValue(object sender, object objrow)
        {
            XWGrid grid1 = (XWGrid)sender;
            IHashObject row = (IHashObject)objrow;
            foreach (Column clm in grid1.Columns)
            {
                if (clm is ButtonColumn)
                {
                    ButtonColumn tcl = (ButtonColumn)(clm);
                    if (!string.IsNullOrEmpty(tcl.paramList))
                    {
                        ReportCommon.GetBusinessColumnValue(row, tcl);
                    }
                }
            }

        }
        #endregion

        /// <summary>
        /// 读取合并字段列表
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetErpConfig(string name)
        {
            UpdateOnelyInfoServiceProxy service = new UpdateOnelyInfoServiceProxy();
            string value = service.GetErpConfig(name);
            return value;
        }
    }
}
