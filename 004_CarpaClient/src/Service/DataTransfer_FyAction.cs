/*
 * Runs a base-data transfer page with a source grid and a target grid. The user ticks source
 * nodes, picks a target node, and the server moves the ticked nodes under the target either as
 * children or as siblings. The ticked nodes are held in three parallel delimited strings:
 * comma-separated type ids, and semicolon-separated names and user codes. doCheckBox keeps these
 * strings in step and doTransfer reads them. When page parameter t is "3", ifcarrier records
 * whether suppliers or carriers are ticked, so the two kinds are never mixed. doTransfer validates
 * the choice, asks the server which nodes can move, confirms with the user, and Transfer saves,
 * refreshes both grids and resets the selection state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Base;
using CarpaClient.Plug;
using CarpaServer.Service.Proxy;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Service {
    public class DataTransfer_FyAction : PageAction<DataTransfer_FyForm, DataTransfer_FyServiceProxy> {
        /// <summary>
        /// Comma-separated typeids of the ticked source nodes; entry i lines up with entry i of
        /// nameList and usercodelist.
        /// </summary>
        private string valueList = "";
        private string nameList = "";
        private string usercodelist = "";
        /// <summary>
        /// Pushed when the source grid enters a lower layer and popped when it goes back, so they
        /// trace the current path.
        /// </summary>
        Stack nameStack = new Stack();
        Stack CodeStack = new Stack();
        /// <summary>
        /// -1 means nothing is ticked yet; otherwise it holds the iscarrier value of the first
        /// ticked row (page parameter t = "3").
        /// </summary>
        int ifcarrier = -1;//0供货商，1承运商

        public DataTransfer_FyAction(DataTransfer_FyForm form) : base(form) { }
        public DataTransfer_FyAction() { }
        protected override DataTransfer_FyForm CreateForm() {
            return GamlReader.LoadForm<DataTransfer_FyForm>("Service/DataTransfer_Fy.gaml");
        }
        #region 窗口初始化
        public override void Initialize() {
            base.Initialize();
        }
        #endregion

        /// <summary>
        /// 绑定待选择节点的选择状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void bindHistoryData(object sender, EventArgs e) {
            DataGrid table = sender as DataGrid;
            IList dataSouce = table.DataSource;
            // Re-ticks every loaded row whose typeid exactly matches an entry of valueList, so
            // earlier choices show again after the grid reloads or changes layer.
            string[] LocationID = valueList.Split(',');
            for (int i = 0; i < dataSouce.Count; i++) {
                IHashObject row = (IHashObject)dataSouce[i];
                for (int j = 0; j < LocationID.Length; j++) {
                    if (row["typeid"].ToString() == LocationID[j]) {
                        row["selected"] = true;
                    }
                }
            }
        }

        /// <summary>
        /// 绑定已禁用的显示,已经停止开单的用颜色装饰
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRending(object sender, DataGridRowRenderingEventArgs e) {
            // A deleted row gets the stop colour even if stopbuy is also set.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1) {
                e.TextColor = BaseUtilsClient.stopColor();
            } else if ((e.RowData as IHashObject).GetValue<int>("stopbuy") == 1) {
                e.TextColor = BaseUtilsClient.stopbuyColor();
            }
        }
        /// <summary>
        /// transfer icon进行前面相应的pageaction的操作
        /// 搬移数据只能来源为某个部门(供货商，客户，仓库等),不能来源为一个部门中的部分职员
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSelectSource(object sender, EventArgs e) {
            DataGrid table = sender as DataGrid;
            // Returns early when OldSelectedRowIndex is negative or no row is selected. For a
            // deleted row it only raises an alert and does not untick it.
            if (table.OldSelectedRowIndex < 0) return;
            IHashObject row = table.SelectedRowData;
            if (row == null) return;

            if (row.GetValue<bool>("deleted", false)) {
                UIUtils.CheckAlert(true, "停用的信息不能搬移");
            }
        }
        /// <summary>
        /// 双击左面的表格,进入下一层
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doDoubleSource(object sender, EventArgs e) {
            IHashObject row = ((DataGrid)Form.gridSource).SelectedRowData;
            if (row == null)
                return;
            // Only a leaf (sonnum 0) is toggled by a double click. doCheckBox then runs with plain
            // EventArgs, which takes the fallback path to the grid's selected row.
            if ((int)row["sonnum"] == 0) {
                ((DataGrid)Form.gridSource).SelectedRowSelected = !((DataGrid)Form.gridSource).SelectedRowSelected;
                doCheckBox(sender, e);
            }
        }
        /// <summary>
        /// 子系统搬移左侧表格过滤
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void bindAfterSource(object sender, EventArgs e) {
            DataGrid table = sender as DataGrid;
            IList dataSouce = table.DataSource;
            string[] LocationID = valueList.Split(',');
            for (int i = 0; i < dataSouce.Count; i++) {
                IHashObject row = (IHashObject)dataSouce[i];
                // Deleted rows are disabled; rows with children get a hint that a double click
                // opens the next layer.
                if (row.GetValue<bool>("deleted", false)) {
                    ((DataGrid)Form.gridSource).SetRowEnabled(i, false);
                } else {
                    if ((int)row["sonnum"] > 0)
                        ((DataGrid)Form.gridSource).SetRowHint(i, "鼠标双击进入下一层");
                }
            }
        }
        /// <summary>
        /// 右面表格的输入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSelectTarget(object sender, EventArgs e) {
            DataGrid table = sender as DataGrid;
            if (table.OldSelectedRowIndex < 0) return;
            IHashObject row = table.SelectedRowData;
            if (row == null) return;
            else if (row.GetValue<bool>("deleted", false)) {
                UIUtils.CheckAlert(true, "此叶子节点已停用！\n源节点不能搬移到此叶子节点下面");
            }
        }
        /// <summary>
        /// 子系统，搬移右侧表格的修饰(只能选叶子节点),并根据条件过滤掉不支持的条目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void bindAfterTarget(object sender, EventArgs e) {
            DataGrid table = sender as DataGrid;
            IList dataSouce = table.DataSource;
            string[] LocationID = valueList.Split(',');
            for (int i = 0; i < dataSouce.Count; i++) {
                IHashObject row = (IHashObject)dataSouce[i];
                // Same treatment as the source grid, but the hints differ for parent rows and
                // leaves, since target parents can be ticked through the 'selected' column.
                if (row.GetValue<bool>("deleted", false)) {
                    ((DataGrid)Form.gridTarget).SetRowEnabled(i, false);
                } else {
                    if ((int)row["sonnum"] > 0)
                        ((DataGrid)Form.gridTarget).SetRowHint(i, "鼠标双击‘选中’字段可以选中；鼠标双击其他字段进入下一层");
                    else
                        ((DataGrid)Form.gridTarget).SetRowHint(i, "鼠标双击可以选中");
                }
            }
        }
        /// <summary>
        /// 作为分支节点搬移到搬移右侧表格的选则
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCheckBox(object sender, EventArgs e) {
            IHashObject row;
            try {
                // A checkbox event carries the row; when the handler is called from doDoubleSource
                // the cast throws, and the grid's selected row is used instead.
                row = ((DataGridRowEventArgsBase)(object)e).RowData as HashObject;
            } catch (Exception) {
                row = ((DataGrid)Form.gridSource).SelectedRowData;
            }
            // A deleted row is always forced back to unticked.
            if (row.GetValue<bool>("deleted", false)) {
                row["selected"] = false;
                ((DataGrid)Form.gridSource).ModifySelectedRowData(row);
            } else {
                if (row.GetValue<bool>("selected")) {
                    WebServiceSucceedEventHandler<string> callback = null;
                    // Snapshot of the ids ticked so far, taken now and checked later inside the
                    // asynchronous callback.
                    string[] strTmpList = valueList.Split(new char[] { ',' });
                    // Handles the Getsonid reply for a ticked parent. A non-empty result is shown
                    // only when dbName is "employee", and the row is unticked after the message is
                    // closed. For any other dbName nothing is shown and the row is not added.
                    callback = result => {
                        if (!string.IsNullOrEmpty(result)) {
                            if (Convert.ToString(((EditControl)Form.dbName).Value).ToLower() == "EMPLOYEE".ToLower()) {
                                Galbenia.Windows.Common.MessageBox.Show(result, () => {
                                    row["selected"] = false;
                                    ((DataGrid)Form.gridSource).ModifySelectedRowData(row);
                                });
                            }
                        } else {
                            //当选择的节点已经选中子节点就不能选择父节点
                            int i;
                            for (i = 0; i < strTmpList.Length; i++) {
                                // A match at position 0 means a ticked id starts with this row's
                                // typeid, i.e. a descendant is already ticked. For example, parent
                                // "00001" against ticked "0000100002" is rejected.
                                if (strTmpList[i].IndexOf(row["typeid"].ToString()) == 0) {
                                    Galbenia.Windows.Common.MessageBox.Show("子节点已经选中，不能选中父节点！", () => {
                                        row["selected"] = false;
                                        ((DataGrid)Form.gridSource).ModifySelectedRowData(row);
                                    });
                                    return;
                                }
                            }
                            // The first entry starts the three lists; later entries are appended
                            // with their separators so the indexes stay aligned.
                            if (valueList != "") {
                                valueList += "," + row["typeid"].ToString();
                                nameList += ";" + row["fullname"].ToString();
                                usercodelist += ";" + row["usercode"].ToString();
                            }
                            else {
                                valueList = row["typeid"].ToString();
                                nameList = row["fullname"].ToString();
                                usercodelist = row["usercode"].ToString();
                            }
                        }
                    };
                    // For t = "3", the first ticked row fixes ifcarrier. A later row of the other
                    // kind is unticked before the error is raised.
                    if (((IDictionary<string, object>)PageParams)["t"].ToString() == "3") {
                        if (ifcarrier == -1) {
                            ifcarrier = row.GetValue<int>("iscarrier");
                        } else if(ifcarrier != row.GetValue<int>("iscarrier")) {
                            row["selected"] = false;
                            ((DataGrid)Form.gridSource).ModifySelectedRowData(row);
                            Galbenia.Windows.Common.UIUtils.CheckError(true, "不能同时搬移供货商和承运商，请重新勾选！");
                        }
                    }

                    // A leaf is appended at once; a parent is appended only inside the callback,
                    // after the server has checked it with the lowercased dbName.
                    if (row.GetValue<int>("sonnum") == 0) {
                        if (valueList != "") {
                            valueList += "," + row["typeid"].ToString();
                            nameList += ";" + row["fullname"].ToString();
                            usercodelist += ";" + row["usercode"].ToString();
                        }
                        else {
                            valueList = row["typeid"].ToString();
                            nameList = row["fullname"].ToString();
                            usercodelist = row["usercode"].ToString();                        
                        }
                    }
                    else {
                        Service.Getsonid(row["typeid"].ToString(), Convert.ToString(((EditControl)Form.dbName).Value).ToLower(), callback);
                    }
                }
                else {
                    // Unticking rebuilds all three lists without this row's typeid, also dropping
                    // empty entries. For example, "A,B,C" with B unticked becomes "A,C", and the
                    // names and codes are trimmed at the same positions.
                    string[] strTmpList = valueList.Split(new char[] { ',' });
                    string[] strNameList = nameList.Split(new char[] { ';' });
                    string[] strCodeList = usercodelist.Split(new char[] { ';' });
                    string strTmp = "";
                    string strTmp2 = "";
                    string strTmp3 = "";
                    int i;
                    for (i = 0; i < strTmpList.Length; i++) {
                        if (strTmpList[i] != "") {
                            if (strTmpList[i] != row["typeid"].ToString()) {
                                // A separator is added only once a kept entry is already present,
                                // so no list starts with a separator.
                                strTmp += strTmp != "" ? "," : "";
                                strTmp2 += strTmp2 != "" ? ";" : "";
                                strTmp3 += strTmp3 != "" ? ";" : "";
                                strTmp += strTmpList[i];
                                strTmp2 += strNameList[i];
                                strTmp3 += strCodeList[i];
                            }
                        }
                    }
                    valueList = strTmp;
                    nameList = strTmp2;
                    usercodelist = strTmp3;
                    if (((IDictionary<string, object>)PageParams)["t"].ToString() == "3") {
                        // Once nothing is ticked, ifcarrier returns to -1 so either kind can be
                        // chosen again.
                        if(valueList == "") ifcarrier = -1;
                    }
                }
            }
        }

        /// <summary>
        /// Returns a hash whose bl is true, with the matching name, for the first non-blank entry
        /// equal to ptyid; otherwise bl is false.
        /// </summary>
        IHashObject FindPtyid(string[] arrayValue, string[] arrayName, string ptyid) {//从所有选项中判断当前选择是否是已经选择父类的子类
            IHashObject retValue = new HashObject();
            for (int i = 0; i < arrayValue.Length; i++) {
                if (arrayValue[i].Trim() != "") {
                    if (arrayValue[i] == ptyid) {
                        retValue.Add("bl", true);
                        retValue.Add("name", arrayName[i]);
                        return retValue;
                    }
                }
            }
            retValue.Add("bl", false);
            return retValue;
        }

        /// <summary>
        /// 数据搬移按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doTransfer(object sender, EventArgs e) {
            // Moving employees is refused when the logged-in user's ID is among the ticked ids.
            Galbenia.Windows.Common.UIUtils.CheckError(
                (Convert.ToString(Form.dbName.Value)=="employee" && AppUtilsClient.ListContains(valueList, UserInfo.UserID))
                ,string.Format("职员【{0}】目前正在使用此系统，将不能搬移！",UserInfo.UserName)    
                );
          
            string[] arrayValue = valueList.Split(',');
            string[] arrayName = nameList.Split(';');
            string[] arraycode = usercodelist.Split(';');
            // The server's list for the ticked ids must have as many items as the split gives. An
            // empty valueList splits into one empty entry, so it counts as 1.
            var removeList = Service.removeBaseType(valueList, Form.dbName.Value.ToString());
            Galbenia.Windows.Common.UIUtils.CheckError(arrayValue.Length != ((IList)removeList).Count, "选择的数据已经产生变动，请刷新页面重新选择数据搬移！");

            // valueList is cleared here and replaced by the server's list inside the
            // FindIfHaveData callback.
            valueList = "";
            int selectedCount = 0;
            Service.FindIfHaveData(Form.dbName.Value.ToString(), arrayValue, arrayName, result => {
                if (!string.IsNullOrEmpty(result.GetValue<string>("imMsg", string.Empty))) {
                    Galbenia.Windows.Common.MessageBox.Show(result.GetValue<string>("imMsg", string.Empty));
                }
                else {
                    valueList = result.GetValue<string>("valueList", string.Empty);
                    selectedCount = result.GetValue<int>("selectedCount", 0);
                    // The server list ends with a trailing comma, which is removed: "A,B," becomes
                    // "A,B".
                    if (valueList.Length > 0) valueList = valueList.Substring(0, valueList.Length - 1);
                    UIUtils.CheckError(selectedCount == 0, "请选择需要搬移的源节点数据！");
                    UIUtils.CheckError(
                        (arrayValue == null && arrayValue.Length == 0) || (arrayValue != null && arrayValue.Length == 0),
                        "请选择需要搬移的源节点数据！");

                    IHashObject data = ((DataGrid)Form.gridTarget).SelectedRowData;
                    UIUtils.CheckError(data == null, "请选择搬移的目标节点！");
                    UIUtils.CheckError(data.GetValue<bool>("deleted", false), "不能将数据搬移到【已停用】的节点！");
                    // When option is "0" (move as child), a combination-product target is refused.
                    UIUtils.CheckError(data.GetValue<int>("iscombinationproduct", 0) == 1 && ((Form.option.Value).ToString()) == "0", "不能把其他商品搬移到组合品商品下作为组合品的子类！");

                    if (((IDictionary<string, object>)PageParams)["t"].ToString() == "3") {
                        // For t = "3", the target must be of the same kind as the ticked rows.
                        UIUtils.CheckError(ifcarrier != data.GetValue<int>("iscarrier"), "承运商与供货商不能相互搬移！");
                    }
                    string strContext = "";
                    string strNameList = "";
                    // The confirmation names the first source; the second is added only when there
                    // are at least three name entries.
                    strNameList += "　　【 " + arrayName[0] + " 】";
                    if (arrayName.Length > 2) { 
                        strNameList += "\n　　【 " + arrayName[1] + " 】";
                    }
                    int deal = Convert.ToInt32(Form.option.Value);
                    strContext = valueList;

                    string pname = "　　【 " + data["fullname"] + " 】";

                    IHashObject transFerData = new HashObject();
                    transFerData["parid"] = data["typeid"];
                    transFerData["typeIDs"] = strContext;
                    string deleaMsg;
                    // parid is chosen from option. If option is not 1, the nodes go under the
                    // target itself. If option is 1 and the target id is 5 characters, parid
                    // becomes the root "00000". If option is 1 and the id is longer, the last 5
                    // characters are cut to get the target's parent, e.g. "0000100003" becomes
                    // "00001", so the nodes land beside the target.
                    if (deal != 1) {
                        deleaMsg = "子级节点上";
                    } else if (deal == 1 && ((string)transFerData["parid"]).Length == 5) {
                        transFerData["parid"] = "00000";
                        deleaMsg = "同级节点上";
                    } else {
                        transFerData["parid"] = ((string)transFerData["parid"]).Substring(0, ((string)transFerData["parid"]).Length - 5);
                        deleaMsg = "同级节点上";
                    }
                    transFerData["dbname"] = Form.dbName.Value;
                    string context = "您是否要将：\n" + strNameList + "等\n搬移到:\n" + pname + "\n" + deleaMsg + "";
                    // When the server context numCaption is the vehicle-plate caption, the prompt
                    // shows user codes instead of full names.
                    if (((Object)ServerContext["numCaption"]).ToString().Equals("维修车辆车牌号")) {
                        context = "您是否要将：\n　　【 " + arraycode[0] + " 】等\n搬移到:\n　　【 " + data["usercode"] + " 】\n" + deleaMsg + "";
                    }
                    // The move runs only after the user confirms.
                    MessageBoxConfirm.ConfirmOk(context, () => {
                        Transfer(transFerData);
                    });
                }
            });
        }
       
        private void Transfer(IHashObject data) {
            Service.ShowWaiting(Form, "正在搬移，请稍候");
            // A return value of 0 or more counts as success; for a negative value no message is
            // shown here.
            Service.Save(data, returnValue => {
                MessageBoxShowClosedHandler callback = null;
                if (returnValue >= 0) {
                    string msg = "数据搬移成功！";
                    if (callback == null) callback = () => {
                        ((DataGrid)Form.gridSource).Pager.Refresh(() => {
                            if (((DataGrid)Form.gridSource).RecordCount == 0) {
                                Form.gridSource.PrevLayer();
                            }
                        });
                        ((DataGrid)Form.gridTarget).Pager.Refresh();
                        valueList = "";
                        nameList = "";
                        ifcarrier = -1;
                    };
                    Galbenia.Windows.Common.MessageBox.Show(msg, callback);
                }
            });

        }

        /// <summary>
        /// 特别说明
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSpecialInfo(object sender, EventArgs e) {
            // Builds a fixed multi-paragraph notice about using the transfer carefully and shows
            // it as an alert.
            string strMessage= "";
            strMessage +="    1、本系统功能是方便用户确需调整基本信息的情况下，特别开发的。在运用此功能时，务请谨慎。\n\n";
            strMessage += "    2、如果某条基本信息（如某个商品）的相关经营历程（如销售出库）特别多，请不要轻意搬移。当搬移基本信息时，系统";
            strMessage += "将会自动在数据库中去查询有关此条信息的记录，并全部更新过来，若数据量很大，系统处理的时间就会很长，有可能超时。\n\n";
            strMessage += "    3、会计科目信息请不要轻意搬动。会计科目数据的正确性是本系统财务数据正确的保证。请慎用。\n\n";
            strMessage += "    4、基本信息搬移时，建议让其他操作员退出系统，以免发生系统错误。\n\n";
            UIUtils.CheckAlert(true, strMessage);
        }

        public void doLayerChage(object sender, XWGridLayerChangingEventArgs e) {
            DataGrid DataGrid = (DataGrid)Form.gridSource;
            IHashObject row = DataGrid.SelectedRowData;
            // Does nothing for no row or a leaf. Entering a ticked parent is cancelled, matching
            // doCheckBox's rule that a parent and its descendants are not ticked together.
            if (row == null || row.GetValue<int>("sonnum") == 0) return;
            if (row.GetValue<bool>("selected") == true && e.IsNext) {
                e.Cancel = true;
                Galbenia.Windows.Common.UIUtils.CheckError(true, "父节点已经被选中，不能进入！");
            }
        }
        public void doLayerChange(object sender, XWGridLayerChangeEventArgs e) {
            IHashObject rowData = (HashObject)e.RowData;
            // Row data with IsNext pushes the entered node; null row data means going back, and
            // the stacks pop only when they are not empty.
            if (rowData != null) {
                if (e.IsNext) {
                    nameStack.Push(rowData["fullname"].ToString());
                    CodeStack.Push(rowData["typeid"].ToString());
                }
            } else {
                if (nameStack.Count > 0)
                    nameStack.Pop();
                if (CodeStack.Count > 0)
                    CodeStack.Pop();
            }
        }
        public void doFormLoading(object sender, EventArgs e) {
        }

    }
}
