/*
 * Moves base-data records chosen in a source grid under a node picked in a target grid. As rows
 * are ticked or unticked, doCheckBox keeps three parallel strings: valueList holds typeids
 * separated by commas, while nameList and usercodelist hold names and user codes separated by
 * semicolons. doTransfer reads these strings, has the service check the selection and confirm the
 * target, then asks the user; on confirmation, Transfer saves and clears the strings. When the
 * page parameter t is "3", ifcarrier keeps the first ticked row's carrier flag so that every later
 * tick and the target must match it. The grid bind handlers disable deleted rows and set hints,
 * and the layer handlers stop entry into a ticked parent and track the path entered.
 */
using System;
using System.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Carpa.Net;
using CarpaClient.Base;
using CarpaServer.Service.Proxy;
namespace CarpaClient.Service
{
    public class DataTransfer_YhAction : PageAction<DataTransfer_YhForm, DataTransfer_YhServiceProxy>
    {
        /// <summary>
        /// Entries here line up by index with nameList and usercodelist; doCheckBox relies on that
        /// alignment when it removes a row's entry. An empty string means nothing is ticked.
        /// </summary>
        string valueList = "";
        string nameList = "";
        /// <summary>
        /// Read by doTransfer for the confirmation text when the server caption asks for vehicle
        /// plate numbers instead of names.
        /// </summary>
        string usercodelist = "";
        /// <summary>
        /// Together with CodeStack, records the fullname and typeid of each layer entered through
        /// doLayerChange, pushed on the way down and popped on the way back.
        /// </summary>
        System.Collections.Stack nameStack = new System.Collections.Stack();
        System.Collections.Stack CodeStack = new System.Collections.Stack();
        /// <summary>
        /// -1 means no row has been ticked yet on a t == "3" page; otherwise it holds the iscarrier
        /// value of the first ticked row. It goes back to -1 when valueList empties or after a
        /// successful transfer.
        /// </summary>
        int ifcarrier = -1;

        public DataTransfer_YhAction(DataTransfer_YhForm form)
            : base(form)
        {
        }
        //需要新写action时，必须新写构造函数      

        public DataTransfer_YhAction()
        {
        }
        protected override DataTransfer_YhForm CreateForm()
        {
            // Builds the form from its gaml layout resource.
            return GamlReader.LoadForm<DataTransfer_YhForm>("Service/DataTransfer_Yh.gaml");
        }

        public override void Initialize()
        {               
            base.Initialize();
        }

        /// <summary>
        /// 针对职员，绑定历史数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void bindHistoryData(object sender, EventArgs e)
        {
            IHashObject row;
            string[] strTmpList;
            int i, j;
            IList ilist = ((DataGrid)sender).DataSource;
            // Re-marks rows whose typeid equals an entry of valueList, so ticks survive a reload
            // of the grid. Matching is exact string equality, and an empty valueList yields one
            // empty entry, which matches only an empty typeid.
            strTmpList = valueList.Split(',');
            for (i = 0; i < ilist.Count; i++)
            {
                row = (IHashObject)ilist[i];
                for (j = 0; j < strTmpList.Length; j++)
                {
                    if (row["typeid"].ToString() == strTmpList[j])
                    {
                        row["selected"] = true;
                    }
                }
            }
        }

        /// <summary>
        /// 行渲染，停用的数据用不同的颜色显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject rowData = e.RowData as IHashObject;
            // The return gives deleted rows the stop colour even when stopbuy is also 1.
            if (rowData.GetValue<int>("deleted") == 1)
            {
                e.TextColor = BaseUtilsClient.stopColor();
                return;
            }
            if (rowData.GetValue<int>("stopbuy") == 1)
            {
                e.TextColor = BaseUtilsClient.stopbuyColor();
            }
        }

        /// <summary>
        /// 源资料GRID选中记录变化时触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSelectSource(object sender, EventArgs e)
        {
            if (((DataGrid)sender).OldSelectedRowIndex < 0) return;

            IHashObject row = ((DataGrid)sender).SelectedRowData;
            if (row == null)
                return;
            else
            {
                if (row.GetValue<bool>("deleted", false))
                {
                    // This only warns and leaves the selection alone; doCheckBox is what keeps
                    // deleted rows out of the lists.
                    UIUtils.CheckAlert(true, "停用的信息不能搬移");
                }
            }
        }

        /// <summary>
        /// 源资料GRID双击起作用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doDoubleSource(object sender, EventArgs e)
        {
            IHashObject row = Form.gridSource.SelectedRowData;
            if (row == null)
                return;
            //如果没有子节点，则才可以一次选中整类
            if ((int)row["sonnum"] == 0)
            {
                // Flips the leaf row's tick and then runs doCheckBox by hand. If e is not a
                // DataGridRowEventArgsBase, the cast there fails and it falls back to
                // gridSource.SelectedRowData.
                Form.gridSource.SelectedRowSelected = !Form.gridSource.SelectedRowSelected;
                doCheckBox(sender, e);
            }
        }

        /// <summary>
        /// 补充信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void bindAfterSource(object sender, EventArgs e)
        {
            IHashObject row;
            string[] strTmpList;
            IList ilist = ((DataGrid)sender).DataSource;
            strTmpList = valueList.Split(',');

            for (int i = 0; i < ilist.Count; i++)
            {
                row = (IHashObject)ilist[i];
                // Disabling deleted rows stops them from being ticked as transfer sources.
                if (row.GetValue<bool>("deleted", false))
                {
                    //源区域对移动的数据不能设置选中状态
                    Form.gridSource.SetRowEnabled(i, false);
                    continue;
                }

                // Rows with children get a hint that a double-click opens the next layer.
                if ((int)row["sonnum"] > 0)
                    Form.gridSource.SetRowHint(i, "鼠标双击进入下一层");
            }
        }

        /// <summary>
        /// 目标资料GRID选中记录变化时触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSelectTarget(object sender, EventArgs e)
        {
            if (((DataGrid)sender).OldSelectedRowIndex < 0) return;

            IHashObject row = ((DataGrid)sender).SelectedRowData;

            if (row == null)
            {
            }
            else
            {
                if (row.GetValue<bool>("deleted", false))
                {
                    UIUtils.CheckAlert(true, "此叶子节点已停用！\n源节点不能搬移到此叶子节点下面");
                    return;
                }
            }
        }


        /// <summary>
        /// 补充信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void bindAfterTarget(object sender, EventArgs e)
        {
            IHashObject row;
            string[] strTmpList;
            IList ilist = ((DataGrid)sender).DataSource;
            strTmpList = valueList.Split(',');

            for (int i = 0; i < ilist.Count; i++)
            {
                row = (IHashObject)ilist[i];
                if (row.GetValue<bool>("deleted", false))
                {
                    // Deleted target nodes are disabled, so they cannot be chosen as the
                    // destination.
                    Form.gridTarget.SetRowEnabled(i, false);
                    continue;
                }

                // The hint tells parent rows apart from leaf rows, because a double-click on a
                // parent either selects it or opens the next layer, depending on the column.
                if ((int)row["sonnum"] > 0)
                    Form.gridTarget.SetRowHint(i, "鼠标双击‘选中’字段可以选中；鼠标双击其他字段进入下一层");
                else
                    Form.gridTarget.SetRowHint(i, "鼠标双击可以选中");
            }
        }

        /// <summary>
        /// 改变CheckBox的值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCheckBox(object sender, EventArgs e)
        {
            string[] arrayValue;
            string[] arrayName;
            string[] arraycode;
            string ctmp, ntmp, tmpcode;
            int i = 0;

            char[] charSeparators = new char[] { ',' };

            ctmp = "";
            ntmp = "";
            tmpcode = "";
            IHashObject row = null;
            try
            {
                // A failed cast is caught, and the grid's current row is used in its place.
                row = ((DataGridRowEventArgsBase)e).RowData as Carpa.Collections.HashObject;
            }
            catch (Exception)
            {
                row = Form.gridSource.SelectedRowData;
            }
            // A deleted row has its tick forced back off and written to the grid, so it never
            // enters the lists.
            if (row.GetValue<bool>("deleted", false))
            {
                row["selected"] = false;
                Form.gridSource.ModifySelectedRowData(row);
                return;
            }
            if (row.GetValue<bool>("selected"))
            {
                // This snapshot is taken before the asynchronous Getsonid call, so the callback's
                // prefix check sees valueList as it was at tick time.
                string[] strTmpList = valueList.Split(charSeparators);

                // On carrier pages, the first tick fixes ifcarrier. A later row with a different
                // iscarrier is unticked again and reported as an error.
                if (PageParams["t"].ToString() == "3")
                {
                    if (ifcarrier == -1)
                        ifcarrier = row.GetValue<int>("iscarrier");
                    else
                        if (ifcarrier != row.GetValue<int>("iscarrier"))
                        {
                            row["selected"] = false;
                            Form.gridSource.ModifySelectedRowData(row);
                            UIUtils.CheckError(true, "不能同时搬移供货商和承运商，请重新勾选！");
                        }
                }
                // Leaf rows are added at once. For example, valueList "00001" with nameList "A",
                // plus a tick on 00002 named B, gives "00001,00002" and "A;B".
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
                    // Parent rows go to the server with their typeid and the lower-cased dbName. A
                    // non-empty result rejects the row; it is shown and unticked only for the
                    // employee table, and for other tables the row's tick is left as is and
                    // nothing is added.
                    Service.Getsonid(row["typeid"].ToString(), Convert.ToString(Form.dbName.Value).ToLower(), delegate(string result)
                    {
                        if (!string.IsNullOrEmpty(result))
                        {
                            if (Convert.ToString(Form.dbName.Value).ToLower() == ("EMPLOYEE".ToLower()))
                            {
                                MessageBox.Show(result,
                                    delegate
                                    {
                                        row["selected"] = false;
                                        Form.gridSource.ModifySelectedRowData(row);
                                    });
                            }
                        }
                        else
                        {
                            for (i = 0; i < strTmpList.Length; i++)
                            {

                                // A prefix test finds ticked descendants, since a child's typeid
                                // begins with its parent's. For example, parent 00001 with ticked
                                // entry 0000100002 is refused.
                                if (strTmpList[i].IndexOf(row["typeid"].ToString()) == 0)
                                {
                                    MessageBox.Show("子节点已经选中，不能选中父节点！",
                                        delegate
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
                        }
                    });
                }
            }
            else
            {
                // Unticking rebuilds all three strings without the row's typeid, skipping blank
                // entries, so the indexes stay aligned. For example, "A,B,C" with B unticked
                // becomes "A,C".
                arrayValue = valueList.Split(charSeparators);
                arrayName = nameList.Split(';');
                arraycode = usercodelist.Split(';');
                ctmp = "";
                ntmp = "";
                tmpcode = "";
                for (i = 0; i < arrayValue.Length; i++)
                {
                    if (arrayValue[i] != "")
                    {
                        if (arrayValue[i] != row["typeid"].ToString())
                        {
                            ctmp += ctmp != "" ? "," : "";
                            ntmp += ntmp != "" ? ";" : "";
                            tmpcode += tmpcode != "" ? ";" : "";
                            ctmp += arrayValue[i];
                            ntmp += arrayName[i];
                            tmpcode += arraycode[i];
                        }
                    }
                }
                valueList = ctmp;
                nameList = ntmp;
                usercodelist = tmpcode;
                if (PageParams["t"].ToString() == "3")
                {
                    // Once nothing is ticked, the next tick may choose carriers or suppliers
                    // again.
                    if (valueList == "")
                        ifcarrier = -1;
                }
            }
        }

        /// <summary>
        /// Returns a hash with bl set to true and the matching name for the first non-blank entry
        /// equal to ptyid; otherwise bl is false and no name is set.
        /// </summary>
        private IHashObject FindPtyid(string[] arrayValue, string[] arrayName, string ptyid)
        {
            IHashObject returnData = new HashObject();
            for (int j = 0; j < arrayValue.Length; j++)
            {
                if (arrayValue[j].Trim() != "")
                {
                    if (arrayValue[j] == ptyid)
                    {
                        returnData.Add("bl", true);
                        returnData.Add("name", arrayName[j]);
                        return returnData;
                    }
                }
            }
            returnData.Add("bl", false);
            return returnData;
        }

        //执行资料搬移
        public void doTransfer(object sender, EventArgs e)
        {
            string[] arrayValue;
            string[] arrayName;
            string[] arraycode;
            string newtips, tmpTips;
            int selectedCount;
            IList dt;

            char[] charSeparators = new char[] { ',' };

            // On the employee table, the logged-in user's own record cannot be among the items to
            // move.
            UIUtils.CheckError(Convert.ToString(Form.dbName.Value) == "employee"
                       && AppUtilsClient.ListContains(valueList, UserInfo.UserID),
                       string.Format("职员【{0}】目前正在使用此系统，将不能搬移！", UserInfo.UserName));

            arrayValue = valueList.Split(charSeparators);
            arrayName = nameList.Split(';');
            arraycode = usercodelist.Split(';');

            // The returned list must have as many items as there are entries in valueList; any
            // difference means the selection changed after it was ticked. An empty valueList still
            // counts as one entry.
            dt = Service.removeBaseType(valueList, Form.dbName.Value.ToString());
            UIUtils.CheckError(arrayValue.Length != dt.Count, "选择的数据已经产生变动，请刷新页面重新选择数据搬移！");

            // valueList is cleared before the asynchronous check. If the service returns imMsg,
            // valueList is restored from arrayValue; otherwise it is replaced by the service's
            // valueList.
            valueList = "";
            selectedCount = 0;

            Service.FindIfHaveData(Form.dbName.Value.ToString(), arrayValue, arrayName, delegate(IHashObject result)
            {
                if (!string.IsNullOrEmpty(result.GetValue<string>("imMsg", string.Empty)))
                {
                    MessageBox.Show(result.GetValue<string>("imMsg", string.Empty));
                    valueList = string.Join(",", arrayValue);
                    return;
                }

                valueList = result.GetValue<string>("valueList", string.Empty);
                selectedCount = result.GetValue<int>("selectedCount", 0);

                // 删除valueList后面的逗号
                if (valueList.Length > 0)
                    valueList = valueList.Substring(0, valueList.Length - 1);

                //*********************** check source
                UIUtils.CheckError(selectedCount == 0, "请选择需要搬移的源节点数据！");
                UIUtils.CheckError((!(arrayValue != null || arrayValue.Length != 0) || (arrayValue != null && arrayValue.Length == 0)), "请选择需要搬移的源节点数据！");
                //*********************** check target
                IHashObject row = Form.gridTarget.SelectedRowData;
                // The target must be selected and not deleted, and with option 0 it must not be a
                // combination product.
                UIUtils.CheckError(row == null, "请选择搬移的目标节点！");
                UIUtils.CheckError(row.GetValue<bool>("deleted", false), "不能将数据搬移到【已停用】的节点！");
                UIUtils.CheckError((row.GetValue<int>("iscombinationproduct", 0) == 1 && Form.option.Value.ToString() == "0"), "不能把其他商品搬移到组合品商品下作为组合品的子类！");
                if (PageParams["t"].ToString() == "3")
                {
                    // The target's carrier flag must match the flag fixed by the ticked sources.
                    UIUtils.CheckError(ifcarrier != row.GetValue<int>("iscarrier"), "承运商与供货商不能相互搬移！");
                }
                string msgTips = "";
                tmpTips = "";

                // The prompt always shows the first name, and shows the second only when the split
                // gives more than two names.
                tmpTips += "　　【 " + arrayName[0] + " 】";
                if (arrayName.Length > 2)
                {
                    tmpTips += "\n　　【 " + arrayName[1] + " 】";
                }

                int option = Convert.ToInt32(Form.option.Value);
                msgTips = valueList;
                newtips = "　　【 " + row["fullname"] + " 】";

                IHashObject data = new HashObject();

                data["parid"] = row["typeid"];
                data["typeIDs"] = msgTips;

                string strOption;
                // An option other than 1 places the items under the target itself. Option 1 places
                // them beside it, by dropping the last five characters of the target's typeid:
                // 0000100002 becomes 00001, and a five-character top-level id maps to the root
                // 00000.
                if (option != 1)
                {
                    strOption = "子级节点上";
                }
                else
                    if ((option == 1) && ((((string)data["parid"])).Length == 5))
                    {
                        data["parid"] = "00000";
                        strOption = "同级节点上";
                    }
                    else
                    {
                        data["parid"] = ((string)data["parid"]).Substring(0, (((string)data["parid"])).Length - 5);
                        strOption = "同级节点上";
                    }

                data["dbname"] = Form.dbName.Value;
                string message = "您是否要将：\n" + tmpTips + "等\n搬移到:\n" + newtips + "\n" + strOption;
                // For the vehicle plate caption, the prompt uses user codes in place of full
                // names.
                if (ServerContext["numCaption"].ToString().Equals("维修车辆车牌号"))
                {
                    message = "您是否要将：\n　　【 " + arraycode[0] + " 】等\n搬移到:\n　　【 " + row["usercode"] + " 】\n" + strOption;
                }

                // The save runs only after the user confirms.
                MessageBoxConfirm.ConfirmOk(message,
                    delegate()
                    {
                        this.Transfer(data);
                    });
            });
        }

        //执行资料搬移
        private void Transfer(IHashObject data)
        {
            // A returnValue of zero or more counts as success; a negative value leaves the lists
            // and grids as they are.
            Service.ShowWaiting(Form, "正在搬移，请稍候");
            Service.Save(data, delegate(int returnValue)
            {
                if (returnValue >= 0)
                {
                    string msg = "数据搬移成功！";
                    MessageBox.Show(msg, delegate
                    {
                        Form.gridSource.Pager.Refresh(delegate
                        {
                            // If the moved records emptied the current source layer, the grid
                            // steps back a layer so the user is not left on an empty page.
                            if (Form.gridSource.RecordCount == 0)
                            {
                                Form.gridSource.PrevLayer();
                            }
                        });
                        Form.gridTarget.Pager.Refresh();
                        // Clearing the lists and ifcarrier after a success makes the next
                        // selection start fresh.
                        valueList = "";
                        nameList = "";
                        usercodelist = "";
                        ifcarrier = -1;
                    });
                }
            });
        }

        /// <summary>
        /// Shows fixed usage cautions for moving base data as an alert.
        /// </summary>
        public void doSpecialInfo(object sender, EventArgs e)
        {
            string strShow = "";
            strShow += "    1、本系统功能是方便用户确需调整基本信息的情况下，特别开发的。在运用此功能时，务请谨慎。\n\n";
            strShow += "    2、如果某条基本信息（如某个商品）的相关经营历程（如销售出库）特别多，请不要轻意搬移。当搬移基本信息时，系统";
            strShow += "将会自动在数据库中去查询有关此条信息的记录，并全部更新过来，若数据量很大，系统处理的时间就会很长，有可能超时。\n\n";
            strShow += "    3、会计科目信息请不要轻意搬动。会计科目数据的正确性是本系统财务数据正确的保证。请慎用。\n\n";
            strShow += "    4、基本信息搬移时，建议让其他操作员退出系统，以免发生系统错误。\n\n";
            UIUtils.CheckAlert(true, strShow);
        }

        //层进入前
        public void doLayerChage(object sender, XWGridLayerChangingEventArgs e)
        {
            // Only a ticked parent row blocks descent, which complements the prefix check in
            // doCheckBox: children cannot be ticked under a ticked parent, and a parent cannot be
            // ticked over ticked children.
            IHashObject row = Form.gridSource.SelectedRowData;
            if ((row == null) || (row.GetValue<int>("sonnum") == 0))
                return;
            if (row.GetValue<bool>("selected") && (e.IsNext == true))
            {
                e.Cancel = true;
                UIUtils.CheckError(true, "父节点已经被选中，不能进入！");
                return;
            }
        }

        //目录树层发生变化的数据
        public void doLayerChange(object sender, XWGridLayerChangeEventArgs e)
        {
            // A row together with IsNext records the layer entered. A null row means a step back,
            // which pops one entry from each stack when there is one.
            HashObject row = (HashObject)e.RowData;
            if (row != null)
            {
                //下一层
                if (e.IsNext == true)
                {
                    nameStack.Push(row["fullname"].ToString());
                    CodeStack.Push(row["typeid"].ToString());
                }
            }
            else
            {
                if (nameStack.Count > 0)
                    nameStack.Pop();
                if (CodeStack.Count > 0)
                    CodeStack.Pop();
            }

        }

        //当窗体初始化已完成后调用的方法
        public void doFormLoading(object sender, EventArgs e)
        {
        }

    }
}
