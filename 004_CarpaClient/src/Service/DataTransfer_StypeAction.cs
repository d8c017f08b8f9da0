/*
 * Drives a page for moving base-information records (employees and other type trees) from a source
 * tree grid to a position under or beside a node in a target grid. Checking rows in the source
 * grid runs doCheckBox, which keeps three parallel selection lists in fields. bindHistoryData
 * reads those lists to restore check marks when a grid is rebound. doTransfer validates the
 * selection with the service, builds the new parent id, asks for confirmation and hands the
 * request to Transfer. Transfer saves it, refreshes both grids and clears the selection state.
 * Layer events block entering a checked parent and keep stacks of the layers entered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;

using Carpa.Net;
using Galbenia.Windows.Gaml;
using CarpaServer.Service.Proxy;

using CarpaClient;
using CarpaClient.Base;

namespace CarpaClient.Service
{
    public partial class DataTransfer_StypeAction : PageAction<DataTransfer_StypeForm, DataTransfer_StypeServiceProxy>
    {
        /// <summary>
        /// Comma-joined typeids of the checked source rows, in check order; empty means nothing is
        /// checked.
        /// </summary>
        private string valueList = "";
        /// <summary>
        /// Semicolon-joined fullnames, kept in the same order as valueList so that index i in each
        /// list refers to the same row.
        /// </summary>
        private string nameList = "";
        private string usercodelist = "";
        /// <summary>
        /// Fullname and typeid of each source layer entered; pushed when going deeper and popped
        /// when going back in doLayerChange.
        /// </summary>
        private System.Collections.Stack nameStack = new System.Collections.Stack();
        private System.Collections.Stack CodeStack = new System.Collections.Stack();
        /// <summary>
        /// When page parameter t is "3", holds the iscarrier value of the first checked row so that
        /// later rows must match it; -1 means no value is fixed yet.
        /// </summary>
        private int ifcarrier = -1;

        public DataTransfer_StypeAction(DataTransfer_StypeForm form)
                : base(form)
        {
        }
        public DataTransfer_StypeAction()
        {
        }
        protected override DataTransfer_StypeForm CreateForm()
        {
            // Builds the form from its GAML layout, relative to the page's resources.
            return GamlReader.LoadForm<DataTransfer_StypeForm>("Service/DataTransfer_Stype.gaml");
        }

        #region 页面级内容
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion

        #region 树形视图事件
        public void bindHistoryData(object sender, EventArgs e)
        {
            // Re-applies check marks after rebinding: any row whose typeid appears in valueList is
            // set selected, so checks survive paging and layer changes.
            IList tmpList = (sender as DataGrid).DataSource;
            string[] valueList = this.valueList.Split(',');
            for (int j = 0; j < tmpList.Count; j++)
            {
                IHashObject tmpRow = (IHashObject)tmpList[j];
                for (int i = 0; i < valueList.Length; i++)
                {
                    if (tmpRow["typeid"].ToString() == valueList[i])
                    {
                        tmpRow["selected"] = true;
                    }
                }
            }
        }

        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            // Deleted takes precedence: a row that is both deleted and stopbuy gets the stop
            // colour.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
            {
                e.TextColor = BaseUtilsClient.stopColor();
            }
            else if ((e.RowData as IHashObject).GetValue<int>("stopbuy") == 1)
            {
                e.TextColor = BaseUtilsClient.stopbuyColor();
            }
        }
        public void doSelectSource(object sender, EventArgs e)
        {
            // Nothing happens when the grid reports no previous selected row index.
            if ((sender as DataGrid).OldSelectedRowIndex < 0) return;
            IHashObject tmpRow = (sender as DataGrid).SelectedRowData;

            if (tmpRow == null) return;

            if (tmpRow.GetValue<bool>("deleted", false))
            {
                UIUtils.CheckAlert(true, "停用的信息不能搬移");
            }
        }
        public void doDoubleSource(object sender, EventArgs e)
        {
            IHashObject tmpRow = this.Form.gridSource.SelectedRowData;
            if (tmpRow == null) return;
            // Only leaf rows (sonnum 0) toggle their check on double-click. doCheckBox is then
            // called with plain EventArgs, so it falls back to the grid's selected row.
            if ((int)tmpRow["sonnum"] == 0)
            {
                this.Form.gridSource.SelectedRowSelected = !this.Form.gridSource.SelectedRowSelected;
                this.doCheckBox(sender, e);
            }
        }

        public void bindAfterSource(object sender, EventArgs e)
        {
            IList tmpList = (sender as DataGrid).DataSource;
            // 处理value
            string[] valueList = this.valueList.Split(',');

            for (int i = 0; i < tmpList.Count; i++)
            {
                IHashObject tmpRow = (IHashObject)tmpList[i];

                // Deleted rows are disabled so they cannot be checked. Non-deleted parents get a
                // hint that double-clicking opens their children.
                if (tmpRow.GetValue<bool>("deleted", false))
                {
                    this.Form.gridSource.SetRowEnabled(i, false);
                }
                else
                {
                    if ((int)tmpRow["sonnum"] > 0) this.Form.gridSource.SetRowHint(i, "鼠标双击进入下一层");
                }
            }
        }
        /// <summary>选中数据后选择项变化响应事件</summary>
        public void doSelectTarget(object sender, EventArgs e)
        {
            if ((sender as DataGrid).OldSelectedRowIndex < 0) return;
            IHashObject tmpRow = (sender as DataGrid).SelectedRowData;

            // A null selected row is ignored.
            if (tmpRow == null)
            {

            }
            else if (tmpRow.GetValue<bool>("deleted", false))
            {
                UIUtils.CheckAlert(true, "此叶子节点已停用！\n源节点不能搬移到此叶子节点下面");
            }
        }
        public void bindAfterTarget(object sender, EventArgs e)
        {
            IList tmpList = (sender as DataGrid).DataSource;
            // 处理value
            string[] valueList = this.valueList.Split(',');

            for (int i = 0; i < tmpList.Count; i++)
            {
                IHashObject tmpRow = (IHashObject)tmpList[i];

                if (tmpRow.GetValue<bool>("deleted", false))
                {
                    this.Form.gridTarget.SetRowEnabled(i, false);
                }
                else
                {
                    // Parent rows in the target grid can either be chosen or opened, depending on
                    // which field is double-clicked; leaf rows can only be chosen.
                    if ((int)tmpRow["sonnum"] > 0) this.Form.gridTarget.SetRowHint(i, "鼠标双击‘选中’字段可以选中；鼠标双击其他字段进入下一层");
                    else this.Form.gridTarget.SetRowHint(i, "鼠标双击可以选中");
                }
            }
        }
        /// <summary>选中数据后选择项变化响应事件</summary>
        public void doCheckBox(object sender, EventArgs e)
        {
            IHashObject row = null;
            try
            {
                // When e is not a row event (the double-click path), the cast yields null, reading
                // RowData throws, and the catch uses the grid's selected row instead.
                row = (e as DataGridRowEventArgsBase).RowData as HashObject;
            }
            catch (Exception)
            {
                row = this.Form.gridSource.SelectedRowData;
            }
            // A deleted row is unchecked again at once and never reaches the lists.
            if (row.GetValue<bool>("deleted", false))
            {
                row["selected"] = false;
                this.Form.gridSource.ModifySelectedRowData(row);
                return;
            }
            //新增
            if (row.GetValue<bool>("selected"))
            {

                // 如果选中的数据子节点已经被选择，会报错
                // 父节点和子节点不能同时被选中
                string[] strTmpList = this.valueList.Split(',');
                // For t "3", a row's iscarrier must equal the first checked row's value. A
                // mismatch is unchecked and reported; the CheckError call sits before the list
                // appends below.
                if ((this.PageParams["t"].ToString() == "3"))
                {
                    if (ifcarrier == -1)
                    {
                        ifcarrier = row.GetValue<int>("iscarrier");

                    }
                    else
                        if (!(ifcarrier == row.GetValue<int>("iscarrier")))
                        {
                            row["selected"] = false;
                            this.Form.gridSource.ModifySelectedRowData(row);
                            UIUtils.CheckError(true, "不能同时搬移供货商和承运商，请重新勾选！");
                        }
                }
                // Leaf rows are appended straight away. Parent rows are appended only after the
                // server check in the Getsonid callback.
                if (row.GetValue<int>("sonnum") == 0)
                {
                    if (this.valueList != "")
                    {
                        this.valueList += "," + row["typeid"].ToString();
                        this.nameList += ";" + row["fullname"].ToString();
                        this.usercodelist += ";" + row["usercode"].ToString();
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
                    // The callback runs after the server answers, so strTmpList is the selection
                    // as it stood at the moment of the click.
                    Service.Getsonid(row["typeid"].ToString(), Convert.ToString(this.Form.dbName.Value).ToLower(), (result) =>
                        {
                            if (!string.IsNullOrEmpty(result))
                            {
                                // A non-empty result stops the add. Only for the employee database
                                // is the message shown and the row unchecked; for other databases
                                // the callback returns without adding the row.
                                if (Convert.ToString(this.Form.dbName.Value).ToLower() == "EMPLOYEE".ToLower())
                                {
                                    MessageBox.Show(result, () =>
                                    {
                                        row["selected"] = false;
                                        this.Form.gridSource.ModifySelectedRowData(row);
                                    });
                                }
                                return;
                            }

                            // 如果选中的数据子节点已经被选择，会报错
                            for (int i = 0; i < strTmpList.Length; i++)
                            {
                                // Ids are hierarchical prefixes, so a checked child starts with
                                // its parent's typeid. For example, parent "00001" matches checked
                                // "0000100003", and the parent is refused.
                                if (strTmpList[i].IndexOf(row["typeid"].ToString()) == 0)
                                {
                                    MessageBox.Show("子节点已经选中，不能选中父节点！", () =>
                                    {
                                        row["selected"] = false;
                                        this.Form.gridSource.ModifySelectedRowData(row);
                                    });
                                    return;
                                }

                            }

                            if (this.valueList != "")
                            {
                                this.valueList += "," + row["typeid"].ToString();
                                this.nameList += ";" + row["fullname"].ToString();
                                this.usercodelist += ";" + row["usercode"].ToString();
                            }
                            else
                            {
                                this.valueList = row["typeid"].ToString();
                                this.nameList = row["fullname"].ToString();
                                this.usercodelist = row["usercode"].ToString();
                            }
                        }
                        );
                }
            } // 清除
            else
            {
                // 找到不同的值
                string[] valueList = this.valueList.Split(',');
                // Unchecking rebuilds all three lists without the entry equal to this row's
                // typeid, skipping empty entries. For example, "00001,00002" minus "00001" gives
                // "00002". Names and codes are taken by the same index.
                string[] nameList = this.nameList.Split(';');
                string[] usercodeList = this.usercodelist.Split(';');
                string strTmp = "";
                string subname = "";
                string subusercode = "";
                for (int i = 0; i < valueList.Length; i++)
                {
                    if (valueList[i] != "")
                    {
                        if (valueList[i] != row["typeid"].ToString())
                        {
                            strTmp += strTmp != "" ? "," : "";
                            subname += subname != "" ? ";" : "";
                            subusercode += subusercode != "" ? ";" : "";

                            strTmp += valueList[i];
                            subname += nameList[i];
                            subusercode += usercodeList[i];
                        }
                    }
                }
                this.valueList = strTmp;
                this.nameList = subname;
                this.usercodelist = subusercode;
                #region
                // Once the last row is unchecked for t "3", the carrier or supplier choice is
                // released.
                if (this.PageParams["t"].ToString() == "3")
                {
                    if (this.valueList == "")
                        ifcarrier = -1;
                }
                #endregion

            }

        }
        #endregion
        #region
        /// <summary>
        /// Returns an object whose "bl" entry is true and "name" entry is the matching name for the
        /// first non-blank value equal to ptyid; otherwise "bl" is false.
        /// </summary>
        private IHashObject FindPtyid(String[] arrayValue, String[] arrayName, String ptyid)
        {
            IHashObject data = new HashObject();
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
        /// <summary>开始移动</summary>
        public void doTransfer(object sender, EventArgs e)
        {
            // For the employee database, the checked id list must not include the logged-in user's
            // ID.
            UIUtils.CheckError(Convert.ToString(this.Form.dbName.Value) == "employee" && AppUtilsClient.ListContains(valueList, UserInfo.UserID), string.Format("职员【{0}】目前正在使用此系统，将不能搬移！", UserInfo.UserName)); 
            String[] arrayValue, arrayName, arraycode;
            arrayValue = this.valueList.Split(',');
            arrayName = this.nameList.Split(';');
            arraycode = this.usercodelist.Split(';');
            // This service call returns synchronously. Its row count must equal the number of
            // checked ids; otherwise the selection is treated as stale.
            IList rows = Service.removeBaseType(this.valueList, this.Form.dbName.Value.ToString());
            UIUtils.CheckError(arrayValue.Length != rows.Count, "选择的数据已经产生变动，请刷新页面重新选择数据搬移！");
            string transferValues = "";
            int selectedCount = 0;
            Service.FindIfHaveData(this.Form.dbName.Value.ToString(), arrayValue, arrayName, result =>
            {
                if (!string.IsNullOrEmpty(result.GetValue<string>("imMsg", string.Empty)))
                {
                    MessageBox.Show(result.GetValue<string>("imMsg", string.Empty));
                    return;
                }
                // The server returns the id list to move; its last character is dropped before
                // use, and selectedCount must be non-zero.
                transferValues = result.GetValue<string>("valueList", string.Empty);
                selectedCount = result.GetValue<int>("selectedCount", 0);
                if (transferValues.Length > 0) transferValues = transferValues.Substring(0, transferValues.Length - 1);
                UIUtils.CheckError(selectedCount == 0, "请选择需要搬移的源节点数据！");
                // With arrayValue non-null, this condition reduces to arrayValue being empty.
                UIUtils.CheckError(!(arrayValue != null || arrayValue.Length != 0) || arrayValue != null && arrayValue.Length == 0, "请选择需要搬移的源节点数据！");
                #region
                // Every transfer needs a target-grid row that is neither deleted nor, when option
                // is "0", a combination product. For t "3", it must also share the source rows'
                // iscarrier value.
                IHashObject tgtRow = this.Form.gridTarget.SelectedRowData;
                UIUtils.CheckError(tgtRow == null, "请选择搬移的目标节点！");
                // 数据无效
                UIUtils.CheckError(tgtRow.GetValue<bool>("deleted", false), "不能将数据搬移到【已停用】的节点！");
                UIUtils.CheckError(tgtRow.GetValue<int>("iscombinationproduct", 0) == 1 && this.Form.option.Value.ToString() == "0", "不能把其他商品搬移到组合品商品下作为组合品的子类！");
                if (this.PageParams["t"].ToString() == "3")
                {
                    UIUtils.CheckError(!(ifcarrier == tgtRow.GetValue<int>("iscarrier")), "承运商与供货商不能相互搬移！");
                }
                #endregion

                // The confirm handler reads data when the user presses OK, by which time data has
                // been assigned below.
                IHashObject data = null;
                // check data valid
                MessageBoxConfirm.MessageBoxConfirmOkHandler confirmOk = () =>
                {
                    Transfer(data);
                };
                String strDescriptionSource, strDescriptionTarget, strDescriptionOption, tmpTring;
                int op;
                strDescriptionSource = "";
                strDescriptionTarget = "";
                strDescriptionOption = "";
                // The prompt names the first source row, and a second one only when more than two
                // names were split out.
                strDescriptionSource += "　　【 " + arrayName[0] + " 】";
                if (arrayName.Length > 2)
                {
                    strDescriptionSource += "\n" + "　　【 " + arrayName[1] + " 】";
                }
                op = Convert.ToInt32(this.Form.option.Value);
                strDescriptionTarget = "　　【 " + tgtRow["fullname"] + " 】";
                data = new HashObject();
                data["parid"] = tgtRow["typeid"];
                data["typeIDs"] = transferValues;
                #region 选择模式
                // An option other than 1 places the rows under the target itself, so parid stays
                // the target's typeid.
                if (op != 1)
                {
                    strDescriptionOption = "子级节点上";
                }
                else
                {
                    // Option 1 places the rows beside the target: its parent is the target id
                    // minus its last five characters. For example, "0000100002" gives "00001", and
                    // a five-character top-level id gives the root "00000".
                    if ((op == 1) && ((string)data["parid"]).Length == 5)
                    {
                        data["parid"] = "00000";
                        strDescriptionOption = "同级节点上";
                    }
                    else
                    {
                        data["parid"] = ((string)data["parid"]).Substring(0, ((string)data["parid"]).Length - 5);
                        strDescriptionOption = "同级节点上";
                    }
                }
                #endregion
                data["dbname"] = this.Form.dbName.Value;
                tmpTring = "您是否要将：\n" + strDescriptionSource + "等\n搬移到:\n" + strDescriptionTarget + "\n" + strDescriptionOption;
                // For this numbering caption, the prompt shows user codes instead of full names.
                if (ServerContext["numCaption"].ToString().Equals("维修车辆车牌号"))
                {
                    tmpTring = "您是否要将：\n　　【 " + arraycode[0] + " 】" + "等\n搬移到:\n　　【 " + tgtRow["usercode"] + " 】\n" + strDescriptionOption;
                }
                MessageBoxConfirm.ConfirmOk(tmpTring, confirmOk);
            });


        }

        /// <summary>移动方法</summary>
        private void Transfer(IHashObject data)
        {
            Service.ShowWaiting(this.Form, "正在搬移，请稍候");
            // A non-negative return value counts as success; other values produce no message here.
            Service.Save(data, (returnValue) =>
            {
                if (returnValue >= 0)
                {
                    string msg = "数据搬移成功！";
                    MessageBox.Show(msg, () =>
                    {
                        // 刷新源树视
                        this.Form.gridSource.Pager.Refresh(() =>
                        {
                            // After the refresh, a source layer left with no records is exited to
                            // the previous layer.
                            if (this.Form.gridSource.RecordCount == 0)
                            {
                                this.Form.gridSource.PrevLayer();
                            }
                        });
                        // 刷新目标树视
                        this.Form.gridTarget.Pager.Refresh();
                        // 清掉编辑选中的源树视项目
                        this.valueList = "";
                        this.nameList = "";
                        this.ifcarrier = -1;

                    });
                }
            });
        }
        public void doSpecialInfo(object sender, EventArgs e)
        {
            String tmpString = "";
            tmpString += "    1、本系统功能是方便用户确需调整基本信息的情况下，特别开发的。在运用此功能时，务请谨慎。\n\n";
            tmpString += "    2、如果某条基本信息（如某个商品）的相关经营历程（如销售出库）特别多，请不要轻意搬移。当搬移基本信息时，系统";
            tmpString += "将会自动在数据库中去查询有关此条信息的记录，并全部更新过来，若数据量很大，系统处理的时间就会很长，有可能超时。\n\n";
            tmpString += "    3、会计科目信息请不要轻意搬动。会计科目数据的正确性是本系统财务数据正确的保证。请慎用。\n\n";
            tmpString += "    4、基本信息搬移时，建议让其他操作员退出系统，以免发生系统错误。\n\n";
            UIUtils.CheckAlert(true, tmpString);
        }

        #endregion

        #region 层级变化事件处理
        /// <summary>进入层级前事件处理</summary>
        public void doLayerChage(object sender, XWGridLayerChangingEventArgs e)
        {
            IHashObject row = this.Form.gridSource.SelectedRowData;
            // Only checked parent rows matter: going deeper into one is cancelled, because a
            // parent and its children cannot both be checked.
            if (row == null || row.GetValue<int>("sonnum") == 0) return;
            if (row.GetValue<bool>("selected") && e.IsNext)
            {
                e.Cancel = true;
                UIUtils.CheckError(true, "父节点已经被选中，不能进入！");
            }
        }
        /// <summary>在操作员选择后</summary>
        public void doLayerChange(object sender, XWGridLayerChangeEventArgs e)
        {
            // A null RowData is taken as moving back up one layer, so the top entry of each stack
            // is popped.
            HashObject row = e.RowData as HashObject;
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
    }
}
