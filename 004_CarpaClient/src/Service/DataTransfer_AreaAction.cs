/*
 * Moves selected base-information nodes from a source tree grid to a chosen node in a target tree
 * grid. Checked source rows are tracked in three parallel strings: typeids joined by commas, and
 * full names and user codes joined by semicolons, so entries at the same index belong together.
 * doCheckBox maintains these strings, bindHistoryData re-ticks rows from them after each rebind,
 * and doTransfer and Transfer consume them and finally clear them. When page parameter t is "3",
 * ifcarrier remembers the iscarrier value of the first checked row so that mixed selections are
 * refused. doTransfer validates the selection with the server and works out the new parent id, and
 * after confirmation Transfer saves and refreshes both grids.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.Service;
using CarpaServer.Service.Proxy;
using System.Collections;
using System;
using Galbenia.Windows.Common;
using CarpaClient.Base;

namespace CarpaClient.Service
{
    public class DataTransfer_AreaAction : PageAction<DataTransfer_AreaForm, DataTransfer_AreaServiceProxy>
    {
        #region "数据定义"

        /// <summary>
        /// Comma-joined typeids of the checked source rows. Index i here lines up with index i in
        /// nameList and usercodelist, so every append and removal must touch all three.
        /// </summary>
        string valueList = "";
        string nameList = "";
        string usercodelist = "";
        /// <summary>
        /// Stacks of full names and typeids along the current drill-down path of the source grid,
        /// pushed on entering a layer and popped on leaving it.
        /// </summary>
        System.Collections.Stack nameStack = new System.Collections.Stack();
        System.Collections.Stack CodeStack = new System.Collections.Stack();

        /// <summary>
        /// 对承运商数据进行搬移时用，目的是不能同时搬移供货商和承运商，防止【往来会计】出问题。
        /// </summary>
        int ifcarrier = -1;

        #endregion

        #region "生命周期"

        public DataTransfer_AreaAction(DataTransfer_AreaForm form)
            : base(form)
        {
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public DataTransfer_AreaAction()
        {

        }

        protected override DataTransfer_AreaForm CreateForm()
        {
            return GamlReader.LoadForm<DataTransfer_AreaForm>("Service/DataTransfer_Area.gaml");
        }
        #endregion

        #region "业务逻辑"

        #region "源节点列表事件"

        /// <summary>
        /// 绑定已存位置信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public  void bindHistoryData(object sender,EventArgs e)
        {
            int i, k;
            // Runs after each rebind, because the grid's rows are rebuilt and would otherwise lose
            // their ticks. A row is ticked when its typeid equals any entry of valueList.
            System.Collections.IList list=(sender as Galbenia.Windows.Controls.DataGrid).DataSource;
                string[] typeids = this.valueList.Split(',');

                for (i = 0; i < list.Count; i++)
                {
                    Carpa.Collections.IHashObject row=(Carpa.Collections.IHashObject)list[i];
                    for (k = 0; k < typeids.Length; k++)
                    {
                        if (row["typeid"].ToString() == typeids[k])
                        {
                            row["selected"] = true;
                        }
                    }
                }
        }

        /// <summary>
        /// 根据【deleted】值，对DATAGRID进行颜色渲染，停用的导成红色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRending(object sender, Galbenia.Windows.Controls.DataGridRowRenderingEventArgs e)
        {
            // A deleted row gets the stopped colour even if stopbuy is also 1, because the deleted
            // check comes first.
            if ((e.RowData as Carpa.Collections.IHashObject).GetValue<int>("deleted") == 1)
            {
                e.TextColor = BaseUtilsClient.stopColor();  
            }
            else if ((e.RowData as Carpa.Collections.IHashObject).GetValue<int>("stopbuy") == 1)
            {
                e.TextColor = BaseUtilsClient.stopbuyColor();
            }
        }

        /// <summary>
        /// 检测选择的源数据是否已停用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSelectSource(object sender, EventArgs e)
        {
            // Nothing is checked while OldSelectedRowIndex is negative. Otherwise a deleted row
            // only raises an alert and is not deselected here.
            if ((sender as Galbenia.Windows.Controls.DataGrid).OldSelectedRowIndex < 0) return;

            Carpa.Collections.IHashObject row =(sender as Galbenia.Windows.Controls.DataGrid).SelectedRowData;
            if (row == null) return;

            if (row.GetValue<bool>("deleted", false))
            {
                Galbenia.Windows.Common.UIUtils.CheckAlert(true, "停用的信息不能搬移");                
            }
        }

        /// <summary>
        /// 双击源数据网格时，如果叶子节点则做多选操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doDoubleSource(object sender, EventArgs e)
        {
            Carpa.Collections.IHashObject row = Form.gridSource.SelectedRowData;
            if (row == null) return;
            // Only leaf rows (sonnum 0) toggle on double click. doCheckBox is then called with
            // plain EventArgs, which makes it fall back to the grid's selected row.
            if ((int)row["sonnum"] == 0)
            {
                Form.gridSource.SelectedRowSelected = !Form.gridSource.SelectedRowSelected;
                this.doCheckBox(sender, e);
            }
            }

        /// <summary>
        /// 源数据绑定后，对停用的数据进行处理，避免往下一层进行（因为下一层没有停用的数据）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void bindAfterSource(object sender, EventArgs e)
        {
            System.Collections.IList list = (sender as Galbenia.Windows.Controls.DataGrid).DataSource;
            string[] typeids = valueList.Split(',');

            for (int i = 0; i < list.Count;i++ )
            {
                Carpa.Collections.IHashObject row = (Carpa.Collections.IHashObject)list[i];
                if (row.GetValue<bool>("deleted", false))
                {
                    // Deleted rows are disabled and skip the hint. Rows with children get a hint
                    // that double click drills down.
                    Form.gridSource.SetRowEnabled(i, false);
                    continue;
                }
                if ((int)row["sonnum"] > 0) Form.gridSource.SetRowHint(i, "鼠标双击进入下一层");
            }
        }

        #endregion

        #region "目标节点列表事件"

        /// <summary>
        /// 检测选择的目标节点是否已停用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSelectTarget(object sender, EventArgs e)
        {
            if ((sender as Galbenia.Windows.Controls.DataGrid).OldSelectedRowIndex < 0) return;

            Carpa.Collections.IHashObject row = (sender as Galbenia.Windows.Controls.DataGrid).SelectedRowData;
            if (row == null) return;

            if (row.GetValue<bool>("deleted", false))
            {
                Galbenia.Windows.Common.UIUtils.CheckAlert(true, "此叶子节点已停用！\n源节点不能搬移到此叶子节点下面");
                return;
            }
        }

        /// <summary>
        /// 目标数据绑定后，禁用停用的数据并设置操作提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void bindAfterTarget(object sender, EventArgs e)
        {
            System.Collections.IList list = (sender as Galbenia.Windows.Controls.DataGrid).DataSource;
            string[] typeids = valueList.Split(',');

            for (int i = 0; i < list.Count; i++)
            {
                Carpa.Collections.IHashObject row = (Carpa.Collections.IHashObject)list[i];
                if (row.GetValue<bool>("deleted", false))
                {
                    // Disabled target rows are made non-interactive, so they cannot be chosen as
                    // the target.
                    Form.gridTarget.SetRowEnabled(i, false);
                    continue;
                }

                // Target rows with children can be drilled into, so their hint separates
                // double-clicking the selection column from other columns. Leaf rows can only be
                // selected.
                if ((int)row["sonnum"] > 0) Form.gridTarget.SetRowHint(i, "鼠标双击‘选中’字段可以选中；鼠标双击其他字段进入下一层");
                else Form.gridTarget.SetRowHint(i, "鼠标双击可以选中");
            }
        }

        #endregion

        #region "操作网格复选框"
        /// <summary>
        /// 点击复选框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCheckBox(object sender, EventArgs e)
        {
            Carpa.Collections.IHashObject row=null;
            string value = "";
            string name = "";
            string usercode = "";
            int i=0;
            
            try
            {
                // When e is not a row event, for example from doDoubleSource, the as-cast yields
                // null. Reading RowData then throws, and the catch falls back to the source grid's
                // selected row.
                row = (e as Galbenia.Windows.Controls.DataGridRowEventArgsBase).RowData as Carpa.Collections.HashObject;
            }
            catch (Exception)
            {
                row = Form.gridSource.SelectedRowData;
            }

            // A deleted row is forced back to unchecked and never enters the lists.
            if (row.GetValue<bool>("deleted", false))
            {
                row["selected"] = false;
                Form.gridSource.ModifySelectedRowData(row);
                return;
            }

            if (row.GetValue<bool>("selected"))
            {
                string[] strTmpList = valueList.Split(',');

                if (PageParams["t"].ToString() == "3")
                {
                    // The first checked row fixes ifcarrier. A later row with a different
                    // iscarrier is unchecked again and an error is raised.
                    if (ifcarrier == -1) ifcarrier = row.GetValue<int>("iscarrier");
                    else if (ifcarrier != row.GetValue<int>("iscarrier"))
                    {
                        row["selected"] = false;
                        Form.gridSource.ModifySelectedRowData(row);
                        UIUtils.CheckError(true, "不能同时搬移供货商和承运商，请重新勾选！");
                    }
                }

                // A leaf row is appended at once. A parent row is appended only after the server
                // confirms it below, so the lists may update after this method returns.
                if (row.GetValue<int>("sonnum") == 0)
                {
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
                    // A non-empty result from Getsonid means the parent cannot be taken and it is
                    // not added. Only for the employee table is the user shown the text and the
                    // row unchecked.
                    Service.Getsonid(row["typeid"].ToString(), Convert.ToString(Form.dbName.Value).ToLower(), delegate(string result)
                    {
                        if (!string.IsNullOrEmpty(result))
                        {
                            if (Convert.ToString(Form.dbName.Value).ToLower() == "employee")
                            {
                                Galbenia.Windows.Common.MessageBox.Show(result, delegate
                                {
                                    row["selected"] = false;
                                    Form.gridSource.ModifySelectedRowData(row);
                                });
                            }
                            return;
                        }

                        // strTmpList was split before the call, so it reflects the lists at check
                        // time. A parent is refused when any selected typeid starts with its
                        // typeid. For example, parent 00001 is refused while 0000100002 is
                        // selected.
                        for (i = 0; i < strTmpList.Length; i++)
                        {
                            if (strTmpList[i].IndexOf(row["typeid"].ToString()) == 0)
                            {
                                Galbenia.Windows.Common.MessageBox.Show("子节点已经选中，不能选中父节点！", delegate
                                {
                                    row["selected"] = false;
                                    Form.gridSource.ModifySelectedRowData(row);
                                });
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
                    });
                }
            }
            else
            {
                // Unchecking rebuilds all three lists without the row's typeid, keeping the index
                // alignment. For example, "a,b,c" with b unchecked becomes "a,c". arrayValue holds
                // the split names and arrayName the split user codes.
                string[] strTmpList = valueList.Split(',');
                string[] arrayValue = nameList.Split(';');
                string[] arrayName = usercodelist.Split(';');
                value = "";
                name = "";
                usercode = "";

                for (i = 0; i < strTmpList.Length; i++)
                {
                    if (strTmpList[i] != "")
                    {
                        if (strTmpList[i] != row["typeid"].ToString())
                        {
                            value += value != "" ? "," : "";
                            name += name != "" ? ";" : "";
                            usercode += usercode != "" ? ";" : "";
                            value += strTmpList[i];
                            name += arrayValue[i];
                            usercode += arrayName[i];
                        }
                    }
                }
                valueList = value;
                nameList = name;
                usercodelist = usercode;
                // Once the last row is unchecked, ifcarrier resets so that the next checked row
                // can fix the carrier type again.
                if (PageParams["t"].ToString() == "3")
                    if (valueList == "") ifcarrier = -1;
            }
        }

        /// <summary>
        /// 在数组中检测拥有某个父ID的数据
        /// 注意：在数组中检测拥有某个父ID的数据
        /// </summary>
        /// <param name="arrayValue">编码数组</param>
        /// <param name="arrayName">名称数组</param>
        /// <param name="ptyid">父编码</param>
        /// <returns></returns>
        private Carpa.Collections.IHashObject FindPtyid(string[] arrayValue, string[] arrayName, string ptyid)
        {
            // The result carries bl=true and the matching name for the first non-blank entry equal
            // to ptyid, or only bl=false when none matches.
            Carpa.Collections.IHashObject result=new Carpa.Collections.HashObject();
            for (int i = 0; i < arrayValue.Length; i++)
            {
                if (arrayValue[i].Trim() != "")
                {
                    if (arrayValue[i] == ptyid)
                    {
                        result.Add("bl", true);
                        result.Add("name", arrayName[i]);
                        return result;
                    }
                }
            }
            result.Add("bl", false);
            return result;
        }

        #endregion

        #region "搬移"
        /// <summary>
        /// 检测要搬移的节点中是否有已经产生单据的节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doTransfer(object sender, EventArgs e)
        {
            // The user's own ID in a selection from the employee table stops the move.
            UIUtils.CheckError(Convert.ToString(Form.dbName.Value) == "employee" && AppUtilsClient.ListContains(valueList,UserInfo.UserID),string.Format("职员【{0}】目前正在使用此系统，将不能搬移！",UserInfo.UserName));

            string[] arrayValue = valueList.Split(',');
            string[] arrayName = nameList.Split(';');
            string[] arraycode = usercodelist.Split(';');

            // The server returns the selected records that still qualify. If their count differs
            // from the local selection (for example three selected, two returned), the data has
            // changed and the move is refused.
            System.Collections.IList list = Service.removeBaseType(valueList, Form.dbName.Value.ToString());//检测已经停用的数据是否存在

            UIUtils.CheckError(arrayValue.Length != list.Count,"选择的数据已经产生变动，请刷新页面重新选择数据搬移！");//检测已经停用的数据是否存在

            string transferList = "";
            int selectedCount = 0;

            Service.FindIfHaveData(Form.dbName.Value.ToString(), arrayValue, arrayName, new Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject>(delegate(Carpa.Collections.IHashObject result)
            {
                string imMsg = result.GetValue<string>("imMsg", string.Empty);
                if (!string.IsNullOrEmpty(imMsg))
                {
                    Galbenia.Windows.Common.MessageBox.Show(imMsg);
                    return;
                }

                transferList = result.GetValue<string>("valueList",string.Empty);
                selectedCount = result.GetValue<int>("selectedCount",0);
                // The valueList returned by the server loses its last character before use, so
                // "a,b," becomes "a,b".
                if (transferList.Length>0) transferList = transferList.Substring(0,transferList.Length-1);

                UIUtils.CheckError(selectedCount==0, "请选择需要搬移的源节点数据！");

                UIUtils.CheckError((arrayValue != null || arrayValue.Length == 0) && (arrayValue != null && arrayValue.Length == 0), "请选择需要搬移的源节点数据！");

                Carpa.Collections.IHashObject row = Form.gridTarget.SelectedRowData;
                UIUtils.CheckError(row == null, "请选择搬移的目标节点！");

                UIUtils.CheckError(row.GetValue<bool>("deleted", false), "不能将数据搬移到【已停用】的节点！");

                UIUtils.CheckError(row.GetValue<int>("iscombinationproduct",0)==1 && Form.option.Value.ToString()=="0", "不能把其他商品搬移到组合品商品下作为组合品的子类！");

                // For page type "3", the target's iscarrier must equal that of the checked source
                // rows.
                if (PageParams["t"].ToString() == "3")
                {
                    UIUtils.CheckError(ifcarrier != row.GetValue<int>("iscarrier"), "承运商与供货商不能相互搬移！");
                }

                string strVName = "";
                string strTName = "";
                string strMsg = "";
                // The prompt lists the first selected name, and a second name only when nameList
                // splits into more than two entries.
                strTName += "\u3000\u3000【 " + arrayName[0] + " 】";
                if (arrayName.Length > 2)
                {
                    strTName += "\n\u3000\u3000【 " + arrayName[1] + " 】";
                }

                int index = Convert.ToInt32(Form.option.Value);
                string str1 = transferList;//记录所有源节点id
                string str2 = "\u3000\u3000【 " + row["fullname"] + " 】";

                //记录选中的父节点
                Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject();
                data["parid"] = row["typeid"];
                data["typeIDs"] = str1;

                // Any option other than 1 moves the nodes under the target, so parid is the
                // target's typeid. With option 1 they go beside the target: a five-character
                // top-level typeid gets parid "00000", and otherwise the last five characters are
                // dropped. For example, 0000100003 becomes 00001.
                if (index != 1)
                {
                    strVName = "子级节点上";
                }
                else if (index == 1 && ((string)data["parid"]).Length == 5)
                {
                    data["parid"] = "00000";
                    strVName = "同级节点上";
                }
                else
                {
                    data["parid"] = ((string)data["parid"]).Substring(0, ((string)data["parid"]).Length - 5);
                    strVName = "同级节点上";
                }
                data["dbname"] = Form.dbName.Value;

                strMsg = "您是否要将：\n" + strTName + "等\n搬移到:\n" + str2 + "\n" + strVName;

                // When the context caption equals this text, the prompt shows user codes instead
                // of full names.
                if (((Galbenia.Windows.Controls.GamlContext)ServerContext)["numCaption"].ToString().Equals("维修车辆车牌号"))
                {
                    strMsg = "您是否要将：\n\u3000\u3000【 " + arraycode[0] + " 】等\n搬移到:\n\u3000\u3000【 " + row["usercode"] + " 】\n" + strVName;
                }

                MessageBoxConfirm.ConfirmOk(strMsg, delegate
                {
                    Transfer(data);
                });
            }));
        }
        #region "快捷搬移方式"

        /// <summary>
        /// 搬移
        /// </summary>
        /// <param name="data"></param>
        private void Transfer(Carpa.Collections.IHashObject data)
        {
            Service.ShowWaiting(Form, "正在搬移，请稍候");

            Service.Save(data,
                delegate(int returnValue)
                {
                    // A negative return value ends here without message or refresh.
                    if (returnValue < 0) return;

                    string msg = "数据搬移成功！";
                    Galbenia.Windows.Common.MessageBox.Show(msg, delegate
                    {
                        // After a move, the current source layer may be empty, so the grid steps
                        // back one layer. The selection state is cleared only after the user
                        // closes the success message.
                        Form.gridSource.Pager.Refresh(delegate
                        {
                            if (Form.gridSource.RecordCount == 0)
                            {
                                Form.gridSource.PrevLayer();
                            }
                        });
                        Form.gridTarget.Pager.Refresh();
                        valueList = "";
                        nameList = "";
                        usercodelist = "";
                        ifcarrier = -1;
                    });

                });
        }

        #endregion
        #endregion

        #region "特别提示"

        public void doSpecialInfo(object sender, EventArgs e)
        {
            string msg = "";
            // Shows a fixed multi-line warning about the risks of moving base information.
            msg += "    1、本系统功能是方便用户确需调整基本信息的情况下，特别开发的。在运用此功能时，务请谨慎。\n\n";
            msg += "    2、如果某条基本信息（如某个商品）的相关经营历程（如销售出库）特别多，请不要轻意搬移。当搬移基本信息时，系统";
            msg += "将会自动在数据库中去查询有关此条信息的记录，并全部更新过来，若数据量很大，系统处理的时间就会很长，有可能超时。\n\n";
            msg += "    3、会计科目信息请不要轻意搬动。会计科目数据的正确性是本系统财务数据正确的保证。请慎用。\n\n";
            msg += "    4、基本信息搬移时，建议让其他操作员退出系统，以免发生系统错误。\n\n";

            Galbenia.Windows.Common.UIUtils.CheckAlert(true, msg);
        }

        #endregion

        #region "节点列表的下钻"

        public void doLayerChage(object sender, Galbenia.Windows.Controls.XWGridLayerChangingEventArgs e)
        {
            Carpa.Collections.IHashObject row = Form.gridSource.SelectedRowData;
            // Leaf rows and a missing selection never block layer changes.
            if (row == null || row.GetValue<int>("sonnum") == 0) return;

            // A checked parent cannot be drilled into, because its children could then be checked
            // alongside it. doCheckBox enforces the same rule from the other side.
            if (row.GetValue<bool>("selected") && e.IsNext)
            {
                e.Cancel = true;
                Galbenia.Windows.Common.UIUtils.CheckError(true, "父节点已经被选中，不能进入！");
            }
        }

        public void doLayerChange(object sender, Galbenia.Windows.Controls.XWGridLayerChangeEventArgs e)
        {
            // A row with IsNext pushes its name and typeid. A null row is treated as going back
            // and pops both stacks when they are non-empty.
            Carpa.Collections.IHashObject row = (Carpa.Collections.HashObject)e.RowData;
            if (row != null)
            {
                if (e.IsNext)
                {
                    nameStack.Push(row["fullname"].ToString());
                    CodeStack.Push(row["typeid"].ToString());
                }
            }
            else
            {
                if (nameStack.Count > 0) nameStack.Pop();
                if (CodeStack.Count > 0) CodeStack.Pop();
            }
        }

        #endregion

        public void doFormLoading(object sender, EventArgs e)
        {
        }
        #endregion
    }
}
