/*
 * Drives a page that moves base-information records from the left grid (gridSource) to a chosen
 * node in the right grid (gridTarget), within the tree named by dbName. Ticking left rows through
 * doCheckBox collects each row's typeid, fullname and usercode into three parallel delimited
 * strings. bindHistoryData reads those strings to re-tick rows after a reload, and doTransfer
 * sends them to the service. doTransfer checks the selection and the target through several
 * service calls, builds the new parent id from the option field, asks for confirmation and then
 * calls Transfer. Transfer saves, refreshes both grids and clears the selection. The layer
 * handlers keep a name/id stack in step with the source grid's drill-down and stop the user from
 * entering a parent that is already ticked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Base;
using CarpaServer.Service.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Collections;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Service
{
    /// <summary>
    /// The base class ties this action to its form and service proxy; Form and Service used below
    /// come from it.
    /// </summary>
    public class DataTransfer_BtypeAction : PageAction<DataTransfer_BtypeForm, DataTransfer_BtypeServiceProxy>
    {

        public override void Initialize()
        {
            // Nothing is added beyond the base initialization; the page's state lives in the
            // fields below.
            base.Initialize();
        }
        /// <summary>
        /// 用于保存选中的ID
        /// </summary>
        private string valueList = "";
        /// <summary>
        /// 名称列表
        /// </summary>
        private string nameList = "";
        /// <summary>
        /// 编码列表
        /// </summary>
        private string usercodelist = "";
        /// <summary>
        /// 名称的堆栈
        /// </summary>
        private Stack nameStack = new Stack();
        /// <summary>
        /// 编码的堆栈
        /// </summary>
        private Stack CodeStack = new Stack();
        /// <summary>
        /// 已选记录的承运商标志，-1 表示尚未选择
        /// </summary>
        private int ifcarrier = -1;        
        #region 方法
        /// <summary>
        /// 绑定历史信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void bindHistoryData(object sender, EventArgs e)
        {  
            // Runs after the grid's data is bound, so that rows picked on an earlier page or layer
            // show as ticked again.
            int i,j;
            IList dataList = (sender as DataGrid).DataSource;
            // valueList holds comma-separated typeids, e.g. "0000100001,0000100002". When it is
            // empty, Split yields a single "" that matches no real typeid.
            String[] arryList = valueList.Split(',');
            
            // Every row is compared with every selected id, so the cost grows with rows times
            // selections.
            for (i = 0; i < dataList.Count; i++)
            {     
                IHashObject row = (IHashObject)dataList[i];
                for (j = 0; j < arryList.Length; j ++){
                    if (row["typeid"].ToString() == arryList[j])
                    {
                        // Only sets the tick; rows already ticked and not in the list are left as
                        // they are.
                        row["selected"] = true;
                    }                    
                }
            }
        }
        
        /// <summary>
        /// 渲染
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            // A deleted row gets the stop colour even if it is also stopbuy, because the deleted
            // check comes first.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
            {
                e.TextColor = BaseUtilsClient.stopColor();
            }
            else if ((e.RowData as IHashObject).GetValue<int>("stopbuy") == 1)
            {
                e.TextColor = BaseUtilsClient.stopbuyColor();
            }
        }
        /// <summary>
        /// 单击左边选中行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSelectSource(object sender, EventArgs e)
        {
            
            // A negative OldSelectedRowIndex is treated as no real row change, and the handler
            // does nothing.
            if ((sender as DataGrid).OldSelectedRowIndex < 0)
                return;
            IHashObject row = (sender as DataGrid).SelectedRowData;
            if (row == null)
                return;
            // Selecting a deleted row only raises an alert here; doCheckBox is what keeps such a
            // row from being added.
            if (row.GetValue<bool>("deleted", false))
            {
                UIUtils.CheckAlert(true, "停用的信息不能搬移");
            }
        }
        /// <summary>
        /// 双击左边
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doDoubleSource(object sender, EventArgs e)
        {
            // Reads the grid's current row rather than the sender, because doCheckBox is called
            // with the same plain EventArgs.
            IHashObject row = Form.gridSource.SelectedRowData;
            if (row == null)
                return;
            // Only leaf rows (sonnum 0) are toggled on double-click; rows with children are not
            // toggled here, and their hint tells the user a double-click enters the next layer.
            if ((int)row["sonnum"] == 0)
            {
                Form.gridSource.SelectedRowSelected = !Form.gridSource.SelectedRowSelected;
                // Passes plain EventArgs, so doCheckBox's cast of e fails and it falls back to
                // gridSource.SelectedRowData.
                doCheckBox(sender, e);
            }
        }
        /// <summary>
        /// 样式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void bindAfterSource(object sender, EventArgs e)
        {
            // Per-row styling after the source grid binds: deleted rows are disabled, and parents
            // get a drill-down hint.
            IList dataList = (sender as DataGrid).DataSource;
            String[] arryList = valueList.Split(',');

            for (int i = 0; i < dataList.Count; i++)
            {
                IHashObject hashObject = (IHashObject)dataList[i];
                if (hashObject.GetValue<bool>("deleted", false))
                {
                    Form.gridSource.SetRowEnabled(i, false);
                }
                else
                {
                    if ((int)hashObject["sonnum"] > 0)
                        Form.gridSource.SetRowHint(i, "鼠标双击进入下一层");
                }
            }
        }
        /// <summary>
        /// 单击右边选中行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSelectTarget(object sender, EventArgs e)
        {
            // Same guard as doSelectSource, applied to the target grid.
            if ((sender as DataGrid).OldSelectedRowIndex < 0)
                return;
            IHashObject row = (sender as DataGrid).SelectedRowData;
            if (row == null)
                return;
            if (row.GetValue<bool>("deleted", false))
            {
                UIUtils.CheckAlert(true, "此叶子节点已停用！\n源节点不能搬移到此叶子节点下面");
            }
        }
        /// <summary>
        /// 绑定右边的
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void bindAfterTarget(object sender, EventArgs e)
        {
            // Target rows get different hints for parents and leaves, because the ticked column
            // and a double-click on any other column do different things on parents.
            IList dataList = (sender as DataGrid).DataSource;
            String[] arryList = valueList.Split(',');

            for (int i = 0; i < dataList.Count; i++)
            {
                IHashObject hashObject = (IHashObject)dataList[i];
                if (hashObject.GetValue<bool>("deleted", false))
                {
                    Form.gridTarget.SetRowEnabled(i, false);
                }
                else
                {
                    if ((int)hashObject["sonnum"] > 0)
                        Form.gridTarget.SetRowHint(i, "鼠标双击‘选中’字段可以选中；鼠标双击其他字段进入下一层");
                    else
                        Form.gridTarget.SetRowHint(i, "鼠标双击可以选中");
                }
            }
        }
        /// <summary>
        /// 勾选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCheckBox(object sender, EventArgs e)
        {
            // Keeps the three selection strings in step with a row's tick state. It appends on
            // tick and rebuilds all three without the row on untick. For non-leaf rows it first
            // asks the service whether the node can be taken.
            int i;
            string strResult, tmpStr, tmpStr1;

            IHashObject row = null;
            try
            {
                // When e is not a DataGridRowEventArgsBase, the as-cast yields null and reading
                // RowData throws. The catch then falls back to the selected source row, which is
                // the path used by doDoubleSource.
                row = (e as DataGridRowEventArgsBase).RowData as HashObject;
            }
            catch (Exception)
            { 
                row = Form.gridSource.SelectedRowData;
            }

            // A deleted row is un-ticked and written back to the grid, so the selection strings
            // never include it.
            if (row.GetValue<bool>("deleted", false))
            {
                row["selected"] = false;
                Form.gridSource.ModifySelectedRowData(row);
                return;
            }

            strResult = "";
            tmpStr = "";
            tmpStr1 = "";

            if(row.GetValue<bool>("selected") == true){

                // Page parameter t of "3" turns on the carrier rule. The first ticked row fixes
                // ifcarrier, and any later row with a different iscarrier value is un-ticked with
                // an error. Unticking the last row resets the flag to -1.
                if(((IDictionary<string,Object>)PageParams)["t"].ToString() == "3"){
                    if(ifcarrier == -1){
                        ifcarrier = row.GetValue<int>("iscarrier");
                    }else{
                        if(ifcarrier != row.GetValue<int>("iscarrier")){
                            row["selected"] = false;
                            Form.gridSource.ModifySelectedRowData(row);
                            UIUtils.CheckError(true, "不能同时搬移供货商和承运商，请重新勾选！");
                        }
                    }
                }
                
                // Taken before the asynchronous Getsonid call, so its callback checks against the
                // selection as it stood when the parent was ticked.
                string[] strTmpList = valueList.Split(',');
                // Leaf rows are appended at once; the first entry has no leading separator.
                // valueList uses commas, while names and codes use semicolons.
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
                    // For a parent row, the service reports through result whether the node can be
                    // taken. A non-empty result blocks the row. For the EMPLOYEE tree the row is
                    // also shown with the message and un-ticked; for other trees it stays ticked
                    // but is not added to the lists.
                    Service.Getsonid(row["typeid"].ToString(), Convert.ToString(Form.dbName.Value).ToLower(), delegate(string result)
                    {        
                        if (!String.IsNullOrEmpty(result))
                        {
                            if (Convert.ToString(Form.dbName.Value).ToLower() == "EMPLOYEE".ToLower())    
                            {
                                MessageBox.Show(result, delegate()
                                {
                                    row["selected"] = false;
                                    Form.gridSource.ModifySelectedRowData(row);
                                });
                            }
                        }
                        else
                        {
                            for (i = 0; (i < strTmpList.Length); i++)
                            {
                                // Ids are prefix-coded by level, so a child's typeid starts with
                                // its parent's. For example, a ticked "0000100003" starts with
                                // parent "00001" and makes the parent be refused.
                                if ((strTmpList[i].IndexOf(row["typeid"].ToString()) == 0))
                                {
                                    MessageBox.Show("子节点已经选中，不能选中父节点！", delegate()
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
                
            #region "取消一个选中的项"

            else
            {
                // The three strings are split in parallel, and index i is used for all of them.
                // This relies on every add having appended to all three lists together.
                string[] arrayValue = valueList.Split(',');
                string[] arrayName = nameList.Split(';');
                string[] arrayusercode = usercodelist.Split(';');

                tmpStr = "";
                tmpStr1 = "";
                strResult = "";
                i = 0;
                for (; (i < arrayValue.Length); i++)
                {
                    // Empty entries are skipped; when valueList is "" the single blank element is
                    // ignored and all three lists become "".
                    if (arrayValue[i] != "")
                    {
                        if (arrayValue[i] != row["typeid"].ToString())
                        {
                            // A separator is added only after the first kept entry, so removing
                            // "B" from "A,B,C" gives "A,C" rather than ",A,C" or "A,,C".
                            String isEmpty = strResult != "" ? "," : "";
                            strResult = strResult + isEmpty + arrayValue[i];

                            String isSemicolon = tmpStr != "" ? ";" : "";
                            tmpStr = tmpStr + isSemicolon + arrayName[i];

                            String isSemicolonusercode = tmpStr1 != "" ? ";" : "";
                            tmpStr1 = tmpStr1 + isSemicolonusercode + arrayusercode[i];
                        }
                    }
                }

                valueList = strResult;
                nameList = tmpStr;
                usercodelist = tmpStr1;

                if (((IDictionary<string, Object>)PageParams)["t"].ToString() == "3")
                {
                    if (valueList == "")
                        ifcarrier = -1;
                }
            }
            #endregion
        }
        /// <summary>
        /// 向上，取得ptyid
        /// </summary>
        /// <param name="arrayValue"></param>
        /// <param name="arrayName"></param>
        /// <param name="ptyid"></param>
        /// <returns></returns>
        private IHashObject FindPtyid(string[] arrayValue, string[] arrayName, string ptyid)
        {
            // Looks for ptyid among the non-blank ids. On a match it returns bl = true and the
            // name at the same index; otherwise it returns only bl = false.
            HashObject hKeys = new HashObject();
            
            for (int i = 0; i < arrayValue.Length; i++)
            {
                if (arrayValue[i].Trim() != "")
                {
                    if (arrayValue[i] == ptyid)
                    {
                        hKeys.Add("bl", true);
                        hKeys.Add("name", arrayName[i]);
                        return hKeys;
                    }
                }
            }
            hKeys.Add("bl", false);       
            return hKeys;
        }
        /// <summary>
        /// 搬移
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doTransfer(object sender, EventArgs e)
        {
            // For the employee tree, the move is refused if the logged-in user's own id is among
            // the selected ids.
            UIUtils.CheckError(Convert.ToString(Form.dbName.Value) == "employee" && AppUtilsClient.ListContains(this.valueList,UserInfo.UserID),
                                string.Format("职员【{0}】目前正在使用此系统，将不能搬移！", UserInfo.UserName));

            string[] arrayValue = this.valueList.Split(',');
            string[] arrayName = nameList.Split(';');
            string[] arraycode = usercodelist.Split(';');

            // The service returns the records that still match the selection. A count that differs
            // from the number of selected ids means the data changed since it was picked. An empty
            // valueList splits to one element, so it counts as one id here.
            IList result1 = Service.removeBaseType(this.valueList, this.Form.dbName.Value.ToString());
            UIUtils.CheckError((arrayValue.Length != result1.Count), "选择的数据已经产生变动，请刷新页面重新选择数据搬移！");

            // This local shadows the field; it holds the id list returned by FindIfHaveData, which
            // becomes typeIDs in the save request.
            String valueList = "";
            int selectedCount = 0;

            Service.FindIfHaveData(this.Form.dbName.Value.ToString(), arrayValue, arrayName, result =>
            {
                // A non-empty imMsg from the service stops the move after it is shown, before any
                // of the checks below.
                if (!String.IsNullOrEmpty(result.GetValue<string>("imMsg", string.Empty)))
                {
                    MessageBox.Show(result.GetValue<string>("imMsg", string.Empty));
                    return;
                }

                valueList = result.GetValue<string>("valueList", string.Empty);
                selectedCount = result.GetValue<int>("selectedCount", 0);

                // Drops the final character of the returned list, so a list returned with a
                // trailing separator, such as "A,B,", becomes "A,B".
                if (valueList.Length > 0)
                    valueList = valueList.Substring(0, valueList.Length - 1);

                UIUtils.CheckError(selectedCount == 0, "请选择需要搬移的源节点数据！");
                UIUtils.CheckError((!(arrayValue != null || arrayValue.Length != 0) || (arrayValue != null && arrayValue.Length == 0)),"请选择需要搬移的源节点数据！");
                var targetRow = ((DataGrid)Form.gridTarget).SelectedRowData;
                UIUtils.CheckError(targetRow == null, "请选择搬移的目标节点！");

                UIUtils.CheckError(targetRow.GetValue<bool>("deleted", false),"不能将数据搬移到【已停用】的节点！");
                // When option is "0" (the move-as-child mode), the target may not be a combination
                // product.
                UIUtils.CheckError((targetRow.GetValue<int>("iscombinationproduct", 0) == 1 && Form.option.Value.ToString() == "0"), "不能把其他商品搬移到组合品商品下作为组合品的子类！");

                if ( ((IDictionary<string, Object>)PageParams)["t"].ToString() == "3")
                {
                    UIUtils.CheckError((ifcarrier != targetRow.GetValue <int>("iscarrier")), "承运商与供货商不能相互搬移！");
                }

                string confirmMsg = "";
                string strName = "";
                // The confirmation names only the first pick, and the second one when there are
                // more than two, e.g. A;B;C shows A and B followed by "etc.".
                strName += "\u3000\u3000【 " + arrayName[0] + " 】";

                if (arrayName.Length > 2)
                    strName += "\n\u3000\u3000【 " + arrayName[1] + " 】";

                int opt = Convert.ToInt32(Form.option.Value);

                confirmMsg = valueList;
                string strTargetName = "\u3000\u3000【 " + targetRow["fullname"] + " 】";
                HashObject data = new  HashObject();
                data["parid"] = targetRow["typeid"];
                data["typeIDs"] = confirmMsg;

                string confirmTipsMessage ; 
                // Any option other than 1 puts the sources under the target itself, so parid stays
                // the target's typeid.
                if (opt != 1)//左边的节点作为右边节点的子节点
                    confirmTipsMessage = "子级节点上";

                else if (opt == 1 && ((String)data["parid"]).Length == 5)
                {
                    // Option 1 makes the sources siblings of the target. A five-character target
                    // id is at the top level, so its parent is "00000".
                    data["parid"] = "00000";
                    confirmTipsMessage = "同级节点上";
                }
                else
                {
                    // Dropping the last five-character segment gives the target's parent, e.g.
                    // "0000100002" becomes "00001".
                    data["parid"] = ((String)data["parid"]).Substring(0, ((String)data["parid"]).Length - 5);
                    confirmTipsMessage = "同级节点上";
                }
                data["dbname"] = Form.dbName.Value;

                String confirmTip ="您是否要将：\n" + strName + "等\n" + "搬移到:\n" + strTargetName + "\n" + confirmTipsMessage;
                //NumCaption  维修车辆车牌号
                if (((object)ServerContext["numCaption"]).ToString().Equals("维修车辆车牌号"))
                {
                    confirmTip = string.Concat(new object[]{"您是否要将：\n\u3000\u3000【 ", arraycode[0], " 】等\n搬移到:\n\u3000\u3000【 ", targetRow["usercode"], " 】\n", confirmTipsMessage});
                }

                // Nothing is saved unless the user confirms.
                MessageBoxConfirm.ConfirmOk(confirmTip, () =>
                                                            {
                                                                Transfer(data);
                                                            });
            });
        }
        /// <summary>
        /// 搬移
        /// </summary>
        /// <param name="data"></param>
        private void Transfer(IHashObject data)
        {
            // Shows a waiting message while the save runs; success is a return value of zero or
            // more.
            Service.ShowWaiting(Form, "正在搬移，请稍候");
            Service.Save(data, returnValue =>
            {
                if (returnValue >= 0)
                {
                    string confirmMsg = "数据搬移成功！";

                    MessageBox.Show(confirmMsg, delegate()
                    {
                        // After the success message is closed, the source grid reloads. If the
                        // current layer is then empty, because every record there was moved out,
                        // the grid goes back one layer.
                        Form.gridSource.Pager.Refresh(delegate()
                        {
                            //如果左边已无记录，返回上一层
                            if (((DataGrid)Form.gridSource).RecordCount == 0)
                            {
                                Form.gridSource.PrevLayer();
                            }
                        });
                        Form.gridTarget.Pager.Refresh();
                        // Clears the selection so the next move starts empty; ifcarrier goes back
                        // to its "none chosen" value of -1.
                        valueList = "";
                        nameList = "";
                        ifcarrier = -1;
                    });
                }
            });
        }        
        /// <summary>
        /// 特殊的信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSpecialInfo(object sender, EventArgs e)
        {
            // Builds a four-point usage notice. It warns that a move rewrites every related record
            // and may time out on large histories. It asks for care with accounting subjects and
            // suggests other operators log out. The notice is shown in an alert.
            String strTmp = "";
            strTmp += "    1、本系统功能是方便用户确需调整基本信息的情况下，特别开发的。在运用此功能时，务请谨慎。\n\n";
            strTmp += "    2、如果某条基本信息（如某个商品）的相关经营历程（如销售出库）特别多，请不要轻意搬移。当搬移基本信息时，系统";
            strTmp += "将会自动在数据库中去查询有关此条信息的记录，并全部更新过来，若数据量很大，系统处理的时间就会很长，有可能超时。\n\n";
            strTmp += "    3、会计科目信息请不要轻意搬动。会计科目数据的正确性是本系统财务数据正确的保证。请慎用。\n\n";
            strTmp += "    4、基本信息搬移时，建议让其他操作员退出系统，以免发生系统错误。\n\n";
            UIUtils.CheckAlert(true, strTmp);
        }
        /// <summary>
        /// 层次变更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doLayerChage(object sender, XWGridLayerChangingEventArgs e)
        {
            // Runs before the source grid changes layer. Leaves, and the case with no row, are let
            // through at once.
            IHashObject row = Form.gridSource.SelectedRowData;
            if (row == null || row.GetValue<int>("sonnum") == 0)
                 return;
            if (row.GetValue<bool>("selected") && e.IsNext == true)
            {
                // Cancel is set before the error is raised, so the drill-down into a ticked parent
                // is stopped either way.
                e.Cancel = true;
                UIUtils.CheckError(true, "父节点已经被选中，不能进入！");
            }
        }
        /// <summary>
        /// 层次变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doLayerChange(object sender, XWGridLayerChangeEventArgs e)
        {
            //如果向下，取行数的名称
            IHashObject hashObject = (HashObject)e.RowData;
            // A non-null RowData marks a step down, which pushes the row's name and id. A null one
            // marks a step up, which pops both stacks, guarded against popping when empty.
            if (hashObject != null)//向下
            {
                 if (e.IsNext == true){
                     nameStack.Push(hashObject["fullname"].ToString());
                     CodeStack.Push(hashObject["typeid"].ToString());
                 }
            }
            else{
                if (nameStack.Count > 0) nameStack.Pop();
                if (CodeStack.Count > 0) CodeStack.Pop();
            }
        }
        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
         public void doFormLoading(object sender, EventArgs e)
        {
        }
         #endregion


         #region 构造函数
         
         /// <summary>
         /// Binds the action to an existing form instance.
         /// </summary>
         public DataTransfer_BtypeAction(DataTransfer_BtypeForm form)
             : base(form)
         { 
         
         }
         
         /// <summary>
         /// Used when the form is created later through CreateForm.
         /// </summary>
         public DataTransfer_BtypeAction()
         { 
         
         }
         
         protected override DataTransfer_BtypeForm CreateForm()
         {
             // Builds the form from its GAML layout at the given resource path.
             return GamlReader.LoadForm<DataTransfer_BtypeForm>("Service/DataTransfer_Btype.gaml");
         }
         #endregion

    }
}
