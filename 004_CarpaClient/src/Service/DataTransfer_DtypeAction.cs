/*
 * Runs a page for moving selected base-info records from a source tree grid to a place under or
 * beside a node chosen in a target tree grid. The fields valueList (comma-separated typeids),
 * nameList and usercodelist (semicolon-separated) hold the current selection as three
 * position-aligned lists. doCheckBox keeps these lists in step as rows are checked or unchecked,
 * and bindHistoryData re-marks rows from them when a grid loads. doTransfer checks the selection
 * and the target with the service, asks for confirmation, and hands off to Transfer, which saves
 * and then clears the lists. When page parameter "t" is "3", ifcarrier pins the selection to the
 * iscarrier value of the first checked row, and the layer handlers push and pop the typeid and
 * fullname of each entered node on two stacks.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using System.Collections;
using System.Collections.Generic;

using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Service
{
    /// <summary>
    /// The form and service proxy types are fixed by the generic PageAction arguments; every
    /// handler below reaches controls through base.Form and server calls through base.Service.
    /// </summary>
    public class DataTransfer_DtypeAction : PageAction<DataTransfer_DtypeForm, CarpaServer.Service.Proxy.DataTransfer_DtypeServiceProxy>
    {
        #region 变量
        /// <summary>
        /// 记录已经拷贝的代码
        /// </summary>
        private string valueList = "";
        /// <summary>
        /// 记录已经拷贝的名称
        /// </summary>
        private string nameList = "";
        /// <summary>
        /// 记录已经拷贝的用户编码
        /// </summary>
        private string usercodelist = "";
        /// <summary>
        /// 记录节点的名称
        /// </summary>
        private Stack nameStack = new Stack();
        /// <summary>
        /// 记录节点的编码
        /// </summary>
        private Stack CodeStack = new Stack();
        /// <summary>
        /// 0表示供货商，1表示承运商
        /// </summary>
        private int ifcarrier = -1;
        #endregion

        #region 构造函数
        public DataTransfer_DtypeAction(DataTransfer_DtypeForm form)
            : base(form)
        {
        }

        public DataTransfer_DtypeAction()
        {
        }
        #endregion

        #region 初始化加载方法
        public override void Initialize()
        {
            base.Initialize();
        }

        protected override DataTransfer_DtypeForm CreateForm()
        {
            // The page layout is read from the gaml resource at this relative path rather than
            // built in code.
            return GamlReader.LoadForm<DataTransfer_DtypeForm>("Service/DataTransfer_Dtype.gaml");
        }
        #endregion

        #region  加载数据绑定
        /// <summary>
        /// 绑定原节点选中标志
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void bindHistoryData(object sender, EventArgs e)
        {
            // Restores check marks after a grid reloads, for example when paging or changing
            // layer: a row is marked selected when its typeid equals one whole entry of valueList.
            IList DataSource = (IList)((Galbenia.Windows.Controls.DataGrid)sender).DataSource;
            string[] strList = valueList.Split(',');
            for (int i = 0; i < DataSource.Count; i++)
            {
                IHashObject model = (IHashObject)DataSource[i];
                for (int j = 0; j < strList.Length; j++)
                {
                    // Every entry is compared and the loop does not break, so a duplicated id in
                    // valueList only sets the same flag twice.
                    if (model["typeid"].ToString() == strList[j])
                    {
                        model["selected"] = true;
                    }
                }

            }

        }
        #endregion
        #region 树形结构数据绑定渲染属性改变
        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            // A deleted row takes precedence over a stopbuy row; a row with neither flag keeps the
            // grid's default text color.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
            {
                e.TextColor = Base.BaseUtilsClient.stopColor();

            }
            else if ((e.RowData as IHashObject).GetValue<int>("stopbuy") == 1)
            {
                e.TextColor = Base.BaseUtilsClient.stopbuyColor();

            }
        }
        #endregion
        #region 设置原节点选择时候的逻辑
        /// <summary>
        /// 原节点选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSelectSource(object sender, EventArgs e)
        {
            // A negative OldSelectedRowIndex makes the handler return before any row is inspected,
            // so no alert is raised in that case.
            if (((Galbenia.Windows.Controls.DataGrid)sender).OldSelectedRowIndex < 0) return;
            IHashObject data = ((Galbenia.Windows.Controls.DataGrid)sender).SelectedRowData;
            if (data == null) return;
            if (data.GetValue<bool>("deleted", false))
            {
                // The alert only informs the user; the selection itself is not cleared here.
                Galbenia.Windows.Common.UIUtils.CheckAlert(true, "停用的信息不能搬移");
            }
        }
        /// <summary>
        /// 源节点选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doDoubleSource(object sender, EventArgs e)
        {
            IHashObject data = base.Form.gridSource.SelectedRowData;
            if (data == null) return;
            // Only leaf rows (sonnum 0) toggle their check on double-click; the cast requires
            // sonnum to hold a boxed int.
            if (((int)data["sonnum"]) == 0)
            {
                base.Form.gridSource.SelectedRowSelected = !base.Form.gridSource.SelectedRowSelected;
                // The double-click EventArgs are passed on unchanged, so doCheckBox falls back to
                // the grid's selected row when they carry no row data.
                doCheckBox(sender, e);
            }
        }
        /// <summary>
        /// 加载数据后源节点进行的处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void bindAfterSource(object sender, EventArgs e)
        {
            // Deleted rows are disabled so they cannot be checked, and non-deleted parent rows get
            // a hint that double-clicking opens the next layer.
            IList DataSource = (IList)((Galbenia.Windows.Controls.DataGrid)sender).DataSource;
            string[] strList = valueList.Split(',');
            for (int i = 0; i < DataSource.Count; i++)
            {
                IHashObject model = (IHashObject)DataSource[i];
                if (model.GetValue<bool>("deleted", false))
                {
                    base.Form.gridSource.SetRowEnabled(i, false);

                }
                else
                {
                    if (((int)model["sonnum"]) > 0)
                        base.Form.gridSource.SetRowHint(i, "鼠标双击进入下一层");
                }
            }
        }
        #endregion
        #region 设置目标节点选择的逻辑
        /// <summary>
        /// 目标节点选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSelectTarget(object sender, EventArgs e)
        {
            // Mirrors doSelectSource for the target grid: a null row does nothing, and a deleted
            // row only raises an alert.
            if (((Galbenia.Windows.Controls.DataGrid)sender).OldSelectedRowIndex < 0) return;
            IHashObject model = ((Galbenia.Windows.Controls.DataGrid)sender).SelectedRowData;
            if (model == null)
            {
            }
            else if (model.GetValue<bool>("deleted", false))
            {
                UIUtils.CheckAlert(true, "此叶子节点已停用！\n源节点不能搬移到此叶子节点下面");
            }
        }
        /// <summary>
        /// 加载数据后目标节点进行的处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void bindAfterTarget(object sender, EventArgs e)
        {
            // Like bindAfterSource, but both parent and leaf target rows get a hint, since a
            // parent can be chosen as a target as well as entered.
            IList DataSource = (IList)((Galbenia.Windows.Controls.DataGrid)sender).DataSource;
            string[] strList = valueList.Split(',');
            for (int i = 0; i < DataSource.Count; i++)
            {
                IHashObject model = (IHashObject)DataSource[i];
                if (model.GetValue<bool>("deleted", false))
                {
                    base.Form.gridTarget.SetRowEnabled(i, false);

                }
                else
                {
                    if (((int)model["sonnum"]) > 0)
                        base.Form.gridTarget.SetRowHint(i, "鼠标双击‘选中’字段可以选中；鼠标双击其他字段进入下一层");
                    else
                        base.Form.gridTarget.SetRowHint(i, "鼠标双击可以选中");
                }
            }
        }
        #endregion
        #region 设置复选框逻辑
        /// <summary>
        /// 复选框选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCheckBox(object sender, EventArgs e)
        {
            // Reacts to a row's check state after it has changed: a checked row is appended to the
            // three selection lists, and an unchecked row is removed from them.
            IHashObject row;

            string tmp_valueList;
            string tmp_nameList;
            string tmp_usercodelist;

            tmp_valueList = "";
            tmp_nameList = "";
            tmp_usercodelist = "";
            //此处为什么要这么写呢？因为如果是在树形节点或者复选框内点击选中，会检测出e中有值；如果是按照空格键进行的选中，就检查不出来
            row = null;
            try
            {
                // When e is not a DataGridRowEventArgsBase, the as-cast yields null and reading
                // RowData throws; the catch then takes the selected row, which covers checks made
                // with the space key.
                row = (e as DataGridRowEventArgsBase).RowData as HashObject;
            }
            catch (Exception)
            {
                row = base.Form.gridSource.SelectedRowData;
            }
            // A deleted row is forced back to unchecked in the grid, and the selection lists are
            // left as they were.
            if (row.GetValue<bool>("deleted", false))
            {
                row["selected"] = false;
                base.Form.gridSource.ModifySelectedRowData(row);
                return;
            }

            // "selected" already holds the new state, so true here means the user has just checked
            // the row.
            if (row.GetValue<bool>("selected"))
            {
                #region 原节点选中的处理
                string[] strTmpList = valueList.Split(',');
                // For "t" = "3", the first checked row fixes ifcarrier; a later row with a
                // different iscarrier is unchecked in the grid and an error is raised through
                // CheckError.
                if(base.PageParams["t"].ToString() == "3")
                {
                    if (ifcarrier == -1)
                    {
                        ifcarrier = row.GetValue<int>("iscarrier");
                    }
                    else if (ifcarrier != row.GetValue<int>("iscarrier"))
                    {
                        row["selected"] = false;
                        base.Form.gridSource.ModifySelectedRowData(row);
                        UIUtils.CheckError(true, "不能同时搬移供货商和承运商，请重新勾选！");
                    }
                }

                // A leaf is added at once. The separator is written only when valueList is
                // non-empty: "0000100001" plus "0000100002" becomes "0000100001,0000100002".
                if (row.GetValue<int>("sonnum") == 0)
                {
                    #region 直接将下以节点的代码赋值给valueList
                    if (valueList != "")
                    {
                        valueList = valueList + "," + row["typeid"].ToString();
                        nameList = nameList + ";" + row["fullname"].ToString();
                        usercodelist = usercodelist + ";" + row["usercode"].ToString();
                    }
                    else
                    {
                        valueList = row["typeid"].ToString();
                        nameList = row["fullname"].ToString();
                        usercodelist = row["usercode"].ToString();
                    }
                    #endregion
                }
                else
                {
                    #region 要从服务器获得所有可以选择的下级节点的代码，赋值给valueList
                    // A parent needs the server's approval first. The reply arrives later in the
                    // callback, which compares against strTmpList, the split of valueList taken
                    // when the box was clicked.
                    base.Service.Getsonid(row["typeid"].ToString(),
                      Convert.ToString(((Galbenia.Windows.Controls.EditControl)Form.dbName).Value).ToLower(),
                      result =>
                      {
                          // A non-empty reply means the parent cannot be added. Only for the
                          // employee database is the reply shown and the row unchecked; in other
                          // cases the callback returns without adding anything.
                          if (!string.IsNullOrEmpty(result))
                          {
                              if (Convert.ToString(((Galbenia.Windows.Controls.EditControl)this.Form.dbName).Value).ToLower() == "EMPLOYEE".ToLower())
                              {
                                  MessageBox.Show(result, () =>
                                  {

                                      row["selected"] = false;
                                      base.Form.gridSource.ModifySelectedRowData(row);
                                  });
                              }

                              return;
                          }


                          // An entry starting with the parent's typeid is a descendant, because
                          // ids extend their parent's id; for example parent "00001" matches the
                          // entry "0000100003", so the parent is refused.
                          for (int i = 0; i < strTmpList.Length; i++)
                          {
                              if (strTmpList[i].IndexOf(row["typeid"].ToString()) == 0)
                              {
                                  MessageBox.Show("子节点已经选中，不能选中父节点！", () =>
                                  {
                                      row["selected"] = false;
                                      base.Form.gridSource.ModifySelectedRowData(row);
                                  });
                                  return;
                              }
                          }
                          // Same append rule as the leaf case, run only after the descendant check
                          // passes.
                          if (valueList != "")
                          {
                              valueList = valueList + "," + row["typeid"].ToString();
                              nameList = nameList + ";" + row["fullname"].ToString();
                              usercodelist = usercodelist + ";" + row["usercode"].ToString();
                          }
                          else
                          {
                              valueList = row["typeid"].ToString();
                              nameList = row["fullname"].ToString();
                              usercodelist = row["usercode"].ToString();
                          }
                      }
                      );
                    #endregion
                }
                #endregion
            }
            else
            {
                #region 去掉权限中的当前选择项
                // Rebuilds all three lists without the unchecked typeid, using one index i across
                // all three arrays, so names and user codes must contain no semicolon for the
                // positions to line up. For example, ids "A,B,C" with names "a;b;c", with B
                // removed, become "A,C" and "a;c".
                string[] arrayValue = valueList.Split(',');
                string[] arrayName = nameList.Split(';');
                string[] arrayUserCode = usercodelist.Split(';');
                tmp_valueList = "";
                tmp_nameList = "";
                tmp_usercodelist = "";
                for (int i = 0; i < arrayValue.Length; i++)
                {
                    if (arrayValue[i] != "")
                    {
                        if (arrayValue[i] != row["typeid"].ToString())
                        {
                            // The separator is added before each kept item only when the list
                            // already has content, so the rebuilt lists never start or end with a
                            // delimiter.
                            tmp_valueList = tmp_valueList + (tmp_valueList != "" ? "," : "");
                            tmp_nameList = tmp_nameList + (tmp_nameList != "" ? ";" : "");
                            tmp_usercodelist = tmp_usercodelist + (tmp_usercodelist != "" ? ";" : "");

                            tmp_valueList = tmp_valueList + arrayValue[i];
                            tmp_nameList = tmp_nameList + arrayName[i];
                            tmp_usercodelist = tmp_usercodelist + arrayUserCode[i];
                        }
                    }
                }
                valueList = tmp_valueList;
                nameList = tmp_nameList;
                usercodelist = tmp_usercodelist;
                // Once the selection is empty, ifcarrier goes back to -1, so the next checked row
                // may be of either kind.
                if (base.PageParams["t"].ToString() == "3")
                {
                    if (valueList == "")
                        ifcarrier = -1;
                }
            }
                #endregion
        }
        /// <summary>
        /// 查找父节点，如果父节点已经存在于列表中
        /// </summary>
        /// <param name="arrayValue"></param>
        /// <param name="arrayName"></param>
        /// <param name="ptyid"></param>
        /// <returns></returns>
        private IHashObject FindPtyid(string[] arrayValue, string[] arrayName, string ptyid)
        {
            // Scans the id array for ptyid, skipping blank entries. On a match it returns "bl"
            // true with the name at the same index; otherwise it returns only "bl" false.
            IHashObject result = new HashObject();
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
        #region 搬移处理逻辑，包含校验判断，将逻辑传送到服务端
        public void doTransfer(object sender, EventArgs e)
        {
            IList sonNode;
            // For the employee database, the transfer is refused when the logged-in user's id
            // appears in the selection.
            UIUtils.CheckError(Convert.ToString(((Galbenia.Windows.Controls.EditControl)Form.dbName).Value) == "employee" && AppUtilsClient.ListContains(valueList, UserInfo.UserID),
                            string.Format("职员【{0}】目前正在使用此系统，将不能搬移！", UserInfo.UserName));
            string[] arrayValue = valueList.Split(',');
            string[] arrayName = nameList.Split(';');
            string[] arraycode = usercodelist.Split(';');
            // This is a synchronous call. The number of items it returns must equal the number of
            // selected ids, or the selection is treated as stale and the user is told to refresh.
            sonNode = base.Service.removeBaseType(valueList, ((Galbenia.Windows.Controls.EditControl)Form.dbName).Value.ToString());
            UIUtils.CheckError(arrayValue.Length != sonNode.Count, "选择的数据已经产生变动，请刷新页面重新选择数据搬移！");
            string selectedList = "";
            int selectedCount = 0;
            // The server answers asynchronously, either with a message in "imMsg", which is shown
            // and ends the transfer, or with the ids to move in "valueList" together with their
            // count.
            base.Service.FindIfHaveData(((Galbenia.Windows.Controls.EditControl)this.Form.dbName).Value.ToString(), arrayValue, arrayName,
                result =>
                {
                    string imMsg = result.GetValue<string>("imMsg", string.Empty);
                    if (!string.IsNullOrEmpty(imMsg))
                    {
                        MessageBox.Show(imMsg);
                    }
                    else
                    {
                        selectedList = result.GetValue<string>("valueList", string.Empty);
                        selectedCount = result.GetValue<int>("selectedCount", 0);

                        // Drops the trailing delimiter the server leaves, so "A,B," becomes "A,B".
                        if (selectedList.Length > 0)
                            selectedList = selectedList.Substring(0, selectedList.Length - 1);

                        UIUtils.CheckError(selectedCount == 0, "请选择需要搬移的源节点数据！");
                        UIUtils.CheckError(!(arrayValue != null || arrayValue.Length != 0) || (arrayValue != null && arrayValue.Length == 0), "请选择需要搬移的源节点数据！");

                        // Target checks in order: a target row must be chosen, must not be
                        // deleted, and must not be a combination product when option is "0".
                        IHashObject selectedData = base.Form.gridTarget.SelectedRowData;
                        UIUtils.CheckError(selectedData == null, "请选择搬移的目标节点！");

                        UIUtils.CheckError(selectedData.GetValue<bool>("deleted", false), "不能将数据搬移到【已停用】的节点！");
                        UIUtils.CheckError(selectedData.GetValue<int>("iscombinationproduct", 0) == 1 && ((Galbenia.Windows.Controls.EditControl)Form.option).Value.ToString() == "0", "不能把其他商品搬移到组合品商品下作为组合品的子类！");
                        if(base.PageParams["t"].ToString() == "3")
                        {
                            // For "t" = "3", the target's iscarrier must equal the kind fixed by
                            // the first selected row.
                            UIUtils.CheckError(ifcarrier != selectedData.GetValue<int>("iscarrier"),"承运商与供货商不能相互搬移！");
                        }

                        string namelist = "";
                        // The confirmation lists the first name, and the second only when there
                        // are at least three names; any further names are summed up by "等".
                        namelist += "\u3000\u3000【 " + arrayName[0] + " 】";
                        if (arrayName.Length > 2)
                        {
                            namelist += "\n\u3000\u3000【 " + arrayName[1] + " 】";
                        }
                        // option 1 places the moved nodes beside the target; any other value
                        // places them under it as children.
                        int divK = Convert.ToInt32(((Galbenia.Windows.Controls.EditControl)this.Form.option).Value);

                        string value1 = "\u3000\u3000【 " + selectedData["fullname"] + " 】";

                        IHashObject data = new HashObject();
                        data["parid"] = selectedData["typeid"];
                        data["typeIDs"] = selectedList;
                        string Msg;
                        if (divK != 1)
                        {
                    
                            Msg = "子级节点上";
                        
                        }
                        else if (divK == 1 && ((string)data["parid"]).Length == 5)
                        {
                            data["parid"] = "00000";
                            Msg = "同级节点上";

                        }
                        else
                        {
                            data["parid"] = ((string)data["parid"]).Substring(0, ((string)data["parid"]).Length - 5);
                            Msg = "同级节点上";
                        }
                        data["dbname"] = ((Galbenia.Windows.Controls.EditControl)this.Form.dbName).Value;

                        string tmp_str = "您是否要将：\n" + namelist + "等\n搬移到:\n" + value1 + "\n" + Msg;
                        // When the server context's numCaption has this value, the prompt shows
                        // user codes instead of full names.
                        if (((ServerContext["numCaption"]).ToString()).Equals("维修车辆车牌号"))
                        {
                            tmp_str = "您是否要将：\n\u3000\u3000【 " + arraycode[0] + " 】等" +
                                            "\n搬移到:\n\u3000\u3000【 " + selectedData["usercode"] + " 】\n" + Msg;
                        }

                        // Transfer runs only if the user confirms; cancelling leaves the selection
                        // lists as they were.
                        MessageBoxConfirm.ConfirmOk(tmp_str, () => Transfer(data));
                    }
                });
        }

        /// <summary>
        /// Shows a waiting overlay, then saves the move; a negative return value ends the callback
        /// with no message and no reset.
        /// </summary>
        private void Transfer(IHashObject data)
        {
            ((Carpa.Net.WebServiceProxy)base.Service).ShowWaiting((UIElement)base.Form, "正在搬移，请稍候");
            base.Service.Save(data
                , (returnValue) =>
                {
                    if (returnValue < 0)
                    {
                        return;
                    }
                    string msg = "数据搬移成功！";
                    // Grids are refreshed and state is reset only after the user closes the
                    // success message.
                    MessageBox.Show(msg, () =>
                    {
                        ((Galbenia.Windows.Controls.DataGrid)base.Form.gridSource).Pager.Refresh(new Action(() =>
                            {
                                // If the current source layer has no records left after the
                                // refresh, the grid steps back one layer so the user is not left
                                // on an empty level.
                                if (((Galbenia.Windows.Controls.DataGrid)base.Form.gridSource).RecordCount == 0)
                                {
                                    base.Form.gridSource.PrevLayer();
                                }

                            }));
                        ((Galbenia.Windows.Controls.DataGrid)base.Form.gridTarget).Pager.Refresh();
                        // Clearing the lists and ifcarrier starts a fresh selection, and
                        // bindHistoryData will then mark no rows on the next load.
                        valueList = "";
                        nameList = "";
                        usercodelist = "";
                        ifcarrier = -1;
                    });
                });
        }
        #endregion

        #region 特殊说明
        /// <summary>
        /// Builds a fixed list of usage cautions and shows it in a single alert.
        /// </summary>
        public void doSpecialInfo(object sender, EventArgs e)
        {
            string specialInfo = "";
            specialInfo = specialInfo + "    1、本系统功能是方便用户确需调整基本信息的情况下，特别开发的。在运用此功能时，务请谨慎。\n\n";
            specialInfo = specialInfo + "    2、如果某条基本信息（如某个商品）的相关经营历程（如销售出库）特别多，请不要轻意搬移。当搬移基本信息时，系统";
            specialInfo = specialInfo + "将会自动在数据库中去查询有关此条信息的记录，并全部更新过来，若数据量很大，系统处理的时间就会很长，有可能超时。\n\n";
            specialInfo = specialInfo + "    3、会计科目信息请不要轻意搬动。会计科目数据的正确性是本系统财务数据正确的保证。请慎用。\n\n";
            specialInfo = specialInfo + "    4、基本信息搬移时，建议让其他操作员退出系统，以免发生系统错误。\n\n";
            UIUtils.CheckAlert(true, specialInfo);
        }
        #endregion
        #region 层级操作
        public void doLayerChage(object sender, XWGridLayerChangingEventArgs e)
        {
            // Runs before a layer change: entering the next layer of a checked parent is
            // cancelled, so its children cannot be checked alongside it.
            IHashObject data = base.Form.gridSource.SelectedRowData;
            if (data == null || data.GetValue<int>("sonnum") == 0) return; //没有子节点

            if (data.GetValue<bool>("selected") && e.IsNext)
            {
                e.Cancel = true;
                UIUtils.CheckError(true, "父节点已经被选中，不能进入！");
                return;
            }
        }

        /// <summary>
        /// Runs after a layer change: moving down pushes the entered node's fullname and typeid,
        /// and a change with no row data pops one entry from each stack when it has any.
        /// </summary>
        public void doLayerChange(object sender, XWGridLayerChangeEventArgs e)
        {
            IHashObject data = (HashObject)e.RowData;
            if (data != null)
            {
                if (e.IsNext)
                {
                    nameStack.Push(data["fullname"].ToString());
                    CodeStack.Push(data["typeid"].ToString());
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
        #endregion
        #region 事件处理
        public void doFormLoading(object sender, EventArgs e)
        {
        }
        #endregion


    }
}
