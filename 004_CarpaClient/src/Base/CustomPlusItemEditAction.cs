/*
 * Fills the form's tree from the "data" array in the form's data source and lets the user add,
 * edit and delete those combination items and the value rows shown in the grid. Each tree node
 * stores an id and a reference list. Clicking a node parses that pair into pulsitemid and itemIds,
 * which the value dialogs later read, and reloads the grid pager for that id. Edits open modal
 * child actions seeded through PageParams. When those dialogs confirm or close, the handlers
 * reselect the first node or rerun DoTreeNodeClick to refresh the grid. Deletes first ask the
 * service for a status code and continue only on an allowed code and a user confirmation.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Base.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Base
{
    /// <summary>
    /// Page action tying CustomPlusItemEditForm to CustomPlusItemEditServiceProxy; its public
    /// handlers are the form's event targets and share the two selection fields below.
    /// </summary>
    public class CustomPlusItemEditAction : PageAction<CustomPlusItemEditForm, CustomPlusItemEditServiceProxy>
    {
        public CustomPlusItemEditAction(CustomPlusItemEditForm form) : base(form) { }
        public CustomPlusItemEditAction() { }

        /// <summary>
        /// Builds the form from the GAML resource at the given relative path.
        /// </summary>
        protected override CustomPlusItemEditForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<CustomPlusItemEditForm>("Base/CustomPlusItemEdit.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            //加载
            var tree = Form.tree;

            // Expects DataSource to be a HashObject whose "data" entry is an object array of
            // IHashObject rows, each with non-null fullname, id and referenceidlist values, since
            // ToString is called on each.
            var data = (HashObject)this.Form.DataSource;
            var list = new TreeNodeCollection();
            var arr = (object[])data["data"];
            for (var i = 0; i < arr.Length; i++)
            {
                var node = new TreeNode();
                node.Text = ((IHashObject)arr[i])["fullname"].ToString();                            
                // Packs id and reference list into one comma-joined string, e.g. id 12 and list
                // "3я7" give "12,3я7"; the handlers below split it back apart.
                node.Data = ((IHashObject)arr[i])["id"].ToString() + "," + ((IHashObject)arr[i])["referenceidlist"].ToString();
                list.Add(node);
            }
            tree.DataSource = list;


            // Both the tree and the grid take the host height minus 280, e.g. a 900-high host
            // gives 620.
            var size = Galbenia.Windows.Common.UIUtils.ApplicationHostSize;
            Form.tree.Height = size.Height - 280;
            Form.grid.Height = size.Height - 280;
        }

        //添加项
        public void AddItemClick(object sender, EventArgs e)
        {
            // The Ok handler sets e1.Cancel so the add dialog stays open for more entries. It
            // refreshes the form and queues, via BeginInvoke, a reselect of the first node, which
            // runs after this handler returns.
            var action = ObjectFactory.Create<PageAction>(typeof(CustomPlusItemAction));
            action.Form.Ok += (sender1, e1) =>
            {
                //选中第一行
                Form.Dispatcher.BeginInvoke(() =>
                {
                    if (Form.tree.ChildNodes.Count == 0) return;
                    Form.tree.SelectedNode = Form.tree.ChildNodes[0];
                    DoTreeNodeClick(null, null);
                });

                Form.Refresh();
                e1.Cancel = true;
            };

            action.ExecuteModal();
        }

        //添加项值
        public string pulsitemid = string.Empty;
        /// <summary>
        /// Reference list of that node with its 'я' separators turned into commas, passed to
        /// dialogs as "itemids".
        /// </summary>
        public string itemIds = string.Empty;
        public void AddItemValue(object sender, EventArgs e)
        {
            if (Form.tree.SelectedNode == null)
            {
                Galbenia.Windows.Common.MessageBox.Show("请先选择一项组合项数据!");
                return;
            }          

            var action = ObjectFactory.Create<AddCustomPlusItemValueAction>(typeof(AddCustomPlusItemValueAction));

            // Column captions are joined with commas and the trailing comma is cut, e.g. captions
            // A and B give "A,B"; with no columns cols stays empty.
            var pdata = new HashObject();            
            var cols = string.Empty;
            //字段
            for (var i = 0; i < Form.grid.Columns.Count; i++)
            {
                cols += Form.grid.Columns[i].Caption + ",";
            }

            if (cols.Length > 0) cols = cols.Remove(cols.Length - 1);

            pdata["pid"] = pulsitemid;
            pdata["itemids"] = itemIds;
            pdata["cols"] = cols;            

            action.PageParams = pdata;
            // On Ok the saved row is appended to the grid. Every mainpanel item is cast to
            // XWSelectorEdit and cleared, and closing is cancelled so another value can be
            // entered.
            action.Form.Ok += (sende1, e1) =>
            {
                //添加到列表
                Form.grid.AppendRowData(action.Form.SaveData());

                for (var i = 0; i < action.Form.mainpanel.Items.Count; i++)
                {
                    var item = (XWSelectorEdit)action.Form.mainpanel.Items[i];
                    item.Text = string.Empty;
                }               

                //不关闭
                e1.Cancel = true;
            };

            action.ExecuteModal();
        }

        //查看组合项数据
        public void DoTreeNodeClick(object sender, EventArgs e)
        {
            if (Form.tree.SelectedNode == null)
                return;

            // For Data "12,3я7", index 0 gives pulsitemid "12" and index 1 gives itemIds "3,7"
            // after the replace.
            pulsitemid = Form.tree.SelectedNode.Data.ToString().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)[0];
            itemIds = Form.tree.SelectedNode.Data.ToString().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)[1].Replace('я',',');

            var req = new HashObject();
            req["ids"] = pulsitemid;
            // Reloads the grid for this id; AddItem and DeleteItem become enabled only here, after
            // DoFormLoaded disabled them.
            Form.grid.Pager.Refresh(req, () => { });
            Form.AddItem.IsEnabled = true;
            Form.DeleteItem.IsEnabled = true;
        }

        //窗口加载
        public void DoFormLoading(object sender, EventArgs e)
        {
            //设置初始值
            PageParams["ids"] = "";
        }

        //修改组合项
        public void UpdateItemClick(object sender, EventArgs e)
        {
            if (Form.tree.SelectedNode == null)
            {
                Galbenia.Windows.Common.MessageBox.Show("请先选择一项组合项数据!");
                return;
            }
            // The service result decides the path: 1 means the item is in use and editing is
            // refused; any other value opens the update dialog. The callback reads SelectedNode
            // again when it runs.
            Service.CheckDeleteCustomPlusItem(Form.tree.SelectedNode.Data.ToString().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)[0], delegate(int res)
            {
                if (res == 1)
                {
                    Galbenia.Windows.Common.MessageBox.Show("[" + Form.tree.SelectedNode.Text + "]已经被使用不能修改!");
                    return;
                }
                pulsitemid = Form.tree.SelectedNode.Data.ToString().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)[0];
                itemIds = Form.tree.SelectedNode.Data.ToString().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)[1].Replace('я', ',');

                var action = ObjectFactory.Create<PageAction>(typeof(UpdateCustomPlusItemAction));

                // When the update dialog closes, UpdateCompate reselects the first node so the
                // grid reloads.
                action.Form.Closed += UpdateCompate;
                var pdata = new HashObject();
                pdata["pid"] = pulsitemid;
                pdata["itemids"] = itemIds;
                action.PageParams = pdata;
                action.ExecuteModal();
            });
        }

        /// <summary>
        /// Queued through the dispatcher; does nothing when the tree is empty, otherwise selects
        /// node 0 and reloads its values.
        /// </summary>
        private void UpdateCompate(object sender, EventArgs e)
        {
            //选中第一行
            Form.Dispatcher.BeginInvoke(() =>
            {
                if (Form.tree.ChildNodes.Count == 0) return;
                Form.tree.SelectedNode = Form.tree.ChildNodes[0];
                DoTreeNodeClick(null, null);
            });
        }

        //修改组合项值
        public void UpdateItemValue(object sender, EventArgs e)
        {

            // Needs a non-empty selected row; otherwise it returns silently with no message.
            var srds = Form.grid.SelectedRowData;

            if (srds == null)
            {
                return;
            }

            if (srds.Count == 0)
            {
                return;
            }
            //项数据
            var pdata = new HashObject();
            pdata["pid"] = pulsitemid;
            pdata["itemids"] = itemIds;

            //获取所有的字段
            var cols = new System.Collections.Generic.List<string>();
            var colstr = string.Empty;
            for (var a = 0; a < Form.grid.Columns.Count; a++)
            {
                cols.Add(Form.grid.Columns[a].Caption);
                colstr += Form.grid.Columns[a].Caption + ",";
            }

            var tab = new HashObject();
            foreach (var col in cols)
            {
                // tab is keyed by column caption, so the dialog receives the row's values under
                // their captions, together with the row's "id".
                tab[col] = srds[col];
            }

            pdata["tab"] = tab;
            pdata["id"] = srds["id"];
            

            if (colstr.Length > 0) colstr = colstr.Remove(colstr.Length - 1);
            pdata["cols"] = colstr;


            var action = ObjectFactory.Create<PageAction>(typeof(UpdateItemValueAction));
            action.PageParams = pdata;

            // After the dialog closes the grid reloads with the current pulsitemid.
            action.Form.Closed += (sender1, e1) =>
            {
                DoTreeNodeClick(null, null);
            };
            action.ExecuteModal();
        }

        //删除组合项
        public void DeleteItemClick(object sender, EventArgs e)
        {
            if (Form.tree.SelectedNode == null)
            {
                Galbenia.Windows.Common.MessageBox.Show("请先选择一项组合项数据!");
                return;
            }
            // Check codes: 1 means in use, 2 means the check failed, and anything else goes on to
            // the confirmation prompt.
            Service.CheckDeleteCustomPlusItem(Form.tree.SelectedNode.Data.ToString().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)[0], delegate(int res)
            {
                if (res == 1)
                {
                    Galbenia.Windows.Common.MessageBox.Show("[" + Form.tree.SelectedNode.Text + "]已经被使用不能删除!");
                    return;
                }
                else if (res == 2)
                {
                    Galbenia.Windows.Common.MessageBox.Show("删除失败!");
                    return;
                }
                string s = "您确认需要删除[" + Form.tree.SelectedNode.Text + "]吗？";
                Galbenia.Windows.Common.MessageBox.Confirm(s, delegate(bool re)
                {
                    if (re)
                    {
                        pulsitemid = Form.tree.SelectedNode.Data.ToString().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)[0];
                        // Delete codes: 1 means success, 2 means in use, and anything else is
                        // reported as failure.
                        Service.DeleteCustomPlusItem(pulsitemid, delegate (int r)
                        {
                            if (r == 1)
                            {
                                Galbenia.Windows.Common.MessageBox.Show("删除成功!");
                                //重新请求界面数据

                                Form.Dispatcher.BeginInvoke(() =>
                                {
                                    Form.grid.Columns.Clear();
                                    var identifier = new MultiSelectColumn();
                                    identifier.ShowHeaderCheckBox = true;
                                    identifier.DataField = "selected";
                                    Form.grid.Columns.Add(identifier);
                                    var activity = new TextColumn();
                                    activity.ColumnName = "text";
                                    activity.IsReadOnly = true;
                                    Form.grid.Columns.Add(activity);
                                });

                                Form.Refresh();
                                return;
                            }
                            else if (r == 2)
                            {
                                Galbenia.Windows.Common.MessageBox.Show("[" + Form.tree.SelectedNode.Text + "]已经被使用不能删除!");
                                return;
                            }
                            Galbenia.Windows.Common.MessageBox.Show("删除失败!");

                        }
                        );
                    }
                });
            });
        }

        //修改项值
        public void UpdateplusItemValue(object sender, EventArgs e)
        {
            // Same request-building steps as UpdateItemValue, but the grid reload on close goes
            // through the named handler UForm_Closed.
            var srds = Form.grid.SelectedRowData;
            
            if (srds == null)
            {
                return;
            }

            if (srds.Count == 0)
            {
                return;
            }
            //项数据
            var pdata = new HashObject();
            pdata["pid"] = pulsitemid;
            pdata["itemids"] = itemIds;

            //获取所有的字段
            var cols = new System.Collections.Generic.List<string>();
            var colstr = string.Empty;
            for (var a = 0; a < Form.grid.Columns.Count; a++)
            {
                cols.Add(Form.grid.Columns[a].Caption);
                colstr += Form.grid.Columns[a].Caption + ",";
            }

            var tab = new HashObject();
            foreach (var col in cols)
            {
                tab[col] = srds[col];
            }

            pdata["tab"] = tab;
            pdata["id"] = srds["id"];


            if (colstr.Length > 0) colstr = colstr.Remove(colstr.Length - 1);
            pdata["cols"] = colstr;

                        
            var action = ObjectFactory.Create<PageAction>(typeof(UpdateItemValueAction));
            action.PageParams = pdata;

            action.Form.Closed += UForm_Closed;
            action.ExecuteModal();
        }

        /// <summary>
        /// Reloads the grid for the currently stored node once the value dialog closes.
        /// </summary>
        private void UForm_Closed(object sender, EventArgs e)
        {
            DoTreeNodeClick(null,null);
        }

        //删除项值
        public void DeleteItemValue(object sender, EventArgs e)
        {
            // Checked rows take priority. When none are checked, the current row is used instead,
            // and with neither the user is told to select one.
            var srd = Form.grid.SelectedRowData;
            var selecteds = Form.grid.SelectedItems;
            if (selecteds == null)
            {
                // A null SelectedItems is treated as an empty list so the count checks below work.
                selecteds = new HashObjectList();
            }
            var list = selecteds;
            if (list.Count == 0 && srd == null)
            {
                Galbenia.Windows.Common.MessageBox.Show("请先选择一项数据!");
                return;
            }
            else if (list.Count == 0)
                list.Add(srd);

            string s = string.Empty;
            foreach (IHashObject item in list)
            {
                // Ids are joined with a trailing comma and trimmed before sending, e.g. rows 5 and
                // 8 give "5,8".
                s += item.GetValue<string>("id", "") + ",";
            }

            Service.CheckCustomPlusItemValue(s.TrimEnd(','), 1, delegate(string resdata)
            {
                // The check returns the ids that may be deleted; an empty string means every
                // selected value is in use.
                if (resdata != "")
                {
                    string s1 = "您确认需要删除所选项值吗？";
                    Galbenia.Windows.Common.MessageBox.Confirm(s1, delegate(bool re)
                    {
                        if (re)
                        {
                            // Only the ids returned by the check are deleted, which can be fewer
                            // than the user selected; on success the grid reloads.
                            Service.DeleteItemValue(resdata, delegate(int res)
                            {
                                if (res == 1)
                                {
                                    Galbenia.Windows.Common.MessageBox.Show("删除成功!");
                                    DoTreeNodeClick(null, null);
                                    return;
                                }
                                Galbenia.Windows.Common.MessageBox.Show("删除失败!");
                            });
                        }
                    });

                }
                else
                {
                    Galbenia.Windows.Common.MessageBox.Show("所选项值均已被使用不能删除!");
                }
            });
        }

        //窗口加载完毕
        public void DoFormLoaded(object sender, EventArgs e)
        {
            //清空数据
            Form.grid.Clear();
            // Buttons stay disabled until a node is opened; the queued first-node selection
            // re-enables them when the tree has at least one node.
            Form.AddItem.IsEnabled = false;
            Form.DeleteItem.IsEnabled = false;

            //默认第一行被选中
            Form.Dispatcher.BeginInvoke(() =>
            {
                if (Form.tree.ChildNodes.Count == 0) return;
                Form.tree.SelectedNode = Form.tree.ChildNodes[0];
                DoTreeNodeClick(null, null);
            });
        }

        //退出
        public void BtnExit(object sender, EventArgs e)
        {
            // Closes the edit form.
            Form.Close();
        }
    }
}
