/*
 * Drives a two-grid page that moves selected source records under, or beside, a chosen target node
 * in a layered type tree. doCheckBox keeps the ticked rows in three parallel strings: ids joined
 * by commas, and full names and user codes joined by semicolons. bindHistoryData reads these back
 * to re-tick rows, and doTransfer checks them through the service before asking for confirmation.
 * Transfer then sends the target parent id and the selected ids to Service.Save, and on success
 * refreshes both grids. When page parameter t is "3", ifcarrier holds the iscarrier value of the
 * first ticked row, and later ticks and the target must match it.
 */
using System;
using System .Windows;
using System .Windows .Controls ;
using System .Windows .Data ;
using System .Windows .Documents ;
using System .Windows .Ink ;
using System .Windows .Input ;
using System .Windows .Media ;
using System .Windows .Media .Animation ;
using System .Collections ;
using System.Collections.Generic;

using Carpa.Collections ;
using Carpa.Net ;
using Galbenia.Windows.Common ;
using Galbenia.Windows.Controls ;
using Galbenia.Windows.Gaml ;
using CarpaServer.Service.Proxy ;
using CarpaClient.Base;
using CarpaClient.Utils;
using MessageBox = Galbenia.Windows.Common.MessageBox;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Service
{
	

    public class DataTransfer_PtypeAction : PageAction<DataTransfer_PtypeForm, DataTransfer_PtypeServiceProxy>
    {
		/// <summary>
		/// Comma-joined typeid values of the ticked rows. Its items stay index-aligned with
		/// nameList and usercodelist because doCheckBox appends to and removes from all three
		/// together.
		/// </summary>
		string valueList = "";		//传递出去的数值
		string nameList = "";		//传递出去的名字
        /// <summary>
        /// Semicolon-joined usercode values, one for each entry in valueList. doTransfer uses them
        /// in the prompt instead of full names when numCaption matches a specific caption.
        /// </summary>
        string usercodelist = "";
        /// <summary>
        /// Hold the fullname and typeid of each layer that doLayerChange enters. They are pushed
        /// when going down and popped when going back.
        /// </summary>
        Stack nameStack = new Stack();
        Stack CodeStack = new Stack();
        /// <summary>
        /// -1 means no row has been ticked yet in t=3 mode. Otherwise it holds the iscarrier value
        /// that further ticks and the target row must share. It is reset to -1 when the selection
        /// empties and after a successful transfer.
        /// </summary>
        int ifcarrier=-1;
		public override void Initialize()
		{
			base.Initialize();

			 
		}

        #region 数据加载对应
        //在数据搬移2级页面添加数据初始化，这样当进入二级页面时就不会全部显示了
        public void bindHistoryData(object sender, EventArgs e)
        {
            // Re-ticks every row whose typeid appears in valueList, so a rebound grid keeps
            // earlier picks. An empty valueList splits into one empty item, which matches only a
            // row whose typeid text is empty.
            IList ilist = ((DataGrid)sender).DataSource as IList;
            string[] selectValue = valueList.Split(',');
            for (int i = 0; i < ilist.Count; i++)
            {
                IHashObject ihash = (IHashObject)ilist[i];
                for (int j = 0; j < selectValue.Length; j++)
                {
                    if (ihash["typeid"].ToString() == selectValue[j])
                    {
                        ihash["selected"] = true;
                    }
                }
            }
        }

        /// <summary>
        /// 刷新行显示
        /// </summary>
        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            // The deleted colour takes precedence. The stopbuy colour applies only to rows that
            // are not marked deleted.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
            {
                e.TextColor = BaseUtilsClient.stopColor();
            }
            else if((e.RowData as IHashObject).GetValue<int>("stopbuy") == 1)
            {
                e.TextColor = BaseUtilsClient.stopbuyColor();
            }
        }

        /// <summary>
        /// 被搬移源数据选中
        /// </summary>
        public void doSelectSource(object sender, EventArgs e)
        {
            //如果是选中行变了
            if (((DataGrid)sender).OldSelectedRowIndex < 0) return;
            // Runs only when the previous selection index is zero or more. It warns if the newly
            // selected source row is marked deleted.
            IHashObject data = ((DataGrid)sender).SelectedRowData;
            if (data == null) return;
            if (data.GetValue<bool>("deleted", false))
            {
                UIUtils.CheckAlert(true, "停用的信息不能搬移");
            }
        }

        /// <summary>
        /// 双击源数据
        /// </summary>
        public void doDoubleSource(object sender, EventArgs e)
        {
            IHashObject data = Form.gridSource.SelectedRowData;
            if (data == null) return;
            // Only leaf rows (sonnum 0) are toggled on double-click, and they then go through
            // doCheckBox just as a checkbox click would. Rows with children get no toggle here,
            // which matches the hint that bindAfterSource sets for them.
            if (((int)data["sonnum"]) == 0)
            {
                Form.gridSource.SelectedRowSelected = !Form.gridSource.SelectedRowSelected;
                doCheckBox(sender, e);
            }
        }

        /// <summary>
        /// 绑定选择后的数据
        /// </summary>
        public void bindAfterSource(object sender, EventArgs e)
        {
            // Runs after the source grid binds. Deleted rows are disabled, and non-deleted rows
            // with children (sonnum > 0) get a double-click hint.
            IList ilist = ((DataGrid)sender).DataSource as IList;
            string[] arrayValue = valueList.Split(',');
            for (int i = 0; i < ilist.Count; i++)
            {
                IHashObject ihash = (IHashObject)ilist[i];
                //删除的双击选中为禁用状态
                if (ihash.GetValue<bool>("deleted", false))
                {
                    Form.gridSource.SetRowEnabled(i, false);
                }
                else
                {
                    //非叶子节点
                    if ((int)ihash["sonnum"] > 0)
                        Form.gridSource.SetRowHint(i, "鼠标双击进入下一层");
                }
            }

        }


        /// <summary>
        /// 搬移目标数据选中
        /// </summary>
        public void doSelectTarget(object sender, System.EventArgs e)
        {
            //如果是选中行变了
            if (((DataGrid)sender).OldSelectedRowIndex < 0) return;
            IHashObject data = ((DataGrid)sender).SelectedRowData;
            if (data == null) return;
            if (data.GetValue<bool>("deleted", false))
            {
                UIUtils.CheckAlert(true, "此叶子节点已停用！\n源节点不能搬移到此叶子节点下面");
            }
        }
        /// <summary>
        /// 绑定选择后的数据
        /// </summary>
        public void bindAfterTarget(object sender, EventArgs e)
        {
            // Same pass for the target grid, except that leaf rows also get a hint saying that a
            // double-click selects them.
            IList ilist = ((DataGrid)sender).DataSource as IList;
            string[] arrayValue = valueList.Split(',');
            for (int i = 0; i < ilist.Count; i++)
            {
                IHashObject ihash = (IHashObject)ilist[i];
                //删除的双击选中为禁用状态
                if (ihash.GetValue<bool>("deleted", false))
                {
                    Form.gridTarget.SetRowEnabled(i, false);
                }
                else
                {
                    //非叶子节点
                    if ((int)ihash["sonnum"] > 0)
                        Form.gridTarget.SetRowHint(i, "鼠标双击‘选中’字段可以选中；鼠标双击其他字段进入下一层");
                    else
                        Form.gridTarget.SetRowHint(i, "鼠标双击可以选中");
                }
            }
        }

        /// <summary>
        /// Keeps valueList, nameList and usercodelist in step with the tick state of a source row.
        /// A ticked leaf is appended at once. A ticked parent is appended only inside the
        /// asynchronous Getsonid callback, so its entry arrives after the click returns. Unticking
        /// rebuilds all three lists without the row, and deleted rows are forced back to unticked.
        /// </summary>
        public void doCheckBox(object sender, EventArgs e)
        {
            IHashObject row;
            try
            {
                // When e is not a DataGridRowEventArgsBase, the as-cast gives null and reading
                // RowData throws. The catch then falls back to the selected row of the source
                // grid.
                row = (e as DataGridRowEventArgsBase).RowData as HashObject;
            }
            catch (Exception)
            {
                row = Form.gridSource.SelectedRowData as IHashObject;

            }
            if (row.GetValue<bool>("deleted", false))
            {
                row["selected"] = false;
                Form.gridSource.ModifySelectedRowData(row);
            }
            else
            {
                if (row.GetValue<bool>("selected"))
                {
                    // Snapshot of the ids taken before this tick. The Getsonid callback checks
                    // against this copy, not against valueList as it stands when the reply
                    // arrives.
                    string[] strTmpList = valueList.Split(',');
                    if (((PageParams as IHashObject)["t"].ToString()) == "3")
                    {
                        // In t=3 mode the first tick fixes ifcarrier, and a later row with a
                        // different iscarrier is unticked and reported. Example: a first row with
                        // iscarrier 0 sets ifcarrier to 0, so a second row with 1 is rejected.
                        if (ifcarrier == -1)
                        {
                            ifcarrier = row.GetValue<int>("iscarrier");
                        }
                        else
                        {
                            if (ifcarrier != row.GetValue<int>("iscarrier"))
                            {
                                row["selected"] = false;
                                Form.gridSource.ModifySelectedRowData(row);
                                UIUtils.CheckError(true, "不能同时搬移供货商和承运商，请重新勾选！");
                            }
                        }

                    }
                    // A leaf is appended directly. The first entry gets no leading separator, so
                    // ids grow from "A" to "A,B" and names from "a" to "a;b".
                    if (row.GetValue<int>("sonnum") == 0)
                    {
                        
                        if (valueList != "")
                        {
                            valueList = valueList + "," + ((IHashObject)row)["typeid"].ToString();
                            nameList = nameList + ";" + ((IHashObject)row)["fullname"].ToString();
                            usercodelist = usercodelist + ";" + ((IHashObject)row)["usercode"].ToString();
                        }
                        else
                        {
                            valueList = ((IHashObject)row)["typeid"].ToString();
                            nameList = ((IHashObject)row)["fullname"].ToString();
                            usercodelist = ((IHashObject)row)["usercode"].ToString();
                        }
                    }
                    else
                    {
                        // For a parent row, the service is asked about its sub ids using the
                        // lower-cased dbName value. A non-empty reply blocks the tick only for the
                        // employee table, where the reply is shown and the row unticked. For other
                        // tables the row is neither added to the lists nor unticked.
                        Service.Getsonid(((IHashObject)row)["typeid"].ToString(), Convert.ToString(Form.dbName.Value).ToLower(), delegate(string result)
                        {

                            if (result != null && result.ToString() != "")
                            {
                                if (Convert.ToString(Form.dbName.Value).ToLower() == "EMPLOYEE".ToLower())
                                {
                                    MessageBox.Show(Convert.ToString(result), delegate
                                    {
                                        
                                        ((IHashObject)row)["selected"] = false;
                                        Form.gridSource.ModifySelectedRowData(row);                                        
                                    });
                                   

                                }
                            }
                            else
                            {
                                // An empty reply allows the parent to be added unless an already
                                // picked id starts with the parent's typeid. Example: a picked
                                // "0000100002" starts with parent "00001", so the tick is undone.
                                for (int i = 0; i < strTmpList.Length; i++)
                                {
                                    if (strTmpList[i].IndexOf(((IHashObject)row)["typeid"].ToString()) == 0)
                                    {
                                        MessageBox.Show("子节点已经选中，不能选中父节点！", delegate {

                                            ((IHashObject)row)["selected"] = false;
                                            Form.gridSource.ModifySelectedRowData(row);
                                        });

                                        return;
                                    }
                                }
                                // Same append as for a leaf: a separator is added only when the
                                // lists already hold an entry.
                                if (valueList != "")
                                {
                                    valueList = valueList + "," + ((IHashObject)row)["typeid"].ToString();
                                    nameList = nameList + ";" + ((IHashObject)row)["fullname"].ToString();
                                    usercodelist = usercodelist + ";" + ((IHashObject)row)["usercode"].ToString();
                                }
                                else
                                {
                                    valueList = ((IHashObject)row)["typeid"].ToString();
                                    nameList = ((IHashObject)row)["fullname"].ToString();
                                    usercodelist = ((IHashObject)row)["usercode"].ToString();
                                }
                            }
                        });
                    }
                }
                else
                {
                    // Unticking rebuilds the lists from the items whose typeid differs from this
                    // row, taking the name and code at the same index. Empty ids are skipped, so
                    // separators go only between kept items. Example: ids "1,2,3" with row 2 give
                    // "1,3".
                    string[] valueArray = valueList.Split(',');
                    string[] nameArray = nameList.Split(';');
                    string[] userArray = usercodelist.Split(';');
                    string value = "";
                    string name = "";
                    string usercode = "";
                    for (int i = 0; i < valueArray.Length; i++)
                    {
                        if (valueArray[i] != "")
                        {
                            if (valueArray[i] != ((IHashObject)row)["typeid"].ToString())
                            {
                                value += value != "" ? "," : "";
                                name += name != "" ? ";" : "";
                                usercode += usercode != "" ? ";" : "";
                                value += valueArray[i];
                                name += nameArray[i];
                                usercode += userArray[i];
                            }

                        }


                    }
                    valueList = value;
                    nameList = name;
                    usercodelist = usercode;
                    // Once nothing is ticked in t=3 mode, the carrier lock is released so the next
                    // tick may be of either kind.
                    if (((PageParams as IHashObject)["t"].ToString()) == "3")
                    {
                        if (valueList == "")
                            ifcarrier = -1;
                    }
                }
            }
            
            return;
        }

        /// <summary>
        /// Looks up ptyid in arrayValue and skips blank ids. On a match it returns a HashObject
        /// with bl true and the name at the same index in arrayName. Otherwise the object holds
        /// only bl false.
        /// </summary>
        private IHashObject FindPtyid(string[] arrayValue, string[] arrayName, string ptyid)
        {
            IHashObject hRet = new HashObject();
            for (int i = 0; i < arrayValue.Length; i++)
            {
                if (arrayValue[i].Trim() != "")
                {
                    if (arrayValue[i] == ptyid)
                    {
                        hRet.Add("bl", true);
                        hRet.Add("name", arrayName[i]);
                        return hRet;
                    }
                }
            }
            hRet.Add("bl", false);
            return hRet;
        }
        #endregion
        /// <summary>
        /// 搬移操作 
        /// </summary>
        public  void doTransfer(object sender, EventArgs e)
        {
            // Stops when the table is employee and the logged-in user's id is in valueList.
            UIUtils.CheckError(Convert.ToString(Form.dbName.Value) == "employee" && AppUtilsClient.ListContains(valueList, UserInfo.UserID),
                String.Format("职员【{0}】目前正在使用此系统，将不能搬移！", UserInfo.UserName));
            //对要搬移的数据做判断
            String[] arrayValue = valueList.Split(',');
            String[] arrayName = nameList.Split(';');
            String[] arraycode = usercodelist.Split(';');
            // The list returned by removeBaseType is compared by count with the split ids. Any
            // difference means the selection has changed, and the user is asked to refresh.
            IList list = Service.removeBaseType(valueList, Form.dbName.Value.ToString());
            UIUtils.CheckError(arrayValue.Length != list.Count, "选择的数据已经产生变动，请刷新页面重新选择数据搬移！");        
            
            string selectedValueList = "";
            int selectedCount = 0;
            // FindIfHaveData answers asynchronously, and every remaining check plus the
            // confirmation runs in its callback. A non-empty imMsg is shown and ends the flow.
            Service.FindIfHaveData(Form.dbName.Value.ToString(), arrayValue, arrayName, result =>
           {
           #region 匿名方法
               if (!string.IsNullOrEmpty(result.GetValue<string>("imMsg", String.Empty)))
               {
                   MessageBox.Show(result.GetValue<string>("imMsg", String.Empty));
                   return;
               }
               selectedValueList = result.GetValue<string>("valueList", String.Empty);
               selectedCount = result.GetValue<int>("selectedCount", 0);
               // Drops the last character of the returned list. Example: "a,b," becomes "a,b".
               if (selectedValueList.Length > 0) selectedValueList = selectedValueList.Substring(0, selectedValueList.Length - 1);
               UIUtils.CheckError(selectedCount == 0,"请选择需要搬移的源节点数据！");
               UIUtils.CheckError(arrayValue == null && arrayValue.Length == 0 || (arrayValue != null && arrayValue.Length == 0),"请选择需要搬移的源节点数据！");
               // The target must be selected and not deleted. It also cannot be a combination
               // product when option is "0".
               IHashObject row = Form.gridTarget.SelectedRowData;
               UIUtils.CheckError(row == null, "请选择搬移的目标节点！");
               UIUtils.CheckError(row.GetValue<bool>("deleted", false), "不能将数据搬移到【已停用】的节点！");
               UIUtils.CheckError(row.GetValue<int>("iscombinationproduct", 0) == 1 && Form.option.Value.ToString() == "0", "不能把其他商品搬移到组合品商品下作为组合品的子类！");
               // In t=3 mode the target's iscarrier must equal the value fixed by the ticks.
               if (((PageParams as IHashObject)["t"].ToString()) == "3")
               {
                   UIUtils.CheckError(ifcarrier != row.GetValue<int>("iscarrier"), "承运商与供货商不能相互搬移！");
               }
               string mString = "";
               string mString1 = "";
               // The prompt shows the first name, and also the second one when nameList splits
               // into more than two items.
               mString1 += "　　【 " + arrayName[0] + " 】";
               if (arrayName.Length > 2)
               {
                   mString1 += "\n　　【 " + arrayName[1] + " 】";
               }
               // Option 1 places the records on the target's level. Any other value places them
               // under the target.
               int leaf = Convert.ToInt32(Form.option.Value);
               mString = selectedValueList;
               string mString2 = "　　【 " + ((IHashObject)row)["fullname"] + " 】";
               string mString3;
               IHashObject data = new HashObject();
               data["parid"] = ((IHashObject)row)["typeid"];
               data["typeIDs"] = mString;
               // For a same-level move, the parent is the target's typeid with its last five
               // characters removed, and a five-character typeid gives "00000". Example: target
               // "0000100003" gives parent "00001".
               if (leaf != 1)
               {
                   mString3 = "子级节点上";
               }
               else if (leaf == 1 && ((string)data["parid"]).Length == 5)
               {
                   data["parid"] = "00000";
                   mString3 = "同级节点上";
               }
               else
               {
                   data["parid"] = ((string)data["parid"]).Substring(0, ((string)data["parid"]).Length - 5);
                   mString3 = "同级节点上";
               }
               data["dbname"] = Form.dbName.Value;
               string message = "您是否要将：\n" + mString1 + "等\n搬移到:\n" + mString2 + "\n" + mString3;
               // When numCaption equals this caption, the prompt names user codes instead of full
               // names.
               if (ServerContext["numCaption"].ToString().Equals("维修车辆车牌号"))
               {
                   message = "您是否要将：\n　　【 " + arraycode[0] + " 】等\n搬移到:\n　　【 " + ((IHashObject)row)["usercode"] + " 】\n" + (leaf == 1 ? "同级节点上" : "子级节点上");
               }
               // Transfer runs only after the user confirms.
               MessageBoxConfirm.ConfirmOk(message, delegate
               {
                   Transfer(data);
               });
           #endregion
           });
        }
        private void Transfer(IHashObject data)
        {
            // Shows a waiting notice, then saves. Any non-negative return value counts as success.
            Service.ShowWaiting(Form, "正在搬移，请稍候");
            Service.Save(data, returnValue =>
               {
                   if (returnValue >= 0)
                   {
                       string message = "数据搬移成功！";
                       MessageBox.Show(message, delegate
                       {
                           //重新读数据
                           Form.gridSource.Pager.Refresh(
                              () =>
                              {
                                  // If the refreshed source layer is empty after the move, the
                                  // grid steps back one layer.
                                  if (Form.gridSource.RecordCount == 0)
                                  {
                                      //返回上一层级
                                      Form.gridSource.PrevLayer();
                                  }
                              });
                           Form.gridTarget.Pager.Refresh();
                           // Clears the id list, the name list and the carrier lock before the
                           // next selection.
                           valueList = "";
                           nameList = "";
                           ifcarrier = -1;
                       });
                   }
               }
            );
        }

        /// <summary>
        /// 特别提醒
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
        /// Cancels going down into a parent row that is already ticked. Going back, leaf rows and
        /// the case with no selected row all pass through.
        /// </summary>
        public void doLayerChage(object sender, XWGridLayerChangingEventArgs e)
        {
             IHashObject row = Form.gridSource.SelectedRowData;
             if(row == null || row.GetValue<int>("sonnum") == 0 ) return;
             if (row.GetValue<bool>("selected") && e.IsNext == true)
             {
                e.Cancel = true ;
                UIUtils.CheckError(true, "父节点已经被选中，不能进入！");

             }
        }

        /// <summary>
        /// 分类层级改变
        /// 增加判断级别
        /// </summary>
        public void doLayerChange(object sender, XWGridLayerChangeEventArgs e)
        {
            // Going down pushes the entered row's fullname and typeid. A null row is treated as
            // going back and pops each stack that still has items.
            HashObject row = (HashObject)e.RowData;
            if (row != null)
            {
                if (e.IsNext == true)
                {
                    nameStack.Push(((IHashObject)row)["fullname"].ToString());
                    CodeStack.Push(((IHashObject)row)["typeid"].ToString());
                }
            }
            else
            {
                if (nameStack.Count>0) nameStack.Pop();
                if (CodeStack.Count > 0) CodeStack.Pop();

            }
            return;
        }

        public void doFormLoading(object sender, EventArgs e)
        {
        }

        public DataTransfer_PtypeAction(DataTransfer_PtypeForm form)
            : base(form)
        {
        }

        public DataTransfer_PtypeAction()
        {
        }

        /// <summary>
        /// Builds the form from its gaml layout.
        /// </summary>
        protected override DataTransfer_PtypeForm CreateForm()
        {
            return GamlReader.LoadForm<DataTransfer_PtypeForm>("Service/DataTransfer_Ptype.gaml");
        }

    }



}
