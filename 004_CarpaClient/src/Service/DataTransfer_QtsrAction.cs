/*
 * Drives a page that moves records of a chosen kind (Form.dbName) from a source tree grid to a
 * place under a node of a target tree grid. Checkbox and double-click handlers keep three parallel
 * lists of the chosen source rows (ids joined by commas, full names and user codes joined by
 * semicolons) plus a carrier/supplier lock used when the page parameter t is "3". doTransfer
 * checks those lists through the service, builds the request and, after the user confirms,
 * Transfer saves it, reloads both grids and clears the lists. Layer events block going down into a
 * chosen parent and keep name and id stacks of the path walked in the source grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Base;
using Galbenia.Windows;
using System.Windows.Browser;
using Carpa.Silverlight;
using CarpaServer.Service.Proxy;

namespace CarpaClient.Service
{
    public class DataTransfer_QtsrAction : PageAction<DataTransfer_QtsrForm, DataTransfer_QtsrServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        /// <summary>
        /// Comma-joined typeids of the chosen source rows; nameList and usercodelist hold the
        /// matching full names and user codes joined by semicolons, at the same positions, so index
        /// i refers to one row in all three.
        /// </summary>
        string valueList = "";
        string nameList = "";
        string usercodelist = "";
        /// <summary>
        /// Full names and typeids of the source rows entered while going down, pushed by
        /// doLayerChange on each step down and popped on each step up.
        /// </summary>
        Stack nameStack = new Stack();
        Stack CodeStack = new Stack();
        /// <summary>
        /// The iscarrier value shared by the chosen rows when t is "3"; -1 means nothing is chosen
        /// yet, so the next chosen row sets it.
        /// </summary>
        int ifcarrier = -1;    //承运商供货商不能互相搬移

        public DataTransfer_QtsrAction(DataTransfer_QtsrForm form) : base(form) { }

        public DataTransfer_QtsrAction() : base() { }

        protected override DataTransfer_QtsrForm CreateForm()
        {
            return GamlReader.LoadForm<DataTransfer_QtsrForm>("Service/DataTransfer_Qtsr.gaml");
        }

        //设置源区域默认选中项
        public void bindHistoryData(Object sender, EventArgs e)
        {
            // Each row whose typeid appears in valueList gets selected set to true, so rows chosen
            // earlier show as ticked when this grid's data is bound again.
            IList dataSource = (sender as DataGrid).DataSource;
            String[] arrayValue = valueList.Split(',');
            for (int i = 0; i < dataSource.Count; i++)
            {
                IHashObject item = dataSource[i] as IHashObject;
                for (int j = 0; j < arrayValue.Length; j++)
                {
                    if (item["typeid"].ToString() == arrayValue[j] )
                    {

                        item["selected"] = true;
                    }
                }
            }
        }
        #region 源始数据设置
        public void doRending(Object sender, DataGridRowRenderingEventArgs e)
        {
            // Deleted is tested first, so a row that is both deleted and stopbuy gets the stop
            // colour.
            if ((e.RowData as IHashObject).GetValue<Int32>("deleted") == 1)
            {
                e.TextColor = BaseUtilsClient.stopColor();
            }
            else if ((e.RowData as IHashObject).GetValue<Int32>("stopbuy") == 1)
            {
                e.TextColor = BaseUtilsClient.stopbuyColor();
            }
        }
        public void doSelectSource(Object sender, System.EventArgs e)
        {
            // A negative OldSelectedRowIndex makes the handler return without checking the row.
            if ((sender as DataGrid).OldSelectedRowIndex < 0) return;
            IHashObject row = (sender as DataGrid).SelectedRowData;
            if (row == null) return;
            // Only an alert is raised here; unticking deleted rows is done by doCheckBox.
            if (row.GetValue<Boolean>("deleted", false))
            {
                UIUtils.CheckAlert(true, "停用的信息不能搬移");
            }
        }

        //双击源区域显示的数据
        public void doDoubleSource(Object sender, System.EventArgs e)
        {
            // Only leaf rows (sonnum 0) toggle their tick on double-click; doCheckBox then updates
            // the lists, and since these EventArgs carry no row data it falls back to the selected
            // source row.
            IHashObject row = ((Galbenia.Windows.Controls.DataGrid)Form.gridSource).SelectedRowData;
            if (row == null) return;
            if ((int)row["sonnum"] == 0)
            {
                ((Galbenia.Windows.Controls.DataGrid)Form.gridSource).SelectedRowSelected = !((Galbenia.Windows.Controls.DataGrid)Form.gridSource).SelectedRowSelected;
                doCheckBox(sender, e);
            }
        }
        //初始化源区域
        public void bindAfterSource(Object sender, System.EventArgs e)
        {
            IList dataSource = (sender as DataGrid).DataSource;
            String[] arrayValue = valueList.Split(',');
            for (int i = 0; i < dataSource.Count; i++)
            {
                IHashObject row = dataSource[i] as IHashObject;
                // Deleted rows are disabled so they cannot be picked; parent rows that are not
                // deleted get a hint about double-clicking to go down a level.
                if (row.GetValue<Boolean>("deleted", false))
                {
                    Form.gridSource.SetRowEnabled(i, false);
                }
                else
                {
                    if ((int)row["sonnum"] > 0) ((Galbenia.Windows.Controls.DataGrid)Form.gridSource).SetRowHint(i, "鼠标双击进入下一层");
                }
            }
        }
        #endregion

        #region 目标数据区设置
        public void doSelectTarget(Object sender, System.EventArgs e)
        {
            if ((sender as DataGrid).OldSelectedRowIndex < 0) return;
            IHashObject row = (sender as DataGrid).SelectedRowData;
            // A null row is ignored; only a deleted target row raises the alert.
            if (row == null)
            {
            }
            else if (row.GetValue<Boolean>("deleted", false))
            {
                UIUtils.CheckAlert(true, "此叶子节点已停用！\n源节点不能搬移到此叶子节点下面");
            }
        }
        public void bindAfterTarget(Object sender, System.EventArgs e)
        {
            IList dataSource = (sender as DataGrid).DataSource;
            String[] arrayValue = valueList.Split(',');
            for (int i = 0; i < dataSource.Count; i++)
            {
                IHashObject row = dataSource[i] as IHashObject;
                if (row.GetValue<Boolean>("deleted", false))
                {
                    // Disabling and hints are applied to gridTarget by row index.
                    Form.gridTarget.SetRowEnabled(i, false);
                }
                else
                {
                    // Parent rows get a hint that double-clicking the selected column ticks them
                    // and other columns go down a level; leaf rows get a hint that double-clicking
                    // selects them.
                    if ((int)row["sonnum"] > 0) ((Galbenia.Windows.Controls.DataGrid)Form.gridTarget).SetRowHint(i, "鼠标双击‘选中’字段可以选中；鼠标双击其他字段进入下一层"); else ((Galbenia.Windows.Controls.DataGrid)Form.gridTarget).SetRowHint(i, "鼠标双击可以选中");
                }
            }
        }
        #endregion

        #region 数据源判断
        public void doCheckBox(Object sender, System.EventArgs e)
        {
            IHashObject row = null;
            // The row comes from the event's RowData; when e is not a DataGridRowEventArgsBase, as
            // when called from doDoubleSource, the cast throws and the selected source row is used
            // instead.
            try
            {
                row = ((DataGridRowEventArgsBase)e).RowData as HashObject;
            }
            catch (Exception)
            {
                row = ((Galbenia.Windows.Controls.DataGrid)Form.gridSource).SelectedRowData;
            }
            // A deleted row is set back to unselected and written back to the grid, leaving the
            // lists unchanged.
            if (row.GetValue<Boolean>("deleted", false))
            {
                row["selected"] = false;
                ((Galbenia.Windows.Controls.DataGrid)Form.gridSource).ModifySelectedRowData(row);
            }
            else
            {
                if (row.GetValue<Boolean>("selected"))
                {
                    string[] strTmpList = valueList.Split(',');
                    // A snapshot of the chosen ids taken before the async Getsonid call; its
                    // callback uses it to look for chosen children.
                    if ((PageParams["t"].ToString() == "3"))
                    {
                        // With t "3", the first chosen row fixes ifcarrier; a later row with a
                        // different iscarrier is unticked and an error is raised.
                        if (ifcarrier == -1)
                            ifcarrier = row.GetValue<Int32>("iscarrier");
                        else if (!(this.ifcarrier == row.GetValue<Int32>("iscarrier")))
                        {
                            row["selected"] = false;
                            ((Galbenia.Windows.Controls.DataGrid)Form.gridSource).ModifySelectedRowData(row);
                            UIUtils.CheckError(true, "不能同时搬移供货商和承运商，请重新勾选！");
                        }
                    }
                    // Leaf rows are appended at once; the first entry is assigned without a
                    // separator, so "" then A then B gives "A,B".
                    if (row.GetValue<Int32>("sonnum") == 0)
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
                        // For a parent row the service is asked about its children in the
                        // lowercased dbName, and the lists are updated only in the callback, after
                        // this method has already returned.
                        Service.Getsonid(row["typeid"].ToString(), Convert.ToString(((Galbenia.Windows.Controls.EditControl)Form.dbName).Value).ToLower(), result =>
                        {
                            if (!string.IsNullOrEmpty(result))
                            {
                                // For the employee kind, a non-empty result is shown as a message
                                // and the row is unticked once the message is closed.
                                if (Convert.ToString(((Galbenia.Windows.Controls.EditControl)Form.dbName).Value).ToLower() == "EMPLOYEE".ToLower())
                                {
                                    MessageBox.Show(result, () =>
                                    {
                                        row["selected"] = false;
                                        //将选中子集节点的父节点从选中区域去掉
                                        ((Galbenia.Windows.Controls.DataGrid)Form.gridSource).ModifySelectedRowData(row);
                                    });
                                    return;
                                }
                            }
                            else {
                                // IndexOf(...) == 0 is a prefix test, so a chosen id such as
                                // 0000100003 counts as a child of parent 00001, and the parent is
                                // unticked after the message.
                                for (int i = 0; i < strTmpList.Length; i++)
                                {
                                    if (strTmpList[i].IndexOf(row["typeid"].ToString()) == 0)
                                    {
                                        MessageBox.Show("子节点已经选中，不能选中父节点！", () =>
                                        {
                                            row["selected"] = false;
                                            //将选中子集节点的父节点从选中区域去掉
                                            ((Galbenia.Windows.Controls.DataGrid)Form.gridSource).ModifySelectedRowData(row);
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
                else//取消选中
                {
                    // Unticking rebuilds all three lists, keeping every entry except empty ones
                    // and the one whose id equals this row's typeid, with separators only between
                    // kept entries; e.g. "A,B,C" minus B gives "A,C", and names and codes are cut
                    // at the same positions.
                    String[] arrayValue = valueList.Split(',');
                    String[] arrayName = nameList.Split(';');
                    String[] arraycode = usercodelist.Split(';');
                    String strValue = "";
                    String strName = "";
                    String strcode = "";
                    for (int i = 0; i < arrayValue.Length; i++)
                    {
                        if (arrayValue[i] != "")
                        {
                            if (arrayValue[i] != row["typeid"].ToString())
                            {
                                strValue += strValue != "" ? "," : "";
                                strName += strName != "" ? ";" : "";
                                strcode += strcode != "" ? ";" : "";
                                strValue += arrayValue[i]; //计算新的源节点ID串
                                strName += arrayName[i];
                                strcode += arraycode[i];
                            }
                        }
                    }
                    valueList = strValue;
                    nameList = strName;
                    usercodelist = strcode;
                    // Once nothing is chosen, the carrier lock is released so the next chosen row
                    // can set it again.
                    if ((PageParams["t"].ToString() == "3"))
                    {
                        if (valueList == "") ifcarrier = -1;
                    }
                }
            }
        }
        /// <summary>
        /// Looks for ptyid among the non-blank ids and returns a HashObject with bl true and the
        /// name at the same index, or bl false with no name.
        /// </summary>
        private IHashObject FindPtyid(String[] arrayValue, String[] arrayName, String ptyid)
        {
            IHashObject row = new HashObject();
            for (int i = 0; i < arrayValue.Length; i++)
            {
                if (arrayValue[i].Trim() != "")
                {
                    if (arrayValue[i] == ptyid)
                    {
                        row.Add("bl", true);
                        row.Add("name", arrayName[i]);
                        return row;
                    }
                }
            }
            row.Add("bl", false);
            return row;
        }

        #endregion

        public void doTransfer(Object sender, System.EventArgs e)
        {
            // Moving the employee list is refused when the signed-in user's id is in valueList.
            UIUtils.CheckError(Convert.ToString(((Galbenia.Windows.Controls.EditControl)Form.dbName).Value) == "employee" && AppUtilsClient.ListContains(valueList, UserInfo.UserID), string.Format("职员【{0}】目前正在使用此系统，将不能搬移！", UserInfo.UserName));
            String[] arrayValue = valueList.Split(',');
            String[] arrayName = nameList.Split(';');
            String[] arraycode = usercodelist.Split(';');
            // removeBaseType is called synchronously with the chosen ids; a returned count that
            // differs from the number of split ids raises the error asking for a page refresh.
            IList roleList = Service.removeBaseType(valueList, ((Galbenia.Windows.Controls.EditControl)Form.dbName).Value.ToString());
            UIUtils.CheckError(arrayValue.Length != roleList.Count, "选择的数据已经产生变动，请刷新页面重新选择数据搬移！");
            String strValue = "";
            int selectedCount = 0;

            // FindIfHaveData answers asynchronously; a non-empty imMsg is shown and ends the move,
            // otherwise its valueList and selectedCount drive the rest.
            Service.FindIfHaveData(((Galbenia.Windows.Controls.EditControl)Form.dbName).Value.ToString(), arrayValue, arrayName, result =>
            {
                if (!string.IsNullOrEmpty(result.GetValue<string>("imMsg", string.Empty)))
                {
                    MessageBox.Show(result.GetValue<string>("imMsg", string.Empty));
                }
                else {

                    strValue = result.GetValue<string>("valueList", string.Empty);
                    selectedCount = result.GetValue<Int32>("selectedCount", 0);
                    // The last character of the returned list is dropped, e.g. "a,b," becomes
                    // "a,b".
                    if (strValue.Length > 0) strValue = strValue.Substring(0, strValue.Length - 1);
                    UIUtils.CheckError(selectedCount == 0, "请选择需要搬移的源节点数据！");
                    UIUtils.CheckError(!(arrayValue != null || arrayValue.Length != 0) || arrayValue != null && arrayValue.Length == 0, "请选择需要搬移的源节点数据！");
                    // The target must be a selected, non-deleted row of gridTarget, and a
                    // combination-product target is refused when option is "0".
                    IHashObject node = ((Galbenia.Windows.Controls.DataGrid)Form.gridTarget).SelectedRowData;
                    UIUtils.CheckError(node == null, "请选择搬移的目标节点！");
                    UIUtils.CheckError(node.GetValue<Boolean>("deleted", false), "不能将数据搬移到【已停用】的节点！");
                    UIUtils.CheckError(node.GetValue<Int32>("iscombinationproduct", 0) == 1 && ((Galbenia.Windows.Controls.EditControl)Form.option).Value.ToString() == "0", "不能把其他商品搬移到组合品商品下作为组合品的子类！");
                    if ((PageParams["t"].ToString() == "3"))
                    {
                        // The target's iscarrier must equal the lock set while the rows were
                        // chosen.
                        UIUtils.CheckError(ifcarrier != node.GetValue<Int32>("iscarrier"), "承运商与供货商不能相互搬移！");
                    }
                    String strValueC = "";
                    String strNameC = "";
                    // The confirm text names the first chosen row, and the second one only when
                    // the name list has more than two entries.
                    strNameC += "　　【 " + arrayName[0] + " 】";
                    if (arrayName.Length > 2)
                    {
                        strNameC += "\n　　【 " + arrayName[1] + " 】";
                    }
                    // Option 1 moves the rows as siblings of the target, so parid becomes the
                    // target's parent: a five-character id gives "00000", otherwise the last five
                    // characters are cut, e.g. target 0000100002 gives parid 00001; any other
                    // option moves them under the target itself.
                    int selectedID = Convert.ToInt32(((Galbenia.Windows.Controls.EditControl)Form.option).Value);
                    //两种搬移类型，是平级搬移和包含搬移
                    strValueC = strValue;
                    string strPtyid = "　　【 " + node["fullname"] + " 】";
                    IHashObject data = new HashObject();
                    data["parid"] = node["typeid"];
                    data["typeIDs"] = strValueC;
                    string SelectedType = "";
                    if (selectedID != 1)
                    {
                        SelectedType = "子级节点上";
                    }
                    else if (selectedID == 1)
                    {
                        // 如果是同级节点, 则目标节点为上级节点
                        if (selectedID == 1 && ((String)data["parid"]).Length == 5)
                        {
                            data["parid"] = "00000";
                            SelectedType = "同级节点上";
                        }
                        else {
                            data["parid"] = ((String)data["parid"]).Substring(0, ((String)data["parid"]).Length - 5);
                            SelectedType = "同级节点上";
                        }

                    }
                    // The request carries parid, typeIDs (the id list returned by the service) and
                    // dbname.
                    data["dbname"] = ((Galbenia.Windows.Controls.EditControl)Form.dbName).Value;
                    string showMessageText = "您是否要将：\n" + strNameC + "等\n搬移到:\n" + strPtyid + "\n" + SelectedType;
                    // When the server context's numCaption is one particular caption, the confirm
                    // text uses user codes instead of full names.
                    if (((Galbenia.Windows.Controls.GamlContext)ServerContext)["numCaption"].ToString().Equals("维修车辆车牌号"))
                    {
                        showMessageText = "您是否要将：\n　　【 " + arraycode[0] + " 】等\n搬移到:\n　　【 " + node["usercode"] + " 】\n" + SelectedType;
                    }

                    // The move runs only after the user confirms.
                    MessageBoxConfirm.ConfirmOk(showMessageText, delegate
                    {
                        Transfer(data);
                    });
                }
                
            });
        }
        //搬移
        private void Transfer(IHashObject data)
        {
            // A waiting indicator is shown before Save; a return value of zero or more counts as
            // success, and nothing here handles a negative value.
            Service.ShowWaiting(Form, "正在搬移，请稍候");
            Service.Save(data, returnValue =>
            {
                if (returnValue >= 0)
                {
                    string showMessageText = "数据搬移成功！";
                    MessageBox.Show(showMessageText, () =>
                    {
                        // After the success message closes, the source grid is reloaded and steps
                        // back a layer if it now shows no rows; the target grid is reloaded too.
                        Form.gridSource.Pager.Refresh(() =>
                        {
                            if (((Galbenia.Windows.Controls.DataGrid)Form.gridSource).RecordCount == 0)//父节点被搬移，没有子节点显示数据，返回父级
                            {
                                Form.gridSource.PrevLayer();
                            }
                        });
                        ((Galbenia.Windows.Controls.DataGrid)Form.gridTarget).Pager.Refresh();
                        // The id, name and code lists and the carrier lock are cleared.
                        valueList = "";
                        nameList = "";
                        usercodelist = "";
                        ifcarrier = -1;
                    });
                }
            });

        }

        //特别说明
        public void doSpecialInfo(Object sender, System.EventArgs e)
        {
            // Builds a fixed notice of several paragraphs of cautions about moving base data and
            // shows it as an alert.
            String strInfo = "";
            strInfo += "    1、本系统功能是方便用户确需调整基本信息的情况下，特别开发的。在运用此功能时，务请谨慎。\n\n";
            strInfo += "    2、如果某条基本信息（如某个商品）的相关经营历程（如销售出库）特别多，请不要轻意搬移。当搬移基本信息时，系统";
            strInfo += "将会自动在数据库中去查询有关此条信息的记录，并全部更新过来，若数据量很大，系统处理的时间就会很长，有可能超时。\n\n";
            strInfo += "    3、会计科目信息请不要轻意搬动。会计科目数据的正确性是本系统财务数据正确的保证。请慎用。\n\n";
            strInfo += "    4、基本信息搬移时，建议让其他操作员退出系统，以免发生系统错误。\n\n";
            UIUtils.CheckAlert(true, strInfo);
        }
        //树层次变化
        public void doLayerChage(Object sender, XWGridLayerChangingEventArgs e)
        {
            IHashObject row = ((Galbenia.Windows.Controls.DataGrid)Form.gridSource).SelectedRowData;
            // Going down into a parent row that is already ticked is cancelled with an error,
            // alongside the chosen-child check in doCheckBox; leaf rows and a missing selection
            // pass through.
            if (row == null || row.GetValue<Int32>("sonnum") == 0) return;
            if (row.GetValue<Boolean>("selected") && e.IsNext)
            {
                e.Cancel = true;
                UIUtils.CheckError(true, "父节点已经被选中，不能进入！");
                return;
            }
        }
        //层次发生了变化，进行显示的处理
        public void doLayerChange(Object sender, XWGridLayerChangeEventArgs e)
        {
            // A non-null RowData with IsNext pushes the entered row's name and id; a null RowData
            // pops both stacks, each only when it is non-empty.
            IHashObject row = (HashObject)e.RowData;
            if (row != null)
            {
                if (e.IsNext)
                {
                    //这里进行层次导航栏的显示
                    nameStack.Push(row["fullname"].ToString());
                    CodeStack.Push(row["typeid"].ToString());
                }
            }
            else {
                if (nameStack.Count > 0)
                    nameStack.Pop();    //弹出最尾元素
                if (CodeStack.Count > 0)
                    CodeStack.Pop();    //弹出最尾元素
            }
        }

        public void doFormLoading(Object sender, System.EventArgs e)
        {
        }
    }
}
