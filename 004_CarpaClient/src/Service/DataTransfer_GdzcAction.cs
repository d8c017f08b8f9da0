/*
 * Moves records of a tree-shaped base-info table, picked through dbName, from a source grid to a
 * node in a target grid. Ticking source rows gathers their typeid, fullname and usercode into
 * three parallel delimited strings, and the grid-binding handlers read these strings to tick the
 * rows again after data reloads. doTransfer checks the selection with the service, works out the
 * new parent id from the target row and the option field, asks for confirmation and passes the
 * request to Transfer. Transfer saves the move and then clears the selection state. The layer
 * handlers stop the user from entering a ticked parent and record each layer they enter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows;
using CarpaServer.Service.Proxy;
using Carpa.Collections;
using CarpaClient.Base;
using Carpa.Net;
using Carpa.Silverlight;

namespace CarpaClient.Service
{
    /// <summary>
    /// Page controller whose public handlers are bound to grid and button events of the form loaded
    /// in CreateForm; the selection fields below outlive grid reloads and layer changes until a
    /// successful transfer clears them.
    /// </summary>
    public class DataTransfer_GdzcAction : PageAction<DataTransfer_GdzcForm, DataTransfer_GdzcServiceProxy>
    {
        #region 全局
        //选中的源节点值列表
        private string valueList = "";
        /// <summary>
        /// nameList and usercodelist are split on ';' and must stay index-aligned with the
        /// comma-separated valueList, because removal in doCheckBox takes entries at the same
        /// position from all three.
        /// </summary>
        private string nameList = "";
        private string usercodelist = "";
        /// <summary>
        /// Names and typeids of the layers entered in the source grid, pushed on entry and popped
        /// on return by doLayerChange.
        /// </summary>
        private Stack nameStack = new Stack();
        private Stack CodeStack = new Stack();

        /// <summary>
        /// Carrier flag shared by every row ticked while PageParams "t" is "3"; -1 means no row has
        /// fixed it yet, and it returns to -1 when the selection becomes empty or a transfer
        /// succeeds.
        /// </summary>
        private int ifcarrier = -1;
        #endregion

        #region 初始化

        /// <summary>
        /// Wraps an existing form instance through the base class.
        /// </summary>
        public DataTransfer_GdzcAction(DataTransfer_GdzcForm form)
            : base(form)
        {
            
        }

        /// <summary>
        /// Parameterless form; the base class can obtain the form from CreateForm instead.
        /// </summary>
        public DataTransfer_GdzcAction()
        {
           
        }
        protected override DataTransfer_GdzcForm CreateForm()
        {
            // Builds the form from its GAML layout resource.
            return GamlReader.LoadForm<DataTransfer_GdzcForm>("Service/DataTransfer_Gdzc.gaml");
        }
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion

        #region 事件

        /// <summary>
        /// 已选中的数据打钩
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        public void bindHistoryData(object sender, EventArgs e)
        {
            // Runs after grid data is bound, so rows already chosen on an earlier page or layer
            // show as ticked again. An empty valueList splits to [""], which matches only a row
            // whose typeid is empty.
            DataGrid dg = (sender as DataGrid);
            IList data = (dg.DataSource);
            string[] arrayValue = valueList.Split(',');
            for (int i = 0; i < data.Count; i++)
            {
                IHashObject row = (IHashObject)data[i];
                for (int j = 0; j < arrayValue.Length; j++)
                {
                    // Each row is compared with every stored id. Example: with valueList
                    // "00001,00002", only rows with typeid 00001 or 00002 get selected set to
                    // true.
                    if (row["typeid"].ToString() == arrayValue[j])
                    {
                        row["selected"] = true;
                    }
                }
            }
        }
        

        /// <summary>
        /// 已停用字段为灰色，停购改变颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            // A deleted row takes the stopped colour and is never checked for stopbuy, so the
            // stopped state wins when both flags are 1.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
            {
                e.TextColor = BaseUtilsClient.stopColor();
            }
            else
            {
                if ((e.RowData as IHashObject).GetValue<int>("stopbuy") == 1)
                {
                    e.TextColor = BaseUtilsClient.stopbuyColor();
                }
            }
        }
        
        /// <summary>
        /// 源目标改变后，如果是停用则不能搬移
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSelectSource(object sender, EventArgs e)
        {
            DataGrid dg = (sender as DataGrid);
            // A negative OldSelectedRowIndex returns early, before the deleted check, so no alert
            // is shown for that change.
            if (dg.OldSelectedRowIndex < 0) return;
            IHashObject row = dg.SelectedRowData;
            if (row == null) return;
            if (row.GetValue<bool>("deleted", false) == true)
            {
                // Only warns; the row stays selected, and the deleted check in doCheckBox is what
                // keeps it out of the list.
                UIUtils.CheckAlert(true, "停用的信息不能搬移");
            }
        }

        /// <summary>
        /// 在其上面打钩
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>


        public void doDoubleSource(object sender, EventArgs e)
        {
            IHashObject row = ((DataGrid)Form.gridSource).SelectedRowData;
            if (row == null) return;
            // Only leaf rows (sonnum 0) toggle on double-click; on parent rows the double-click is
            // left to the grid's layer navigation.
            if ((int)(row["sonnum"]) == 0)
            {
                ((DataGrid)Form.gridSource).SelectedRowSelected = !((DataGrid)Form.gridSource).SelectedRowSelected;
                // Passes a plain EventArgs, so doCheckBox cannot cast it to row event args and
                // falls back to the grid's selected row.
                doCheckBox(sender, e);
            }
        }

        /// <summary>
        /// 已停用的行不可用，有下级的行提示双击进入下一层
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void bindAfterSource(object sender, EventArgs e)
        {
            IList data = (sender as DataGrid).DataSource;
            string[] arrayValue = valueList.Split(',');
            for (int i = 0; i < data.Count; i++)
            {
                IHashObject row = (IHashObject)data[i];
                // Deleted rows are disabled; parents get a hint that double-clicking opens their
                // children.
                if (row.GetValue<bool>("deleted", false) == true)
                {
                    ((DataGrid)Form.gridSource).SetRowEnabled(i, false);
                }
                else
                {
                    if ((int)(row["sonnum"]) > 0)
                        ((DataGrid)Form.gridSource).SetRowHint(i, "鼠标双击进入下一层");
                }
            }
        }
        /// <summary>
        /// 源目标改变后，如果是停用则不能搬移
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSelectTarget(object sender, EventArgs e)
        {
            DataGrid dg = (sender as DataGrid);

            if (dg.OldSelectedRowIndex < 0) return;
            IHashObject row = dg.SelectedRowData;
            if (row == null) return;
            else if (row.GetValue<bool>("deleted", false) == true)
            {
                // Warning only; doTransfer checks the target's deleted flag again before moving.
                UIUtils.CheckAlert(true, "此叶子节点已停用！\n源节点不能搬移到此叶子节点下面");
            }
        }

        /// <summary>
        /// 已停用的行不可用，其他行设置双击提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void bindAfterTarget(object sender, EventArgs e)
        {
            IList data = (sender as DataGrid).DataSource;
            string[] arrayValue = valueList.Split(',');
            for (int i = 0; i < data.Count; i++)
            {
                IHashObject row = (IHashObject)data[i];
                if (row.GetValue<bool>("deleted", false) == true)
                {
                    ((DataGrid)Form.gridTarget).SetRowEnabled(i, false);
                }
                else
                {

                    // Target rows can be chosen as well as entered, so parents get a two-part hint
                    // and leaves a select-only hint.
                    if ((int)(row["sonnum"]) > 0)
                        ((DataGrid)Form.gridTarget).SetRowHint(i, "鼠标双击‘选中’字段可以选中；鼠标双击其他字段进入下一层");
                    else
                        ((DataGrid)Form.gridTarget).SetRowHint(i, "鼠标双击可以选中");
                }
            }
        }

        /// <summary>
        /// 打钩的记录加入搬移列表，取消打钩的记录从列表中去掉
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCheckBox(object sender, EventArgs e)
        {
            string strValue = "", strName = "", strusercode = "";

            string[] tmpList;
            int i;
            IHashObject row=null;
            try
            {
                // The cast succeeds for grid row events; for other event args it throws, and the
                // catch uses the grid's currently selected row.
                row = ((DataGridRowEventArgsBase)(object)e).RowData as HashObject;
            }
            catch (Exception)
            {
                row = ((DataGrid)Form.gridSource).SelectedRowData;
            }
            #region 停用的不允许选中
            // A deleted row is unticked in the grid and nothing is added to the selection strings.
            if (row.GetValue<bool>("deleted", false))
            {
                row["selected"] = false;
                ((DataGrid)Form.gridSource).ModifySelectedRowData(row);
                return;
            }
            #endregion


            if (row.GetValue<bool>("selected"))
            {
                tmpList = valueList.Split(',');
                // Page type "3" handles suppliers and carriers together, so every ticked row must
                // share the iscarrier value of the first ticked row.
                if (((IDictionary<string, object>)PageParams)["t"].ToString() == "3")
                {
                    if (ifcarrier == -1)
                    {
                        ifcarrier = row.GetValue<int>("iscarrier");
                    }
                    else if (ifcarrier != row.GetValue<int>("iscarrier"))
                    {
                        // On a mismatch the row is unticked in the grid, but the code below still
                        // runs with this row.
                        row["selected"] = false;
                        ((DataGrid)Form.gridSource).ModifySelectedRowData(row);
                        UIUtils.CheckError(true, "不能同时搬移供货商和承运商，请重新勾选！");
                    }
                }

                // A leaf is appended directly. Example: valueList "00001" plus leaf 00002 gives
                // "00001,00002", and its name and code are added with ';'.
                if (row.GetValue<int>("sonnum") == 0)
                {
                    if (valueList != "")
                    {
                        this.valueList = this.valueList + ',' + row["typeid"].ToString();
                        this.nameList = this.nameList + ';' + row["fullname"].ToString();
                        this.usercodelist = this.usercodelist + ';' + row["usercode"].ToString();
                    }
                    else
                    {
                        this.valueList = row["typeid"].ToString();
                        this.nameList = row["fullname"].ToString();
                        this.usercodelist = row["usercode"].ToString();
                    }
                }
                else
                {
                    // For a parent, the service is asked about its children first, and the row is
                    // added only inside the callback.
                    this.Service.Getsonid(row["typeid"].ToString(), Convert.ToString(((EditControl)Form.dbName).Value).ToLower(), (result) =>
                    {
                        if (!string.IsNullOrEmpty(result))
                        {
                            // A non-empty result unticks the row only when dbName is employee; for
                            // other tables such a result leaves the row ticked but not added to
                            // the lists.
                            if (Convert.ToString(((EditControl)Form.dbName).Value).ToLower() == "EMPLOYEE".ToLower())
                            {
                                MessageBox.Show(result, () =>
                                {
                                    row["selected"] = false;
                                    ((DataGrid)Form.gridSource).ModifySelectedRowData(row);
                                });
                            }
                        }
                        else
                        {
                            for (i = 0; i < tmpList.Length; i++)
                            {
                                // Child ids begin with the parent's typeid, so a stored id with
                                // this typeid as its prefix means a descendant is already chosen.
                                // Example: parent 00001 and stored 0000100002 match at index 0.
                                if (tmpList[i].IndexOf(row["typeid"].ToString()) == 0)
                                {
                                    MessageBox.Show("子节点已经选中，不能选中父节点！", () =>
                                    {
                                        row["selected"] = false;
                                        ((DataGrid)Form.gridSource).ModifySelectedRowData(row);
                                    });
                                    // Returns from the callback without adding the parent; the
                                    // MessageBox callback unticks it.
                                    return;
                                }
                            }

                            if (valueList != "")
                            {
                                this.valueList = this.valueList + ',' + row["typeid"].ToString();
                                this.nameList = this.nameList + ';' + row["fullname"].ToString();
                                this.usercodelist = this.usercodelist + ';' + row["usercode"].ToString();
                            }
                            else
                            {
                                this.valueList = row["typeid"].ToString();
                                this.nameList = row["fullname"].ToString();
                                this.usercodelist = row["usercode"].ToString();
                            }
                        }
                    });
                }

            }
            else
            {
                #region 这是为了把没有选中的数据去掉
                // Rebuilds all three strings without the unticked typeid, keeping the order of the
                // rest. Example: "00001,00002" / "A;B" after unticking 00001 becomes "00002" /
                // "B".
                tmpList = valueList.Split(',');
                string[] tmpAllName = nameList.Split(';');
                string[] tmpcode = usercodelist.Split(';');

                strValue = "";
                strName = "";
                strusercode = "";
                for (i = 0; i < tmpList.Length; i++)
                {
                    // Empty entries, such as the single "" that an empty valueList splits into,
                    // are skipped and so never leave stray separators.
                    if (tmpList[i] != "")
                    {
                        if (tmpList[i] != row["typeid"].ToString())
                        {
                            // Adds a separator only when something is already collected, so the
                            // result never begins with ',' or ';'.
                            strValue = strValue != "" ? strValue + "," : "";
                            strName = strName != "" ? strName + ";" : "";
                            strusercode = strusercode != "" ? strusercode + ";" : "";
                            strValue = strValue + tmpList[i];
                            strName = strName + tmpAllName[i];
                            strusercode = strusercode + tmpcode[i];
                        }
                    }
                }
                valueList = strValue;
                nameList = strName;
                usercodelist = strusercode;
                if (((IDictionary<string, object>)PageParams)["t"].ToString() == "3")
                {
                    // When the last row is unticked, the carrier type is released so the next tick
                    // can set it again.
                    if (valueList == "") ifcarrier = -1;
                }
                #endregion
            }
        }

        /// <summary>
        /// Returns a hash with "bl" true and the "name" at the same index for the first non-blank
        /// entry equal to ptyid, or "bl" false alone when none matches.
        /// </summary>
        private IHashObject FindPtyid(string[] arrayValue, string[] arrayName, string ptyid)
        {
            IHashObject rtn = new HashObject();
            for (int i = 0; i < arrayValue.Length; i++)
            {
                if (arrayValue[i].Trim() != "")
                {
                    if (arrayValue[i] == ptyid)
                    {
                        rtn.Add("bl", true);
                        rtn.Add("name", arrayName[i]);
                        return rtn;
                    }
                }
            }
            rtn.Add("bl", false);
            return rtn;
        }

        /// <summary>
        /// 进行档案信息的搬移
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doTransfer(object sender, EventArgs e)
        {
            // Stops a move of employees when the current user's id is among the chosen ids.
            UIUtils.CheckError(Convert.ToString(((EditControl)Form.dbName).Value) == "employee"
                && AppUtilsClient.ListContains(this.valueList, UserInfo.UserID)
                , string.Format("职员【{0}】目前正在使用此系统，将不能搬移！", UserInfo.UserName));

            string[] arrayValue = this.valueList.Split(',');
            string[] arrayName = nameList.Split(';');
            string[] arraycode = usercodelist.Split(';');

            // Asks the server which of the chosen ids still exist; a count different from the
            // number of split ids means the data changed after selection.
            IList rtnList = Service.removeBaseType(this.valueList, ((EditControl)Form.dbName).Value.ToString());
            UIUtils.CheckError(arrayValue.Length != rtnList.Count, "选择的数据已经产生变动，请刷新页面重新选择数据搬移！");

            string valueList = "";
            int selectedCount = 0;
            // The server examines the chosen ids and names; a non-empty imMsg is shown and stops
            // the transfer inside the callback.
            Service.FindIfHaveData(((EditControl)Form.dbName).Value.ToString(),
                                   arrayValue,
                                   arrayName,
                                   (result) =>
                                   {
                                       if (!string.IsNullOrEmpty(result.GetValue<string>("imMsg", string.Empty)))
                                       {
                                           MessageBox.Show(result.GetValue<string>("imMsg", string.Empty));
                                           return;
                                       }
                                       // This local valueList hides the field and holds the ids
                                       // returned by the server for the save request.
                                       valueList = result.GetValue<string>("valueList",string.Empty);
                                       selectedCount = result.GetValue<int>("selectedCount",0);
                                       // Drops the last character of the returned list. Example:
                                       // "00001,00002," becomes "00001,00002".
                                       if (valueList.Length > 0)
                                           valueList = valueList.Substring(0, valueList.Length - 1);
                                       UIUtils.CheckError(selectedCount == 0, "请选择需要搬移的源节点数据！");
                                       UIUtils.CheckError(arrayValue == null || arrayValue.Length == 0, "请选择需要搬移的源节点数据！");
                                       IHashObject target = ((DataGrid)Form.gridTarget).SelectedRowData;
                                       UIUtils.CheckError(target == null, "请选择搬移的目标节点！");
                                       UIUtils.CheckError(target.GetValue<bool>("deleted", false), "不能将数据搬移到【已停用】的节点！");
                                       // Option "0" means moving under the target as children,
                                       // which is refused when the target is a combination
                                       // product.
                                       UIUtils.CheckError(target.GetValue<int>("iscombinationproduct", 0) == 1 && ((EditControl)Form.option).Value.ToString() == "0", "不能把其他商品搬移到组合品商品下作为组合品的子类！");
                                       if (((IDictionary<string, object>)PageParams)["t"].ToString() == "3")
                                       {
                                           #region 去除供货商与承运商的相互搬移
                                           // The target must have the same carrier flag that the
                                           // ticked source rows fixed in ifcarrier.
                                           UIUtils.CheckError(ifcarrier != target.GetValue<int>("iscarrier"), "承运商与供货商不能相互搬移！");
                                           #endregion
                                       }

                                       string strValue = "", strWord = "";
                                       // The prompt always lists the first chosen name, and adds
                                       // the second one only when there are more than two names.
                                       strWord = strWord + "\u3000\u3000【 " + arrayName[0] + " 】";
                                       if (arrayName.Length > 2)
                                       {
                                           strWord = strWord + "\n\u3000\u3000【 " + arrayName[1] + " 】";
                                       }

                                       int option = Convert.ToInt32(((EditControl)Form.option).Value);
                                       string strSource = "\u3000\u3000【 " + target["fullname"] + " 】";
                                       IHashObject data = new HashObject();
                                       data["parid"] = target["typeid"];

                                       data["typeIDs"] = valueList;
                                       // Any option other than 1 keeps parid as the target's
                                       // typeid, so the records become its children.
                                       if (option != 1)
                                       {
                                           strValue = "子级节点上";
                                       }
                                       else
                                       {
                                           // Option 1 puts the records beside the target, so parid
                                           // becomes the target's parent: each level adds five
                                           // characters to the id. A five-character target is top
                                           // level and maps to "00000"; for example 0000100003
                                           // maps to 00001.
                                           if (option == 1 && ((string)data["parid"]).Length == 5)
                                           {
                                               data["parid"] = "00000";
                                               strValue = "同级节点上";
                                           }
                                           else
                                           {
                                               data["parid"] = ((string)data["parid"]).Substring(0, ((string)data["parid"]).Length - 5);
                                               strValue = "同级节点上";
                                           }
                                       }
                                       data["dbname"] = ((EditControl)Form.dbName).Value;

                                       string strMsg = "您是否要将：\n" + strWord + "等\n搬移到:\n" + strSource + "\n" + strValue;
                                       // When numCaption is the vehicle-plate caption, the prompt
                                       // uses usercodes in place of full names.
                                       if (ServerContext["numCaption"].ToString().Equals("维修车辆车牌号"))
                                       {
                                           strMsg = "您是否要将：\n\u3000\u3000【 " + arraycode[0] + " 】等\n搬移到:\n\u3000\u3000【 " + target["usercode"] + " 】\n" + strValue;
                                       }
                                       // Nothing is saved until the user confirms.
                                       MessageBoxConfirm.ConfirmOk(strMsg,
                                           () =>
                                           {
                                               Transfer(data);
                                           });
                                   } 
                                   );
        }

        private void Transfer(IHashObject data)
        {
            // Shows a waiting indicator over the form for the duration of the save.
            Service.ShowWaiting(Form, "正在搬移，请稍候");
            Service.Save(data, (returnValue) =>
            {
                // A negative return value shows no success message and leaves the selection state
                // unchanged.
                if (returnValue >= 0)
                {
                    string strMsg = "数据搬移成功！";


                    MessageBox.Show(strMsg, () =>
                    {
                        ((DataGrid)Form.gridSource).Pager.Refresh(() =>
                        {
                            // If the source layer has no records left after the move, the grid
                            // goes back to the previous layer.
                            if (((DataGrid)Form.gridSource).RecordCount == 0)
                            {
                                Form.gridSource.PrevLayer();
                            }
                        });
                        ((DataGrid)Form.gridTarget).Pager.Refresh();
                        // The selection is reset after a successful move, including usercodelist
                        // and ifcarrier.
                        valueList = "";
                        // These resets run inside the success message's callback, so they take
                        // effect only after the user closes it.
                        nameList = "";
                        usercodelist = "";
                        ifcarrier = -1;
                    });
                }
            });
        }

        /// <summary>
        /// 特殊信息(搬移前一定要看）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSpecialInfo(object sender, EventArgs e)
        {
            // Builds a fixed list of cautions about moving base info and shows it in an alert.
            string strValue="";
            strValue = strValue + "    1、本系统功能是方便用户确需调整基本信息的情况下，特别开发的。在运用此功能时，务请谨慎。\n\n";
            strValue = strValue + "    2、如果某条基本信息（如某个商品）的相关经营历程（如销售出库）特别多，请不要轻意搬移。当搬移基本信息时，系统";
            strValue = strValue + "将会自动在数据库中去查询有关此条信息的记录，并全部更新过来，若数据量很大，系统处理的时间就会很长，有可能超时。\n\n";
            strValue = strValue + "    3、会计科目信息请不要轻意搬动。会计科目数据的正确性是本系统财务数据正确的保证。请慎用。\n\n";
            strValue = strValue + "    4、基本信息搬移时，建议让其他操作员退出系统，以免发生系统错误。\n\n";
            UIUtils.CheckAlert(true, strValue);
        }

        /// <summary>
        /// 已选中的父节点不能进入下一层
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doLayerChage(object sender, XWGridLayerChangingEventArgs e)
        {
            IHashObject row = ((DataGrid)Form.gridSource).SelectedRowData;
            // Leaf rows and an empty selection never block navigation.
            if (row == null || row.GetValue<int>("sonnum") == 0) return;
            if (row.GetValue<bool>("selected") == true && e.IsNext)
            {
                // Entering a ticked parent is cancelled, because its children could then be ticked
                // as well.
                e.Cancel = true;

                UIUtils.CheckError(true, "父节点已经被选中，不能进入！");
            }
        }
        
        /// <summary>
        /// 所在位置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doLayerChange(object sender, XWGridLayerChangeEventArgs e)
        {
            // A non-null row marks a move into a child layer; a null row marks a return, which
            // pops one entry from each stack.
            IHashObject row = (HashObject)e.RowData;
            if (row != null)
            {
                if (e.IsNext)
                {
                    // The row is read through the dictionary interface because the stacks store
                    // its fullname and typeid as strings.
                    nameStack.Push(((IDictionary<string, object>)row)["fullname"].ToString());
                    CodeStack.Push(((IDictionary<string, object>)row)["typeid"].ToString());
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

        /// <summary>
        /// Bound to the form's loading event and does nothing.
        /// </summary>
        public void doFormLoading(object sender, System.EventArgs e)
        {
        }
        #endregion
    }
}
