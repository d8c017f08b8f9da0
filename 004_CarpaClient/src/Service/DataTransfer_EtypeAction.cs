/*
 * Page logic for moving records between tree-like layers. The user ticks leaf or parent rows in a
 * source grid and picks a destination row in a target grid. Each tick or untick updates three
 * parallel separator-joined strings held in fields: typeids, full names and user codes. The
 * transfer handler sends these strings to the service to be checked, builds a confirmation from
 * them, and then saves a new parent id. After a successful save, both grids are refreshed and the
 * selection strings are cleared. Grid events also disable stopped rows, set row hints and colours,
 * and track the layer path in two stacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using CarpaClient.Utils;
using CarpaServer.Service.Proxy;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Base;
using MessageBox = Galbenia.Windows.Common.MessageBox;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Service
{
    public partial class DataTransfer_EtypeAction : PageAction<DataTransfer_EtypeForm, DataTransfer_EtypeServiceProxy>
    {
        /// <summary>
        /// Comma-separated typeids in the order they were ticked, for example "00001,0000200003".
        /// Entry i matches entry i of nameList and usercodelist.
        /// </summary>
        private string valueList = "";  //选中信息的typeid集
        /// <summary>
        /// Semicolon-separated, with one entry per typeid in valueList and in the same order.
        /// </summary>
        private string nameList = "";   //选中信息的全路径
        /// <summary>
        /// Semicolon-separated user codes, kept in step with valueList.
        /// </summary>
        private string usercodelist = "";//选中的企业编号
        /// <summary>
        /// Holds the full name of each layer entered in the source grid. It is pushed on entering a
        /// layer and popped on going back up.
        /// </summary>
        private Stack nameStack = new Stack();
        /// <summary>
        /// Holds the typeid of each layer entered, pushed and popped together with nameStack.
        /// </summary>
        private Stack CodeStack = new Stack();
        /// <summary>
        /// -1 means no kind is fixed yet. When page parameter t is "3", the first ticked row sets
        /// this to its iscarrier value, and it goes back to -1 once every selection is removed.
        /// </summary>
        private int ifcarrier = -1; //当前的信息状态，代表供货商或者未承运商

        #region 构造函数
        public DataTransfer_EtypeAction(DataTransfer_EtypeForm form)
            : base(form)
        {
        }

        public DataTransfer_EtypeAction()
            : base()
        {
        }
        #endregion

        #region 产生页面相关
        /// <summary>
        /// 产生表的对象 
        /// </summary>
        /// <returns></returns>
        protected override DataTransfer_EtypeForm CreateForm()
        {
            return GamlReader.LoadForm<DataTransfer_EtypeForm>("Service/DataTransfer_Etype.gaml");
        }
        #endregion

        #region 业务处理相关
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 绑定历史选中数据
        /// </summary>
        public void bindHistoryData(object sender, EventArgs e)
        {
            // Runs after the grid is bound, so that a row reloaded while paging or changing layer
            // gets its tick back when its typeid is already in valueList.
            IList data = (sender as DataGrid).DataSource;
            string[] valueArry = valueList.Split(',');
            for (int i = 0; i < data.Count; i++)
            {
                IHashObject row = (IHashObject)data[i];
                for (int j = 0; j < valueArry.Length; j++)
                {
                    // The comparison is an exact match against each comma-separated entry, so an
                    // empty valueList gives one empty entry, and that entry matches no non-empty
                    // typeid.
                    if (row["typeid"].ToString() == valueArry[j])
                    {
                        row["selected"] = true;
                    }
                }
            }
        }

        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject row = (e.RowData as IHashObject);
            // The deleted flag is checked first, so a row that is both deleted and stopbuy gets
            // the stopped colour.
            if (row.GetValue<int>("deleted") == 1)
            {
                e.TextColor = BaseUtilsClient.stopColor();
            }
            else if (row.GetValue<int>("stopbuy") == 1)
            {
                e.TextColor = BaseUtilsClient.stopbuyColor();
            }
        }

        /// <summary>
        /// 检查选择的源节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSelectSource(object sender, EventArgs e)
        {
            // Nothing is checked while the grid reports a negative previous selection index.
            if ((sender as DataGrid).OldSelectedRowIndex < 0) return;

            IHashObject row = (sender as DataGrid).SelectedRowData;
            if (row == null) return;

            //如果记录为【已停用】记录则不处理
            if (row.GetValue<bool>("deleted", false))
            {
                UIUtils.CheckAlert(true, "停用的信息不能搬移");
            }
        }

        /// <summary>
        /// 选择源节点
        /// </summary>
        public void doDoubleSource(object sender, EventArgs e)
        {
            IHashObject row = Form.gridSource.SelectedRowData;
            if (row == null) return;

            // A double click toggles the tick only on leaf rows (sonnum 0). On parent rows the
            // double click is left to the grid, which uses it to enter the next layer.
            if ((int)row["sonnum"] == 0) //判断有无子节点
            {
                Form.gridSource.SelectedRowSelected = !Form.gridSource.SelectedRowSelected;
                // The handler receives plain EventArgs here, not row event args, so doCheckBox
                // falls back to reading the selected row.
                doCheckBox(sender, e);
            }
        }

        /// <summary>
        /// 绑定层次记录
        /// </summary>
        public void bindAfterSource(object sender, EventArgs e)
        {
            IList data = (sender as DataGrid).DataSource;
            string[] valueArry = valueList.Split(',');
            for (int i = 0; i < data.Count; i++)
            {
                IHashObject row = (IHashObject)data[i];
                //如果记录为【已停用】记录则不搬移
                if (row.GetValue<bool>("deleted", false))
                {
                    // Stopped rows are disabled row by row. The index i must match the grid's row
                    // order, since the row is disabled by position.
                    Form.gridSource.SetRowEnabled(i, false);
                }
                else
                {
                    // The hint is shown only on rows that have children, because only those rows
                    // can be entered.
                    if ((int)row["sonnum"] > 0) Form.gridSource.SetRowHint(i, "鼠标双击进入下一层");
                }
            }
        }

        /// <summary>
        /// 检查目的节点
        /// </summary>
        public void doSelectTarget(object sender, EventArgs e)
        {
            // This works the same way as doSelectSource, but it only warns. The final transfer
            // checks the deleted flag on the target again.
            if ((sender as DataGrid).OldSelectedRowIndex < 0) return;

            IHashObject row = (sender as DataGrid).SelectedRowData;

            if (row == null)
            {
                return;
            }    
                if (row.GetValue<bool>("deleted", false))
                {
                    UIUtils.CheckAlert(true, "此叶子节点已停用！\n源节点不能搬移到此叶子节点下面");
                }
        }

        /// <summary>
        /// 绑定层次记录
        /// </summary>
        public void bindAfterTarget(object sender, EventArgs e)
        {
            IList data = (sender as DataGrid).DataSource;
            string[] valueArry = valueList.Split(',');
            for (int i = 0; i < data.Count; i++)
            {
                IHashObject row = (IHashObject)data[i];
                //如果记录为【已停用】记录则不搬移
                if (row.GetValue<bool>("deleted", false))
                {
                    // The hints and disabled state are applied to the target grid, whose rows this
                    // handler reads.
                    Form.gridTarget.SetRowEnabled(i, false);
                }
                else
                {
                    // Parent rows in the target can either be chosen as the destination or be
                    // entered. Leaf rows can only be chosen.
                    if ((int)row["sonnum"] > 0)
                        Form.gridTarget.SetRowHint(i, "鼠标双击‘选中’字段可以选中；鼠标双击其他字段进入下一层");
                    else
                        Form.gridTarget.SetRowHint(i, "鼠标双击可以选中");
                }
            }
        }

        /// <summary>
        /// 勾选
        /// </summary>
        public void doCheckBox(object sender, EventArgs e)
        {
            string newValueList = "";
            string newNameList = "";
            string newcodelist = "";
            int i = 0;

            IHashObject row = null;
            try
            {
                // If e is not a DataGridRowEventArgsBase, the "as" cast yields null and reading
                // RowData throws. The catch then uses the source grid's selected row, which is the
                // path taken when doDoubleSource calls this method.
                row = (e as DataGridRowEventArgsBase).RowData as HashObject;
            }
            catch (Exception ee)
            {
                row = Form.gridSource.SelectedRowData;
            }

            //如果记录为【已停用】记录则不搬移
            if (row.GetValue<bool>("deleted", false))
            {
                // A stopped row is forced back to unticked and written back to the grid, and it
                // never enters the selection strings.
                row["selected"] = false;
                Form.gridSource.ModifySelectedRowData(row);
                return;
            }

            if (row.GetValue<bool>("selected"))//看选择还是未选择
            {
                // This snapshot is taken before the asynchronous Getsonid call, so the callback
                // checks the selection as it was at the moment of the click.
                string[] strTmpList = valueList.Split(',');
                #region 不允许一起搬移供货商和承运商
                if (PageParams["t"].ToString() == "3")
                {
                    //判断是否执行搬移
                    if (ifcarrier == -1)
                    {
                        ifcarrier = row.GetValue<int>("iscarrier");
                    }
                    //判断选中是否符合范围
                    else
                    {
                        // A row whose iscarrier value differs from the first ticked row is
                        // unticked again, and the error is shown. For example, if the first row
                        // had iscarrier 1, a row with 0 is rejected.
                        if (ifcarrier != row.GetValue<int>("iscarrier"))
                        {
                            row["selected"] = false;
                            Form.gridSource.ModifySelectedRowData(row);
                            UIUtils.CheckError(true, "不能同时搬移供货商和承运商，请重新勾选！");
                        }
                    }
                }
                #endregion

                #region

                // A leaf is added at once. A parent is added only after the service answers, so
                // the selection strings can change later than the tick shown on screen.
                if (row.GetValue<int>("sonnum") == 0)
                {
                    // The separator is written only between entries, so the strings never begin
                    // with a separator. For example, "" plus "00001" gives "00001", and then
                    // "00001" plus "00002" gives "00001,00002".
                    if (valueList != "")
                    {
                        valueList += "," + row["typeid"].ToString();
                        nameList += ";" + row["fullname"].ToString();
                        usercodelist += ";" + row["usercode"].ToString();
                    }
                    else
                    {
                        valueList = row["typeid"].ToString();
                        nameList = row["fullname"].ToString();
                        usercodelist = row["usercode"].ToString();
                    }
                }
                else
                {
                    //获取当前节点的子集节点
                    Service.Getsonid(row["typeid"].ToString(), Convert.ToString(Form.dbName.Value).ToLower(), result =>
                    {
                        // A non-empty result from Getsonid means the parent cannot be added. When
                        // dbName is employee, the message is shown and the row is unticked after
                        // the box closes. For any other dbName, the row is left ticked but is not
                        // added to the lists.
                        if (!string.IsNullOrEmpty(result))
                        {
                            if (Convert.ToString(Form.dbName.Value).ToLower() == "EMPLOYEE".ToLower()) //职员，查询是否本人所在
                            {
                                MessageBox.Show(result, new MessageBoxShowClosedHandler(() =>
                                {
                                    row["selected"] = false;
                                    Form.gridSource.ModifySelectedRowData(row);
                                }));
                            }
                        }
                        else
                        {
                            for (i = 0; i < strTmpList.Length; i++)
                            {
                                // The condition matches any selected typeid that begins with this
                                // parent's typeid. For example, a parent "00001" matches the
                                // selected "0000100002", and in that case the parent is rejected.
                                if (strTmpList[i].IndexOf(row["typeid"].ToString()) == 0)
                                {
                                    MessageBox.Show("子节点已经选中，不能选中父节点！", new MessageBoxShowClosedHandler(() =>
                                    {
                                        row["selected"] = false;
                                        Form.gridSource.ModifySelectedRowData(row);
                                    }));
                                    return;
                                }
                            }
                            if (valueList != "")
                            {
                                valueList += "," + row["typeid"].ToString();
                                nameList += ";" + row["fullname"].ToString();
                                usercodelist += ";" + row["usercode"].ToString();
                            }
                            else
                            {
                                valueList = row["typeid"].ToString();
                                nameList = row["fullname"].ToString();
                                usercodelist = row["usercode"].ToString();
                            }
                        }
                    });
                }
                #endregion
            }
            else //将取消选择状态的记录删除
            {
                // The three lists are split in step and rebuilt without the entry equal to this
                // row's typeid. This relies on the same index lining up across all three. For
                // example, "00001,00002" with "A;B" becomes "00002" and "B" when 00001 is
                // unticked.
                string[] arrayValue = valueList.Split(',');
                string[] arrayName = nameList.Split(';');
                string[] arraycode = usercodelist.Split(';');
                newValueList = "";
                newNameList = "";
                newcodelist = "";
                for (i = 0; i < arrayValue.Length; i++)
                {
                    // Empty entries are skipped, so unticking with an empty valueList leaves all
                    // three strings empty.
                    if (arrayValue[i] != "")
                    {
                        if (arrayValue[i] != row["typeid"].ToString())
                        {
                            newValueList += newValueList != "" ? "," : "";
                            newNameList += newNameList != "" ? ";" : "";
                            newcodelist += newcodelist != "" ? ";" : "";
                            newValueList += arrayValue[i];
                            newNameList += arrayName[i];
                            newcodelist += arraycode[i];
                        }
                    }
                }
                valueList = newValueList;
                nameList = newNameList;
                usercodelist = newcodelist;

                #region 不允许一起搬移供货商和承运商
                if (PageParams["t"].ToString() == "3")
                {
                    // The supplier/carrier lock is released only once nothing is selected, so the
                    // next tick can fix a new kind.
                    if (valueList == "")
                        ifcarrier = -1;
                }
                #endregion
            }
        }

        /// <summary>
        /// 查找选中父节点的表达式是否正确
        /// </summary>
        private IHashObject FindPtyid(string[] arrayValue, string[] arrayName, string ptyid)
        {
            // Returns a hash whose "bl" is true, together with the matching "name", when ptyid
            // equals a non-blank entry of arrayValue. Otherwise "bl" is false. Entry i of
            // arrayName is used, so both arrays must be parallel.
            HashObject data = new HashObject();
            for (int i = 0; i < arrayValue.Length; i++)
            {
                if (arrayValue[i].Trim() != "")
                {
                    if (arrayValue[i] == ptyid)
                    {
                        data.Add("bl", true);
                        data.Add("name", arrayName[i]);
                        return data;
                    }
                }
            }

            data.Add("bl", false);
            return data;
        }

        #region 搬移
        public void doTransfer(object sender, EventArgs e)
        {
            // For the employee table, this blocks moving a set that includes the logged-in user's
            // own id.
            UIUtils.CheckError(Convert.ToString(Form.dbName.Value) == "employee" && AppUtilsClient.ListContains(valueList, UserInfo.UserID), string.Format("职员【{0}】目前正在使用此系统，将不能搬移！", UserInfo.UserName));

            string[] arrayValue = valueList.Split(',');
            string[] arrayName = nameList.Split(';');
            string[] arraycode = usercodelist.Split(';');
            // The service is called synchronously here, and the number of ids it returns is
            // compared with the number of selected entries. Any difference is treated as stale
            // data and the user is asked to refresh.
            var chindIds = Service.removeBaseType(valueList, Form.dbName.Value.ToString());
            UIUtils.CheckError(arrayValue.Length != chindIds.Count, "选择的数据已经产生变动，请刷新页面重新选择数据搬移！");
            string selectedValueList = "";
            int selectedCount = 0;

            // The service returns either an "imMsg" that stops the move, or the ids to move with a
            // trailing separator plus a count. For example, "a,b," becomes "a,b" after the
            // Substring below.
            Service.FindIfHaveData(Form.dbName.Value.ToString(), arrayValue, arrayName,
                result =>
                {
                    if (!string.IsNullOrEmpty(result.GetValue<string>("imMsg", string.Empty)))
                    {
                        MessageBox.Show(result.GetValue<string>("imMsg", string.Empty));
                        return;
                    }

                    selectedValueList = result.GetValue<string>("valueList", string.Empty);
                    selectedCount = result.GetValue<int>("selectedCount", 0);
                    if (selectedValueList.Length > 0)
                        selectedValueList = selectedValueList.Substring(0, selectedValueList.Length - 1);

                    //检验是否选中
                    UIUtils.CheckError(selectedCount == 0, "请选择需要搬移的源节点数据！");
                    UIUtils.CheckError(!(arrayValue != null || arrayValue.Length != 0) || (arrayValue != null && arrayValue.Length == 0), "请选择需要搬移的源节点数据！");

                    //检验目的节点是否有效
                    IHashObject row = Form.gridTarget.SelectedRowData;
                    // The target grid must have a selected row before it is used.
                    UIUtils.CheckError(row == null, "请选择搬移的目标节点！");
                    UIUtils.CheckError(row.GetValue<bool>("deleted", false), "不能将数据搬移到【已停用】的节点！");

                    // When option is "0" (move as child), a combination product cannot be the
                    // destination.
                    if (row.GetValue<int>("iscombinationproduct", 0) == 1 && Form.option.Value.ToString() == "0")
                    {
                        UIUtils.CheckError(true, "不能把其他商品搬移到组合品商品下作为组合品的子类！");
                    }

                    // The destination must be of the same iscarrier kind that was fixed while
                    // ticking.
                    if (PageParams["t"].ToString() == "3")
                    {
                        //判断是否执行搬移
                        UIUtils.CheckError(ifcarrier != row.GetValue<int>("iscarrier"), "承运商与供货商不能相互搬移！");
                    }
                    string allStrName = "";
                    string allname1 = "";
                    // The confirmation names the first selected entry, and the second as well when
                    // there are more than two names.
                    allname1 += "　　【 " + arrayName[0] + " 】";
                    if (arrayName.Length > 2)
                    {
                        allname1 += "\n　　【 " + arrayName[1] + " 】";
                    }
                    int k = Convert.ToInt32(Form.option.Value);
                    allStrName = selectedValueList;
                    string strTypeidChild = "　　【 " + row["fullname"] + @" 】";
                    var confirmdata = new HashObject();
                    confirmdata["parid"] = row["typeid"];
                    confirmdata["typeIDs"] = allStrName;
                    string stype = "";
                    // Option 1 places the items at the same level as the destination, so the new
                    // parent is the destination's typeid with its last 5 characters removed. For
                    // example, "0000100002" gives "00001", and a 5-character id gives the root
                    // "00000". Any other option uses the destination itself as the parent.
                    if (k != 1)
                    {
                        stype = "子级节点上";
                    }
                    else if (confirmdata["parid"].ToString().Length == 5)
                    {
                        confirmdata["parid"] = "00000";
                        stype = "同级节点上";
                    }
                    else
                    {
                        confirmdata["parid"] = confirmdata["parid"].ToString().Substring(0, confirmdata["parid"].ToString().Length - 5);
                        stype = "同级节点上";
                    }
                    confirmdata["dbname"] = Form.dbName.Value;

                    //信息框提示
                    string strConfirm = "";
                    strConfirm = "您是否要将：\n" + allname1 + "等\n搬移到:\n" + strTypeidChild + "\n" + stype;

                    // When the server context caption is the vehicle plate label, the confirmation
                    // shows user codes instead of full names.
                    if (ServerContext["numCaption"].ToString().Equals("维修车辆车牌号"))
                    {
                        strConfirm = "您是否要将：\n　　【 " + arraycode[0] + " 】等\n搬移到:\n　　【 " + row["usercode"] + " 】\n" + stype;
                    }
                    // The save runs only after the user confirms, so confirmdata is built in full
                    // before this point.
                    MessageBoxConfirm.ConfirmOk(strConfirm, delegate
                    {
                        Transfer(confirmdata);
                    });
                });
        }

        private void Transfer(IHashObject data)
        {
            Service.ShowWaiting(Form, "正在搬移，请稍候");
            Service.Save(data, returnValue =>  //回调函数
            {
                // Only a non-negative result counts as success. A negative result does nothing
                // here.
                if (returnValue >= 0)  //正确返回
                {
                    const string strRet = "数据搬移成功！";
                    MessageBox.Show(strRet, delegate
                    {
                        // If the current source layer is left empty after the move, the grid goes
                        // back to the previous layer.
                        Form.gridSource.Pager.Refresh(() =>
                        {
                            if (Form.gridSource.RecordCount == 0)
                            {
                                Form.gridSource.PrevLayer();
                            }
                        });
                        Form.gridTarget.Pager.Refresh();
                        // The selection strings are cleared because the moved rows no longer
                        // appear where they were ticked.
                        valueList = "";
                        nameList = "";
                    });
                }
            });
        }
        #endregion
        #endregion

        #region 特殊功能窗口
        public void doSpecialInfo(object sender, EventArgs e)
        {
            string str = "";
            str += "    1、本系统功能是方便用户确需调整基本信息的情况下，特别开发的。在运用此功能时，务请谨慎。\n\n";
            str += "    2、如果某条基本信息（如某个商品）的相关经营历程（如销售出库）特别多，请不要轻意搬移。当搬移基本信息时，系统";
            str += "将会自动在数据库中去查询有关此条信息的记录，并全部更新过来，若数据量很大，系统处理的时间就会很长，有可能超时。";
            str += "\n\n";
            str += "    3、会计科目信息请不要轻意搬动。会计科目数据的正确性是本系统财务数据正确的保证。请慎用。\n\n";
            str += "    4、基本信息搬移时，建议让其他操作员退出系统，以免发生系统错误。\n\n";
            // The notes are shown through the alert helper with a condition that is always true,
            // so the text is always displayed.
            UIUtils.CheckAlert(true, str);
        }
        #endregion

        #region 页面内容变化
        public void doLayerChage(object sender, XWGridLayerChangingEventArgs e)
        {

            IHashObject row = Form.gridSource.SelectedRowData;

            //还是叶子节点
            if (row == null || row.GetValue<int>("sonnum") == 0) return;

            //父节点已经选中
            if (row.GetValue<bool>("selected") && e.IsNext)
            {
                // Entering a ticked parent is cancelled. Otherwise a child could be ticked while
                // its parent is already in the selection, which the parent check in doCheckBox
                // guards against from the other side.
                e.Cancel = true;
                UIUtils.CheckError(true, "父节点已经被选中，不能进入！");
            }
        }
        #endregion

        #region 层次改变
        public void doLayerChange(object sender, XWGridLayerChangeEventArgs e)
        {
            // Row data is present when a layer is entered and null when going back up.
            HashObject row = (HashObject)e.RowData;
            if (row != null)  //点击‘下一层’
            {
                if (e.IsNext)
                {
                    nameStack.Push(row["fullname"].ToString());
                    CodeStack.Push(row["typeid"].ToString());
                }
            }
            else  //点击‘上一层’
            {
                // The Count checks keep an extra "previous layer" event from popping an empty
                // stack.
                if (nameStack.Count > 0) nameStack.Pop();
                if (CodeStack.Count > 0) CodeStack.Pop();
            }
        }
        #endregion

        #region 本地操作 等于form onload
        public void doFormLoading(object sender, EventArgs e)
        {
        }
        #endregion
    }
}
