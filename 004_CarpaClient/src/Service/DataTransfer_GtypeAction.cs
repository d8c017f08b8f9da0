/*
 * Moves base-information records in a typeid tree from a source grid to a position under or beside
 * a node in a target grid. The selected source nodes are kept in three delimited strings that stay
 * index-aligned (typeids separated by commas, full names and user codes separated by semicolons);
 * doCheckBox adds and removes entries, and bindHistoryData re-marks rows from them when a grid is
 * bound again. doTransfer checks the selection through the service, validates the target, builds a
 * request with parid and typeIDs and asks for confirmation; Transfer then saves it, refreshes both
 * grids and clears the selection state. When the page parameter "t" is "3", ifcarrier keeps
 * suppliers and carriers from being mixed in one move.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Base;
using CarpaServer.Service.Proxy;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Service
{
    public class DataTransfer_GtypeAction : PageAction<DataTransfer_GtypeForm, DataTransfer_GtypeServiceProxy>
    {
        #region override
        /// <summary>
        /// 初始化页面
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion 
        #region Property
        #region Field
        /// <summary>
        /// Entry i in this list matches entry i in nameList and usercodelist; the removal loop in
        /// doCheckBox depends on that alignment.
        /// </summary>
        private string valueList = "" ;//记录选择的节点
        private string nameList = ""; //记录选择的节点名字
        private string usercodelist = ""; //记录选择的节点的usercode
        /// <summary>
        /// Pushed when doLayerChange enters a lower layer and popped when it goes back, so the top
        /// holds the node currently being browsed.
        /// </summary>
        private Stack nameStack = new Stack();//记录节点的名字，用于寻找父节点
        private Stack CodeStack = new Stack();//记录节点的code，用于父节点和子节点的判断
        /// <summary>
        /// Set by the first row selected in "t" = "3" mode. It is reset to -1 when the selection
        /// becomes empty in that mode and after a successful transfer.
        /// </summary>
        private int ifcarrier = -1;//-1表示没有选择数据，0表示选择的是供应商，1表示选择的是承运商
        #endregion 
        #endregion

        #region .ctor
        public DataTransfer_GtypeAction(DataTransfer_GtypeForm form)
            : base(form)
        {
        }

        public DataTransfer_GtypeAction()
            : base()
        {
        }
        #endregion

        #region Service
        #endregion

        #region Protected Interface
        protected override DataTransfer_GtypeForm CreateForm()
        {
            return GamlReader.LoadForm<DataTransfer_GtypeForm>("Service/DataTransfer_Gtype.gaml");
        }
        #endregion

        #region events impliment

        /// <summary>
        /// Marks every bound row whose typeid is already in valueList as selected, so earlier
        /// choices show again after paging or changing layers. With an empty valueList the split
        /// yields a single empty string, which matches only a row whose typeid is empty.
        /// </summary>
        public void bindHistoryData(object sender, EventArgs e)
        {
            int i, j;
            IList dataList = (sender as DataGrid).DataSource;
            string[] arrayValue = valueList.Split(',');
            for (i = 0; i < dataList.Count; i++)
            {
                IHashObject row = (IHashObject)dataList[i];
                for (j = 0; j < arrayValue.Length; j++)
                {
                    if (row["typeid"].ToString() == arrayValue[j])
                    {
                        row["selected"] = true;
                    }
                }
            }
        }


        /// <summary>
        /// The deleted check comes first, so a row that is both deleted and stopbuy is drawn in the
        /// stop color.
        /// </summary>
        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            //停用的节点为红色字体
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
            {
                e.TextColor = BaseUtilsClient.stopColor();
            }
            //禁购的节点为黄色字体
            else if ((e.RowData as IHashObject).GetValue<int>("stopbuy") == 1)
            {
                e.TextColor = BaseUtilsClient.stopbuyColor();
            }
        }

        public void doSelectSource(object sender, EventArgs e)
        {
            if ((sender as DataGrid).OldSelectedRowIndex < 0)
                return;
            IHashObject row = (sender as DataGrid).SelectedRowData;
            if (row == null)
                return;
            if (row.GetValue<bool>("deleted", false))
            {
                UIUtils.CheckAlert(true, "停用的信息不能搬移");
            }
        }

        /// <summary>
        /// Only leaf rows (sonnum 0) toggle their check on double click; rows with children are
        /// left alone, so their double click can open the next layer.
        /// </summary>
        public void doDoubleSource(object sender, EventArgs e)
        {
            IHashObject row = this.Form.gridSource.SelectedRowData;
            if (row == null)
                return;
            if ((int)row["sonnum"] == 0)
            {
                this.Form.gridSource.SelectedRowSelected = !this.Form.gridSource.SelectedRowSelected;
                // The double-click EventArgs is not a row event, so doCheckBox falls back to the
                // grid's selected row.
                this.doCheckBox(sender, e);
            }

        }

        /// <summary>
        /// Deleted rows are disabled so they cannot be checked; parent rows get a hint telling the
        /// user that double-click opens the next layer.
        /// </summary>
        public void bindAfterSource(object sender, EventArgs e)
        {
            IList dataList = (sender as DataGrid).DataSource;
            string[] arrayValue = valueList.Split(',');
            for (int i = 0; i < dataList.Count; i++)
            {
                IHashObject row = (IHashObject)dataList[i];
                if (row.GetValue<bool>("deleted", false))
                {
                    this.Form.gridSource.SetRowEnabled(i, false);
                }
                else
                {
                    if ((int)row["sonnum"] > 0)
                        this.Form.gridSource.SetRowHint(i, "鼠标双击进入下一层");
                }
            }
        }

        public void doSelectTarget(object sender, EventArgs e)
        {
            if ((sender as DataGrid).OldSelectedRowIndex < 0)
                return;
            IHashObject row = (sender as DataGrid).SelectedRowData;
            if (row == null)
            {
                return;
            }
            else
            {
                if (row.GetValue<bool>("deleted", false))
                {
                    UIUtils.CheckAlert(true, "此叶子节点已停用！\n源节点不能搬移到此叶子节点下面");
                }
            }
        }

        /// <summary>
        /// Target rows get the same disabling as the source grid, but the hint differs: leaves are
        /// picked by double click, while parents are picked only by double-clicking the selected
        /// field.
        /// </summary>
        public void bindAfterTarget(object sender, EventArgs e)
        {
            IList dataList = (sender as DataGrid).DataSource;
            string[] arrayValue = valueList.Split(',');
            for (int i = 0; i < dataList.Count; i++)
            {
                IHashObject row = (IHashObject)dataList[i];
                if (row.GetValue<bool>("deleted", false))
                {
                    this.Form.gridTarget.SetRowEnabled(i, false);
                }
                else
                {
                    if ((int)row["sonnum"] > 0)
                        this.Form.gridTarget.SetRowHint(i, "鼠标双击‘选中’字段可以选中；鼠标双击其他字段进入下一层");
                    else
                        this.Form.gridTarget.SetRowHint(i, "鼠标双击可以选中");
                }
            }
        }

        /// <summary>
        /// Runs after a row's selected flag has changed and brings the three selection lists in
        /// line with it. Deleted rows are forced back to unselected. A newly checked leaf is
        /// appended directly, while a newly checked parent is first checked on the server through
        /// Getsonid. An unchecked row is removed from all three lists.
        /// </summary>
        public void doCheckBox(object sender, EventArgs e)
        {
            IHashObject row = null;
            try
            {
                // When e is not a row event, the as-cast gives null and reading RowData throws;
                // the catch then uses the grid's selected row instead.
                row = (e as DataGridRowEventArgsBase).RowData as HashObject;
            }
            catch (Exception ex)
            {
                row = this.Form.gridSource.SelectedRowData;
            }
            string[] arrayValue;
            if (row.GetValue<bool>("deleted", false))
            {
                row["selected"] = false;
                this.Form.gridSource.ModifySelectedRowData(row);
            }
            else
            {
                if (row.GetValue<bool>("selected"))
                {
                    string[] strTmpList = valueList.Split(',');
                    if (((IDictionary<string, object>)PageParams)["t"].ToString() == "3")
                    {
                        // The first checked row fixes the supplier/carrier kind. A later row of
                        // the other kind is unchecked again before the error is raised.
                        if (this.ifcarrier == -1)
                            this.ifcarrier = row.GetValue<int>("iscarrier");
                        else if (this.ifcarrier != row.GetValue<int>("iscarrier"))
                        {
                            row["selected"] = false;
                            this.Form.gridSource.ModifySelectedRowData(row);
                            UIUtils.CheckError(true, "不能同时搬移供货商和承运商，请重新勾选！");
                        }
                    }
                    if (row.GetValue<int>("sonnum") == 0)
                    {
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
                    else
                    {
                        // Asynchronous. strTmpList is a snapshot of valueList taken before the
                        // call, and the lists are updated only inside the callback. A non-empty
                        // result is shown and the row unchecked only for the employee table; for
                        // other tables a non-empty result leaves the row unchecked in the lists
                        // but still checked in the grid.
                        this.Service.Getsonid(row["typeid"].ToString(), Convert.ToString(this.Form.dbName.Value).ToLower(), (result) =>
                        {
                            if (!string.IsNullOrEmpty(result))
                            {
                                if (Convert.ToString(Form.dbName.Value).ToLower() == "EMPLOYEE".ToLower())
                                {
                                    MessageBox.Show(result, () =>
                                    {
                                        row["selected"] = false;
                                        Form.gridSource.ModifySelectedRowData(row);
                                    });
                                }
                            }
                            else 
                            {
                                for (int i = 0; i < strTmpList.Length; i++)
                                {
                                    // Checks for a prefix match: a child's typeid starts with its
                                    // parent's. For example, "0000100003" already selected blocks
                                    // checking parent "00001".
                                    if (strTmpList[i].IndexOf(row["typeid"].ToString()) == 0)
                                    {
                                        MessageBox.Show("子节点已经选中，不能选中父节点！", () =>
                                        {
                                            row["selected"] = false;
                                            Form.gridSource.ModifySelectedRowData(row);
                                        });
                                        return;
                                    }
                                }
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
                        });
                    
                    }
                        
                }
                else
                {
                    // Rebuilds the lists without the unchecked typeid, skipping empty entries and
                    // adding a separator only after the first kept item. For example, "a,b,c" with
                    // b unchecked becomes "a,c", and names and codes at the same indexes are kept.
                    arrayValue = this.valueList.Split(',');
                    string[] arrayName = this.nameList.Split(';');
                    string[] arraycode = this.usercodelist.Split(';');
                    // These locals shadow the fields while the lists are rebuilt; the results are
                    // copied back to the fields after the loop.
                    string valueList = "";
                    string nameList = "";
                    string usercodelist = "";
                    int i;
                    for (i = 0; i < arrayValue.Length; i++)
                    {
                        if (arrayValue[i] != "")
                        {
                            if (arrayValue[i] != row["typeid"].ToString())
                            {
                                valueList += valueList != "" ? "," : "";
                                nameList += nameList != "" ? ";" : "";
                                usercodelist += usercodelist != "" ? ";" : "";
                                valueList += arrayValue[i];
                                nameList += arrayName[i];
                                usercodelist += arraycode[i];
                            }
                        }
                    }
                    this.valueList = valueList;
                    this.nameList = nameList;
                    this.usercodelist = usercodelist;
                    if (((IDictionary<string, object>)PageParams)["t"].ToString() == "3")
                    {
                        if (this.valueList == "")
                            this.ifcarrier = -1;
                    }
                }
            }
        }
        /// <summary>
        /// Finds the first non-blank entry equal to ptyid and returns bl = true together with the
        /// name at the same index. Otherwise it returns only bl = false.
        /// </summary>
        private IHashObject FindPtyid(string[] arrayValue, string[] arrayName, string ptyid)
        {
            HashObject result = new HashObject();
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
        public void doTransfer(object sender, EventArgs e)
        {
            // The employee table is blocked from moving when the current user's id is in the
            // selection.
            UIUtils.CheckError(Convert.ToString(this.Form.dbName.Value) == "employee" && AppUtilsClient.ListContains(this.valueList,UserInfo.UserID), string.Format("职员【{0}】目前正在使用此系统，将不能搬移！",UserInfo.UserName));
              string[] arrayValue = this.valueList.Split(',');
            string[] arrayName = this.nameList.Split(';');
            string[] arraycode = this.usercodelist.Split(';');
            //判断选择数据是否改变
            IList resultList = this.Service.removeBaseType(this.valueList, this.Form.dbName.Value.ToString());
            UIUtils.CheckError(arrayValue.Length != resultList.Count, "选择的数据已经产生变动，请刷新页面重新选择数据搬移！");
            string valueList = "";
            int selectedCount = 0;
            // Asynchronous. A non-empty imMsg is shown and ends the move. Otherwise the service
            // returns its own valueList, whose last character is cut off as a trailing separator,
            // and a selectedCount of nodes to move.
            this.Service.FindIfHaveData(this.Form.dbName.Value.ToString(), arrayValue,arrayName, result =>
            {
                if (!string.IsNullOrEmpty(result.GetValue<string>("imMsg", string.Empty)))
                {
                    MessageBox.Show(result.GetValue<string>("imMsg", string.Empty));
                    return;
                }
                valueList = result.GetValue<string>("valueList", string.Empty);
                selectedCount = result.GetValue<int>("selectedCount", 0);
                if (valueList.Length > 0) valueList = valueList.Substring(0, valueList.Length - 1);
                UIUtils.CheckError(selectedCount == 0, "请选择需要搬移的源节点数据！");
                UIUtils.CheckError(!((arrayValue != null ) || (arrayValue.Length != 0)) || (arrayValue != null) && (arrayValue.Length == 0), "请选择需要搬移的源节点数据！");
                IHashObject targetRow = this.Form.gridTarget.SelectedRowData;
                UIUtils.CheckError(targetRow == null, "请选择搬移的目标节点！");
                UIUtils.CheckError(targetRow.GetValue<bool>("deleted",false),"不能将数据搬移到【已停用】的节点！");
                UIUtils.CheckError(targetRow.GetValue<int>("iscombinationproduct", 0)==1 && Form.option.Value.ToString() == "0","不能把其他商品搬移到组合品商品下作为组合品的子类！");
                
                if (((IDictionary<string, object>)PageParams)["t"].ToString() == "3")
                {
                    UIUtils.CheckError(this.ifcarrier != targetRow.GetValue<int>("iscarrier"), "承运商与供货商不能相互搬移！");
                }
                string strValueList = "";
                string strName = "";
                // Shows the first selected name, and also the second one only when more than two
                // names are selected.
                strName += "　　【 " + arrayName[0] + " 】";
                if (arrayName.Length > 2)
                {
                    strName += "\n　　【 " + arrayName[1] + " 】";
                }
                int r = Convert.ToInt32(Form.option.Value);

                strValueList = valueList;
                string strName_Target = "　　【 " + targetRow["fullname"] + " 】";
                HashObject nd = new HashObject();
                nd.Add("parid", targetRow["typeid"]);
                nd.Add("typeIDs", strValueList);
                string tmpStr = "子级节点上";
                // Option 1 places the data at the same level as the target. The parent is the
                // target's typeid with its last 5 characters removed, e.g. "0000100002" becomes
                // "00001", and a 5-character top-level id becomes "00000". Any other option makes
                // the target itself the parent.
                if (r != 1)
                { }
                else if (r == 1 && ((string)nd["parid"]).Length == 5)
                {
                    nd["parid"] = "00000";
                    tmpStr = "同级节点上";
                }
                else
                {
                    nd["parid"] = ((string)nd["parid"]).Substring(0, ((string)nd["parid"]).Length - 5);
                    tmpStr = "同级节点上";
                }
                nd["dbname"] = this.Form.dbName.Value;

                string message = "您是否要将：\n" + strName + "等\n搬移到:\n" + strName_Target + "\n" + tmpStr + "";
                // With this caption the confirmation lists user codes instead of full names.
                if (((IDictionary<string, object>)ServerContext)["numCaption"].ToString().Equals("维修车辆车牌号"))
                {
                    message = "您是否要将：\n　　【 " + arraycode[0] + " 】等\n搬移到:\n　　【 " + targetRow["usercode"] + " 】\n" + tmpStr + "";
                }
                MessageBoxConfirm.ConfirmOk(message, () =>
                {
                    Transfer(nd);
                });
                
            });
           
        }
        /// <summary>
        /// Shows a waiting indicator and saves the request. A return value of zero or more counts
        /// as success, and a negative value shows nothing and keeps the current selection. The
        /// selection lists and ifcarrier are cleared only after the user closes the success
        /// message.
        /// </summary>
        private void Transfer(IHashObject data)
        {
            this.Service.ShowWaiting(this.Form, "正在搬移，请稍候");
            this.Service.Save(data, returnValue =>
            {
                if (returnValue >= 0)
                {
                    string msg = "数据搬移成功！";
                    MessageBox.Show(msg, () =>
                        {
                            this.Form.gridSource.Pager.Refresh(() =>
                            {
                                // Once the moved rows are gone, an empty source layer makes the
                                // grid step back one layer.
                                if (this.Form.gridSource.RecordCount == 0)
                                {
                                    this.Form.gridSource.PrevLayer();
                                }
                            });
                            this.Form.gridTarget.Pager.Refresh();
                            valueList = "";
                            nameList = "";
                            usercodelist = "";
                            ifcarrier = -1;
                        });
                }
            });
        }
        /// <summary>
        /// Shows the usage cautions for moving base information as a single alert.
        /// </summary>
        public void doSpecialInfo(object sender, EventArgs e)
        {
            string msg = "";
            msg += "    1、本系统功能是方便用户确需调整基本信息的情况下，特别开发的。在运用此功能时，务请谨慎。\n\n";
            msg += "    2、如果某条基本信息（如某个商品）的相关经营历程（如销售出库）特别多，请不要轻意搬移。当搬移基本信息时，系统";
            msg += "将会自动在数据库中去查询有关此条信息的记录，并全部更新过来，若数据量很大，系统处理的时间就会很长，有可能超时。\n\n";
            msg += "    3、会计科目信息请不要轻意搬动。会计科目数据的正确性是本系统财务数据正确的保证。请慎用。\n\n";
            msg += "    4、基本信息搬移时，建议让其他操作员退出系统，以免发生系统错误。\n\n";
            UIUtils.CheckAlert(true, msg);
        }

        /// <summary>
        /// Cancels opening the next layer when the row to be opened is a parent that is already
        /// selected; leaves and moves back to a previous layer pass through.
        /// </summary>
        public void doLayerChage(object sender, XWGridLayerChangingEventArgs e)
        {
            IHashObject row = this.Form.gridSource.SelectedRowData;
            if (row == null || row.GetValue<int>("sonnum") == 0) return;
            if (row.GetValue<bool>("selected") && e.IsNext)
            {
                e.Cancel = true;
                UIUtils.CheckError(true, "父节点已经被选中，不能进入！");
            }
        }
        /// <summary>
        /// A non-null row with IsNext means entering that node, so its name and typeid are pushed.
        /// A null row is treated as going back, and both stacks are popped only when they are not
        /// empty.
        /// </summary>
        public void doLayerChange(object sender, XWGridLayerChangeEventArgs e)
        {
            HashObject ho = (HashObject)e.RowData;
            if (ho != null)
            {
                if (e.IsNext)
                {
                    nameStack.Push(ho["fullname"].ToString());
                    CodeStack.Push(ho["typeid"].ToString());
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
        public void doFormLoading(object sender, EventArgs e)
        {

        }
        #endregion
    }
}
