/*
 * Handles the list page's actions on base-information records: delete, classify, stop/start,
 * switching between list and group view, reordering rows and opening a query dialog. Each action
 * reads the mode from PageParams["cmode"] and the selected grid row, and maps the mode to an id
 * column, table and base type through GetBasicInformation. It then sends a HashObject request to
 * the page's Service proxy and updates the grid, tree view and base-info cache in the result
 * callback. The non-ZC delete path and stop/start also pass the id to ErpInfo. PageParams is
 * shared state throughout: GetSortColumn writes the sort field before refreshes, ActionClosed
 * clears the status after logging, and an emptied group sets deletedFlag and deletedTypeId.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Xml.Serialization;

using Carpa;
using Carpa.Collections;
using Galbenia.Serialization;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.XiWa;

using CarpaServer.Base.Proxy;
using CarpaServer.Report.Proxy;
using CarpaClient.Report;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Print;


using CarpaServer.Common.Proxy;
using CarpaClientScheme.Report;
using System.Linq;
using CarpaServer.Other.Proxy;

namespace CarpaClient.Report
{
    public partial class GetGoodsBaseGroup : ReportPage<GetBaseGroupServiceProxy>
    {
        /// <summary>
        /// 定义排序
        /// </summary>
        void GetSortColumn()
        {
            // Takes the first column whose SortOrder is set and stores its DataField and direction
            // in PageParams, so the grid refresh after an action keeps the user's sort. If no
            // column is sorted, orderfield and ascending keep their old values.
            foreach (Column item in MainForm.Grid.Columns)
            {
                if (item.SortOrder != ColumnSortOrder.None)
                {
                    PageParams["orderfield"] = item.DataField;
                    PageParams["ascending"] = (item.SortOrder == ColumnSortOrder.Ascending || item.SortOrder == ColumnSortOrder.None);
                    break;
                }

            }
        }
        /// <summary>
        /// 窗体关闭得时候消息
        /// </summary>
        void ActionClosed()
        {
            // Status is read as an int. Add and AddSaveAndNew share one log entry, Edit and
            // ClassfiyAdd each write their own, and any other status writes nothing.
            int status = PageParams.GetValue<int>("status");
            switch (status)
            {
                case (int)BaseTypePageStatus.Add:
                case (int)BaseTypePageStatus.AddSaveAndNew: 
                    {
                        string obj = "新增";
                        BusinessComm.WriteLog(MainForm.Title, obj, "", 0);
                        break;
                    }
                case (int)BaseTypePageStatus.Edit:
                    {
                        string obj = "修改";
                        BusinessComm.WriteLog(MainForm.Title, obj, "", 0);
                        break;
                    }
                case (int)BaseTypePageStatus.ClassfiyAdd:
                    {
                        string obj = "分类";
                        BusinessComm.WriteLog(MainForm.Title, obj, "", 0);
                        break;
                    }
                default:
                    break;
            }
            // Resetting status to None after logging means a later close without a new add, edit
            // or classify does not log the same operation again.
            PageParams["status"] = (int)BaseTypePageStatus.None;
        }
        /// <summary>
        /// 事件绑定:删除按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoDelete(object sender, EventArgs e)
        {
            // No selected row (index -1) means there is nothing to delete, so the method exits
            // before any permission check or log write.
            if (MainForm.Grid.SelectedRowIndex < 0)
            {
                return;
            }
            AppUtilsClient.CheckActiveThrowMessage();
            // Stores the current sort column before the delete, so the grid refresh in the
            // callback reloads in the same order.
            GetSortColumn();
            IHashObject data = MainForm.Grid.SelectedRowData;
            string mode = PageParams.GetValue<string>("cmode");


            // Modes F, FM, S and C are checked against the LimitMdiDeleteOld permission and every
            // other mode against LimitMdiDelete. A failed check returns without touching data.
            if (mode == "F" || mode == "FM" || mode == "S" || mode == "C")
            {
                if (!CheckLimit(OperatorLimit.LimitMdiDeleteOld, 1))
                {
                    return;
                }

            }
            else
            {
                if (!CheckLimit(OperatorLimit.LimitMdiDelete, 1))
                {
                    return;
                }
            }


            // The id column depends on the mode, and a row without that column yields an empty
            // string. The parent id and table map are fetched before the empty check, but nothing
            // uses them when the method returns at the next test.
            string tempTypeId = data.GetValue<string>(GetBasicInformation.GetBaseTypeId(mode), string.Empty);
            string tempParid = GetBasicInformation.GetBaseParid(tempTypeId);
            IDictionary<string, string> tableDic = GetBasicInformation.GetTableName();
            if (tempTypeId == string.Empty)
            {
                return;
            }

            {
                string obj = "删除";
                // The delete is logged here, before the user confirms, so cancelling the
                // confirmation still leaves the log entry.
                BusinessComm.WriteLog(MainForm.Title, obj, "", 0);
            }

            // In mode P, ids beginning with 99999 are refused before the confirmation dialog
            // opens.
            UIUtils.CheckError((mode == "P" && tempTypeId.StartsWith("99999")), "总店传输商品不允许删除！");

            // Everything below runs only after the user accepts the prompt saying deleted data
            // cannot be restored.
            GraspMessageBox.ConfirmOk("数据删除后不能恢复，请确认删除！", () =>
            {
                //是否可以删除
                IHashObject obj = new HashObject();
                // obj carries the request: typeid from the row, dbname from the table map (empty
                // if the mode has no entry), the base type and the mode.
                obj["typeid"] = data[GetBasicInformation.GetBaseTypeId(mode)];
                obj["dbname"] = tableDic.ContainsKey(mode) ? tableDic[mode] : string.Empty;
                obj["type"] = GetBasicInformation.GetBaseType(mode);
                obj["mode"] = mode;

                // IsDelZC is queried for every mode with the selected id. Its result only changes
                // the flow when the mode is ZC and it returns 1; that case needs a second
                // confirmation that related business documents lose the entry too.
                int aDelType = Service.IsDelZC(obj.GetValue<string>("typeid"));
                if (mode == "ZC" && aDelType == 1)
                {
                    String askMsg = "该装车信息在业务单据有被使用，继续删除操作将会导致业务单据上该装车信息也一并被删除，请确认是否继续？";
                    String[] ButtonNames = { "是(Y)", "否(N)", "取消(C)" };
                    Boolean hasCancelButtion = true;

                    GraspMessageBox.Ask(askMsg, ButtonNames, hasCancelButtion,
                    action =>
                    {
                        // Only the first button (index 0) goes on to delete. The other two choices
                        // leave the record as it is.
                        if (action == 0)
                        {
                            // aDelType is added to the request only on this path, so the server
                            // receives the in-use value for ZC records.
                            obj["aDelType"] = aDelType;
                            obj["mode"] = "ZC";
                            Service.BasicInfoDelete(obj, result =>
                            {
                                // A non-zero result is passed to DeleteMessage to get the text
                                // that CheckError shows.
                                if (result != 0)
                                {
                                    UIUtils.CheckError(true, AppUtilsClient.DeleteMessage(result));
                                }
                                int rowIndex = MainForm.Grid.SelectedRowIndex;
                                int rowcount = MainForm.Grid.RowCount;
                                IHashObject datas = new HashObject();
                                datas["rowindex"] = rowIndex;
                                datas["rowcount"] = rowcount;
                                datas["pageindex"] = MainForm.Grid.Pager.PageIndex;
                                // Unless the grid showed exactly one row on the first page, the
                                // cache entry is cleared and the grid reloaded using the old row
                                // index, row count and page index.
                                if (rowcount != 1 || MainForm.Grid.Pager.PageIndex != 0)
                                {
                                    XWClientBaseInfoCache.InvalidateBaseInfoCache(GetBasicInformation.GetBaseType(mode), obj["typeid"]);
                                    BusinessComm.DelectToRefreshGrid(MainForm.Grid, PageParams, datas);
                                }
                                else
                                {
                                    XWClientBaseInfoCache.InvalidateBaseInfoCache(GetBasicInformation.GetBaseType(mode), obj["typeid"]);
                                    // Here the deleted row was the only one on page 0, so rowcount
                                    // goes from 1 to 0. If the parent id is neither 00000 nor
                                    // empty, the group is now empty.
                                    rowcount = rowcount - 1;
                                    datas["rowcount"] = rowcount;
                                    if (tempParid != "00000" && tempParid != string.Empty && rowcount == 0 && MainForm.Grid.Pager.PageIndex == 0)
                                    {
                                        // An emptied sub-group closes this page and leaves
                                        // deletedFlag and deletedTypeId in PageParams. The tree is
                                        // then refreshed at the parent of tempParid, or as a whole
                                        // when that parent is 00000.
                                        MainForm.Close.DoClick();
                                        String deletedParid = tempTypeId;
                                        PageParams["deletedFlag"] = true;
                                        PageParams["deletedTypeId"] = deletedParid;
                                        if (CarpaClient.Common.ReportCommon.GetParentId(tempParid) != "00000")
                                        {
                                            RefreshPNode(CarpaClient.Common.ReportCommon.GetParentId(tempParid), true);
                                        }
                                        else
                                        {
                                            MainForm.BaseInfoTreeView.Refresh();
                                        }
                                    }
                                    else
                                    {
                                        // Otherwise the ClassPath label is cleared, the grid and
                                        // tree reload, and the node for the current parid (00000
                                        // when unset) is refreshed without closing the page.
                                        MainForm.FindControl<Label>("ClassPath").Text = string.Empty;
                                        BusinessComm.DelectToRefreshGrid(MainForm.Grid, PageParams, datas);
                                        MainForm.BaseInfoTreeView.Refresh();

                                        RefreshPNode(PageParams.GetValue<string>("parid", "00000"), false);
                                    }

                                }

                                string id = obj.GetValue<string>("typeid");
                                // In mode P, an id longer than five characters has a parent id
                                // equal to the id minus its last five characters, e.g. 0000100002
                                // gives 00001. That parent's cached ptype entry is invalidated and
                                // updated.
                                if (mode == "P" && id.Length > 5)
                                {
                                    XWClientBaseInfoCache.InvalidateBaseInfoCache("ptype", id.Substring(0, id.Length - 5));
                                    XWClientBaseInfoCache.UpdateCache("ptype", "ptypeid", id.Substring(0, id.Length - 5));
                                }
                            });
                        }
                    });
                }
                else
                {
                    // Deletes in modes other than ZC, and ZC deletes where IsDelZC does not return
                    // 1, go straight to the server. They use the same request and the same grid,
                    // tree and cache handling as the ZC branch.
                    Service.BasicInfoDelete(obj, result =>
                    {
                        if (result != 0)
                        {
                            UIUtils.CheckError(true, AppUtilsClient.DeleteMessage(result));
                        }

                        int rowIndex = MainForm.Grid.SelectedRowIndex;
                        int rowcount = MainForm.Grid.RowCount;
                        IHashObject datas = new HashObject();
                        datas["rowindex"] = rowIndex;
                        datas["rowcount"] = rowcount;
                        datas["pageindex"] = MainForm.Grid.Pager.PageIndex;
                        // Same rule as the ZC branch: only a single row on page 0 leads to the
                        // empty-group handling below.
                        if (rowcount != 1 || MainForm.Grid.Pager.PageIndex != 0)
                        {
                            XWClientBaseInfoCache.InvalidateBaseInfoCache(GetBasicInformation.GetBaseType(mode), obj["typeid"]);
                            BusinessComm.DelectToRefreshGrid(MainForm.Grid, PageParams, datas);
                        }
                        else
                        {
                            XWClientBaseInfoCache.InvalidateBaseInfoCache(GetBasicInformation.GetBaseType(mode), obj["typeid"]);
                            rowcount = rowcount - 1;
                            datas["rowcount"] = rowcount;
                            if (tempParid != "00000" && tempParid != string.Empty && rowcount == 0 && MainForm.Grid.Pager.PageIndex == 0)
                            {
                                MainForm.Close.DoClick();
                                String deletedParid = tempTypeId;
                                PageParams["deletedFlag"] = true;
                                PageParams["deletedTypeId"] = deletedParid;
                                if (CarpaClient.Common.ReportCommon.GetParentId(tempParid) != "00000")
                                {
                                    RefreshPNode(CarpaClient.Common.ReportCommon.GetParentId(tempParid), true);
                                }
                                else
                                {
                                    MainForm.BaseInfoTreeView.Refresh();
                                }
                            }
                            else
                            {
                                MainForm.FindControl<Label>("ClassPath").Text = string.Empty;
                                BusinessComm.DelectToRefreshGrid(MainForm.Grid, PageParams, datas);
                                MainForm.BaseInfoTreeView.Refresh();

                                RefreshPNode(PageParams.GetValue<string>("parid", "00000"), false);
                            }

                        }
                        // The ERP copy is handled after the local refresh, and ErpInfo decides
                        // whether anything is sent. The ZC confirmation path above has no such
                        // call.
                        string temp = obj.GetValue<string>("typeid");
                        if (mode == "P" && temp.Length > 5)
                        {
                            XWClientBaseInfoCache.InvalidateBaseInfoCache("ptype", temp.Substring(0, temp.Length - 5));
                            XWClientBaseInfoCache.UpdateCache("ptype", "ptypeid", temp.Substring(0, temp.Length - 5));
                        }

                        //ERP档案删除
                        ErpInfo(temp, mode, "0", "InfoDelete");
                    });
                }
                // Set as soon as the confirmation is accepted, whichever branch ran, even when the
                // ZC prompt was answered with no or cancel.
                IsDeleteButtonClicked = true;
            });
        }
        /// <summary>
        /// 分类
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoClassify(object sender, EventArgs e)
        {
            // Classify needs a selected row. With none, the method returns before the active
            // check.
            if (MainForm.Grid.SelectedRowIndex < 0)
            {
                return;
            }
            AppUtilsClient.CheckActiveThrowMessage();
            String mode = PageParams.GetValue<string>("cmode");


            // Both branches check LimitMdiDeleteOld, so every mode needs that permission to
            // classify.
            if (mode == "F" || mode == "FM" || mode == "S" || mode == "C")
            {
                if (!CheckLimit(OperatorLimit.LimitMdiDeleteOld, 1))
                {
                    return;
                }

            }
            else
            {
                if (!CheckLimit(OperatorLimit.LimitMdiDeleteOld, 1))
                {
                    return;
                }

            }


            IHashObject data = MainForm.Grid.SelectedRowData;
            // An empty id, meaning the mode's id column is missing from the row, stops here
            // without a message.
            string tempTypeId = data.GetValue<string>(GetBasicInformation.GetBaseTypeId(mode), string.Empty);
            if (tempTypeId == string.Empty)
            {
                return;
            }

            // As with delete, mode P ids beginning with 99999 cannot be classified.
            UIUtils.CheckError((mode == "P" && tempTypeId.StartsWith("99999")), "总店传输商品不允许分类！");

            // Location checks apply only when SysData.TraDevVersion is 4 and the mode is P. Every
            // other case goes directly to BaseInfoClassify.
            if (SysData.TraDevVersion == 4 && mode == "P")
            {
                int Cakwmancode;//1：货位管理
                // Goods whose cached ptype record has cakwmancode 1 are refused. A missing field
                // reads as 0 and passes.
                IHashObject infoData = AppUtilsClient.GetbaseInfoCach("ptype", tempTypeId);
                Cakwmancode = infoData.GetValue<int>("cakwmancode", 0);
                UIUtils.CheckError(Cakwmancode == 1, SysData.KwTypeName + "管理不能分类！");

                // If location details exist for the goods, the user must confirm their removal
                // first. Declining stops the whole classify.
                if (Service.CheckKWDetailExist(tempTypeId))
                {
                    String askMsg = "请确认删除该商品" + SysData.KwTypeName + "信息并进行分类吗？";
                    GraspMessageBox.Confirm(askMsg, (bool ok) =>
                    {
                        if (!ok)
                            return;
                        // Location details are deleted only after the classify check passes.
                        IHashObject chk = new HashObject();
                        chk["typeid"] = tempTypeId;
                        chk["cbase"] = mode;
                        Service.CanBeClassed(chk, result =>
                        {
                            if (result == 0 && CheckBase(tempTypeId))
                                Service.DelKWDetail(tempTypeId); //删除商品关联的货位信息
                            // BaseInfoClassify runs whether or not the details were deleted. It
                            // repeats the CanBeClassed check itself, so a refused item still gets
                            // the refusal message there.
                            BaseInfoClassify(mode, tempTypeId);
                        });
                    });
                }
                else
                {
                    BaseInfoClassify(mode, tempTypeId);
                }
            }
            else
            {
                BaseInfoClassify(mode, tempTypeId);
            }


        }

        /// <summary>
        /// Asks the server whether tempTypeId can be classified. On result 0 it opens the edit page
        /// in ClassfiyAdd status with the selected record as the parent of the new entry.
        /// </summary>
        private void BaseInfoClassify(String mode, String tempTypeId)
        {
            //是否可以分类
            IHashObject obj = new HashObject();
            obj["typeid"] = tempTypeId;
            obj["cbase"] = mode;

            Service.CanBeClassed(obj, result =>
            {
                if (result == 0)
                {
                    // For modes B, E, K, P and C the record must still pass CheckBase. Other modes
                    // skip that check.
                    UIUtils.CheckError((mode == "B" || mode == "E" || mode == "K" || mode == "P" || mode == "C") && !CheckBase(tempTypeId), "数据已被删除或停用，不能分类；请重新选择数据后，再进行分类！");
                    //到编辑窗体
                    obj["rowIndex"] = -1;
                    // obj is reused as the edit page's input. rowIndex -1 marks no grid row, and
                    // parid and typeid both equal the selected id.
                    obj["mode"] = BaseTypePageStatus.ClassfiyAdd;
                    obj["parid"] = tempTypeId;
                    obj["typeid"] = tempTypeId;
                    obj["ReadOnly"] = false;
                    EditPageAction(obj, GetBasicInformation.GetParamMode(mode), BaseTypePageStatus.ClassfiyAdd);
                }
                else
                {
                    // A refusal reuses the delete message text with 不能删除 replaced by 不能分类, so one
                    // message table serves both actions.
                    UIUtils.CheckError(true, AppUtilsClient.DeleteMessage(result).Replace("不能删除", "不能分类"));
                }
            });
        }
        /// <summary>
        /// 列表与树视图切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoListShow(object sender, EventArgs e)
        {
            // Toggles between a flat list and a grouped tree, choosing the direction from the
            // ListShow button's current text, and reloads the grid with the matching PageParams.
            String tempParid = String.Empty;
            String mode = PageParams.GetValue<string>("cmode");
            String tempTypeId = MainForm.Grid.SelectedRowIndex == -1 ? String.Empty : MainForm.Grid.SelectedRowData.GetValue<string>(GetBasicInformation.GetBaseTypeId(mode), String.Empty);
            tempParid = GetBasicInformation.GetBaseParid(tempTypeId);
            // With no selected row or no id, the toggle is allowed only at the root: the parent id
            // must be empty or 00000, and BootId must be 00000.
            if ((MainForm.Grid.SelectedRowIndex < 0 || tempTypeId == String.Empty))
            {
                UIUtils.CheckError((tempParid != String.Empty && tempParid != "00000") || BootId != "00000", "数据已为空且不是根目录，不能分组或列表；请刷新数据后，再进行操作！");
                tempTypeId = "00000";
            }

            String showListText = MainForm.FindControl<Button>("ListShow").Text;
            // The text 列表 means the page is in group mode and is switching to list. The button
            // text is flipped in each branch so the next click goes the other way.
            if (showListText == "列表")
            {
                //切换成列表
                PageParams["treeOrList"] = TreeOrList.List;
                // List mode widens the grid to the host width less 30. ModifyOrder is disabled in
                // list mode and re-enabled in group mode.
                MainForm.Grid.Width = UIUtils.ApplicationHostSize.Width - 30;

                //设置成list模式
                MainForm.FindControl<Button>("ListShow").Text = "分组";

                IsOrderEndable(false);
                var rowdata = MainForm.Grid.SelectedRowData;
                //指定的默认查询条件
                var typeId = rowdata == null ? string.Empty : rowdata[GetBasicInformation.GetBaseTypeId(PageParams.GetValue<string>("cmode"))].ToString();
                // The query scope becomes the selected row's parent. A 5-character id sets parid
                // and sztypeid to 00000. A longer id drops its last five characters, e.g.
                // 0000100003 gives 00001. With no row or a shorter id, neither value changes.
                if (typeId.Length == 5)
                {
                    PageParams["parid"] = PageParams["sztypeid"] = "00000";
                    MainForm.FindControl<XWGrid>("Grid").Pager.Refresh(PageParams);
                }
                else if (typeId.Length > 5)
                {
                    PageParams["parid"] = PageParams["sztypeid"] = typeId.Substring(0, typeId.Length - 5);
                    MainForm.FindControl<XWGrid>("Grid").Pager.Refresh(PageParams);
                }
            }
            else
            {
                //切换成分组
                PageParams["treeOrList"] = TreeOrList.GrpTree;
                // In group mode, when SysCon.DirBoard is set, the grid is narrowed by the tree
                // view and its spacer. Otherwise it keeps the full width less 30.
                MainForm.Grid.Width = SysCon.DirBoard ? UIUtils.ApplicationHostSize.Width - MainForm.BaseInfoTreeSpacer.Width - MainForm.BaseInfoTreeView.Width - 30 : UIUtils.ApplicationHostSize.Width - 30;
                //设置成tree模式
                MainForm.FindControl<Button>("ListShow").Text = "列表";

                IsOrderEndable(true);
            }
            // This refresh runs in both directions, after any scope change above.
            MainForm.FindControl<XWGrid>("Grid").Pager.Refresh(PageParams);
        }
        /// <summary>
        /// Enables or disables the ModifyOrder button. It is called with false for list mode and
        /// true for group mode.
        /// </summary>
        void IsOrderEndable(bool isOrder)
        {
            MainForm.FindControl<Button>("ModifyOrder").IsEnabled = isOrder;
        }
        /// <summary>
        /// 停用与启用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoStopuse(object sender, EventArgs e)
        {
            if (MainForm.Grid.SelectedRowIndex < 0)
            {
                return;
            }
            AppUtilsClient.CheckActiveThrowMessage();
            GetSortColumn();
            IHashObject data = MainForm.Grid.SelectedRowData;
            //处理当前操作信息
            IHashObject obj = new HashObject();
            //取得基础表名称
            IDictionary<string, string> tableDic = GetBasicInformation.GetTableName();
            String mode = PageParams.GetValue<string>("cmode");
            // The new state is the opposite of the row's isstop: "1" becomes 0, anything else
            // becomes 1. The row must contain isstop for the ToString call.
            int isStop = data["isstop"].ToString() == "1" ? 0 : 1;

            // The table name is looked up by the mode's key in the table map.
            obj["table"] = tableDic[mode];
            obj["isstop"] = isStop;
            obj["mode"] = mode;
            obj["type"] = GetBasicInformation.GetBaseType(mode);
            obj["typeid"] = data.GetValue<string>(GetBasicInformation.GetBaseTypeId(mode));
            GetBasicInformationProxy service = new GetBasicInformationProxy();
            bool delok = false;
            // Two synchronous checks run before the stop request, refusing a record that is
            // already deleted and one that is already classified.
            delok = service.CheckBaseDelete(mode, obj.GetValue<string>("typeid"));
            UIUtils.CheckError(delok, "记录已经被删除,不能被停用!");
            bool cfeok = false;
            cfeok = service.CheckBaseClass(mode, obj.GetValue<string>("typeid"));
            UIUtils.CheckError(cfeok, "记录已经被分类,不能被停用!");
            // Once the server accepts, the grid reloads and reselects the same row index. The
            // Stopuse button shows the next action (停用 after starting, 启用 after stopping), the
            // cache entry is cleared, and ErpInfo receives the new isstop value.
            Service.SetGoodsStop(obj, result =>
            {
                UIUtils.CheckError(result != 0, "此记录为一个节点或已经被删除，不能停用!");
                //重新刷新Grid
                int rowIndex = MainForm.Grid.SelectedRowIndex;
                MainForm.Grid.Pager.RefreshPage(() =>
                {
                    MainForm.Grid.SelectedRowIndex = rowIndex;
                });
                MainForm.FindControl<Button>("Stopuse").Text = isStop == 0 ? "停用" : "启用";
                XWClientBaseInfoCache.InvalidateBaseInfoCache(GetBasicInformation.GetBaseType(mode), obj["typeid"]);
                //ERP档案停转启用
                ErpInfo(obj["typeid"].ToString(), mode, isStop.ToString(), "InfoStop");
            });
            {
                // The log entry is written as soon as the request is issued, whatever the server
                // returns.
                string obj1 = "停用/启用";
                BusinessComm.WriteLog(MainForm.Title, obj1, "", 0);
            }
        }

        /// <summary>
        /// Forwards a delete or stop/start to the ERP. The mode maps to a model number: P 1, K 2, A
        /// 3, E 4, any other mode 0. Nothing is sent unless GetErpConfig(name) returns "1" and
        /// IsERPBind is true. The name InfoDelete deletes, and any other name updates.
        /// </summary>
        public void ErpInfo(string typeid, string mode, string isstop, string name)
        {
            int model = 0;
            switch (mode)
            {
                case "P": //商品
                    model = 1;
                    break;
                case "K": //客户
                    model = 2;
                    break;
                case "A": //账户
                    model = 3;
                    break;
                case "E": //职员
                    model = 4;
                    break;
            }
            String isNeedUpdates = CarpaClient.Common.ReportCommon.GetErpConfig(name);
            if (isNeedUpdates == "1")
            {
                UpdateOnelyInfoServiceProxy service = new UpdateOnelyInfoServiceProxy();
                if (service.IsERPBind())
                {
                    if (name == "InfoDelete")
                    {
                        //账户只能删除银行账户
                        if (mode == "A")
                        {
                            // For accounts, only the ids under these two prefixes are deleted in
                            // the ERP. Shorter ids do not match either prefix.
                            if (typeid.StartsWith("0000100003") || typeid.StartsWith("0000100004"))
                            {
                                service.DeleteOnelyInfo(typeid, model);
                            }
                        }
                        else
                        {
                            service.DeleteOnelyInfo(typeid, model);
                        }
                    }
                    else
                    {
                        // Non-delete calls pass isstop and a fixed "0" along with the id and
                        // model.
                        service.UpdateOnelyInfo(typeid, isstop, "0", model);
                    }
                }
            }
        }
        /// <summary>
        /// 综合查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoQuery(object sender, EventArgs e)
        {
            // Opens the base-info select dialog modally with the current mode and flags set to N.
            CarpaClient.Base.BaseInfoSelectAction action = new CarpaClient.Base.BaseInfoSelectAction();
            action.PageParams["cmode"] = PageParams.GetValue<string>("cmode");
            action.PageParams["flags"] = "N";
            action.ExecuteModal();
        }

        /// <summary>
        /// Opens a second instance of this page in order mode for the current group and refreshes
        /// this page when it closes.
        /// </summary>
        private void DoModifyOrder(object sender, EventArgs e)
        {
            // Returns only when the grid has at most one row and none is selected. A grid with
            // more rows, or any selection, opens the order page.
            if (MainForm.Grid.DataSource.Count <= 1 && MainForm.Grid.SelectedRowData == null)
            {
                return;
            }
            GetGoodsBaseGroup action = new GetGoodsBaseGroup();
            // The new page's cmode comes from oldmode, not cmode. It shows every row without
            // footer or screening panel.
            action.PageParams["cmode"] = PageParams.GetValue<string>("oldmode");
            action.PageParams["sztypeid"] = PageParams.GetValue<string>("sztypeid");
            action.PageParams["custom1"] = PageParams.GetValue<string>("custom1");
            action.PageParams["operatorid"] = UserInfo.UserID;
            action.PageParams["TreeViewRefresh"] = true;
            action.PageParams["OrderFlag"] = true;
            action.MainForm.Grid.ShowFooter = false;
            action.MainForm.Screening.IsVisible = false;
            action.MainForm.Grid.PagerShowAll = true;
            action.PageParams["slktypeid"] = PageParams.GetValue<string>("slktypeid", string.Empty);

            // On close, the group the order page ended on is copied back to sztypeid and this grid
            // and tree reload. OrderReturnFlag is set, and the tree node with that id is selected
            // when FindNode returns one.
            action.MainForm.Closed += new EventHandler((sender1, e1) =>
            {
                string sztypeid = action.PageParams.GetValue<string>("sztypeid");
                PageParams["sztypeid"] = sztypeid;
                MainForm.Grid.Pager.Refresh(PageParams);
                PageParams["OrderReturnFlag"] = true;
                ReportBasePageAction zm = new ReportBasePageAction();
                MainForm.BaseInfoTreeView.Refresh();
                TreeNode Tree = zm.FindNode(MainForm.BaseInfoTreeView.ChildNodes, sztypeid);

                if (Tree != null)
                {
                    MainForm.BaseInfoTreeView.SelectedNode = Tree;

                }
            });
            action.ExecuteMDI();
        }

        internal void DoMoveUp(object sender, EventArgs e)
        {
            // Moving a row sets IsMoved and OrderFlags and resets OrderNo to 0. RowMoveUp then
            // moves the row on the named grid, and DoMoveDown mirrors this with RowMoveDown.
            IsMoved = true;
            OrderFlags = true;
            OrderNo = 0;
            XWGrid Grid = MainForm.FindControl<XWGrid>("Grid");
            AppUtilsClient.RowMoveUp(Grid);
        }

        internal void DoMoveDown(object sender, EventArgs e)
        {
            IsMoved = true;
            OrderFlags = true;
            OrderNo = 0;
            XWGrid Grid = MainForm.FindControl<XWGrid>("Grid");
            AppUtilsClient.RowMoveDown(Grid);
        }

    }

}
