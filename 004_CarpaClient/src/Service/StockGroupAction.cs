/*
 * Drives a 仓库组 page in which the selected entry of the groupid picker decides what the grid shows,
 * while add, edit and delete either open StockGroupEditAction modally or call the service.
 * doChange is the hub. It copies the selected id and name into groupidt and groupname and
 * refreshes the grid pager with a query hash. After an Ok from the edit form or a successful
 * delete, the group list is fetched again with Service.GetGroups, the first entry is selected and
 * doChange runs again. The grid and the name field then follow the new list. doDel reads
 * groupname, and doOk reads groupid, as doChange left them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Service.Proxy;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows.Common;
using System.ComponentModel;
namespace CarpaClient.Service
{
    /// <summary>
    /// 操作 仓库组
    /// </summary>
    public class StockGroupAction : PageAction<StockGroupForm, StockGroupServiceProxy>
    {
        /// <summary>
        /// 初始化页面
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // Once the form has loaded, the first group is selected and doChange is called
            // directly, so the grid and groupidt/groupname match that selection; with an empty
            // list nothing is selected and no query is sent.
            this.Form.Loaded += delegate(object sender, EventArgs e)
            {
                if (this.Form.groupid.DataSource.Count > 0)
                {
                    this.Form.groupid.SelectedIndex = 0;
                    doChange(sender, e);
                }
            };
        }

        /// <summary>
        /// 仓库改变查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doChange(object sender, EventArgs e)
        {
            // Convert.ToInt16 turns a null Value into 0, which doEdit, doDel and doOk treat as no
            // group selected; a value outside -32768..32767 throws OverflowException.
            int id = Convert.ToInt16(this.Form.groupid.Value);
            string name = this.Form.groupid.Text;

            IHashObject hash = new HashObject();
            hash["groupid"] = id;

            //如果是报浏览器
            if (PageParams.ContainsKey("isNeedPowerRange"))
            {
                // isNeedPowerRange goes into the grid query only when the page was opened with
                // that parameter; otherwise the key is absent from the hash.
                hash["isNeedPowerRange"] = PageParams.GetValue<bool>("isNeedPowerRange");

            }

            // groupidt and groupname hold the last group queried, and doDel builds its messages
            // from groupname.
            Form.groupidt.Value = id;
            Form.groupname.Value = name;

            //将数据与表格绑定
            Form.grid.Pager.Refresh(hash);
        }

        /// <summary>
        /// 新建
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doAdd(object sender, EventArgs e)
        {

            // A new group starts with an empty ktypeid, group id 0 and an empty name;
            // isNeedPowerRange is read with GetValue<bool> here whether or not this page received
            // it.
            StockGroupEditAction action = new StockGroupEditAction();
            action.PageParams["ktypeid"] = "";
            action.PageParams["groupid"] = 0;
            action.PageParams["groupName"] = "";
            action.PageParams["isNeedPowerRange"] = PageParams.GetValue<bool>("isNeedPowerRange");

            action.ExecuteModal();
            StockGroupEditForm form = action.Form;

            // When the edit form reports Ok, the group list is reloaded and the first entry
            // selected; here doChange runs only for a non-empty list and reuses the sender and e
            // of the original click.
            form.Ok += new EventHandler<CancelEventArgs>(
                delegate(object sender1, CancelEventArgs e1)
                {
                    Service.GetGroups(
                        delegate(IList list)
                        {
                            Form.groupid.DataSource = list;
                            if (list.Count > 0)
                            {
                                Form.groupid.SelectedIndex = 0;
                                doChange(sender, e);
                            }
                        });
                });

        }

        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doEdit(object sender, EventArgs e)
        {
            // Id 0 means no group is selected, so there is nothing to edit.
            int id = Convert.ToInt16(this.Form.groupid.Value);
            if (id == 0)
                return;
            string name = this.Form.groupid.Text.ToString();

            StockGroupEditAction action = new StockGroupEditAction();


            // ktypeid joins the non-empty typeid values of every row now in the grid, each
            // followed by a comma: rows with typeid "A", "" and "B" give "A,B,", and an empty grid
            // gives "".
            string ktypeid = "";
            IList list = Form.grid.DataSource;
            for (int i = 0; i < list.Count; i++)
            {
                string str = ((IHashObject)list[i]).GetValue<string>("typeid", "");
                if (str != "")
                {
                    ktypeid += str + ",";
                }
            }

            action.PageParams["ktypeid"] = ktypeid;
            action.PageParams["groupid"] = id;
            action.PageParams["groupName"] = name;
            action.PageParams["isNeedPowerRange"] = PageParams.GetValue<bool>("isNeedPowerRange");

            action.ExecuteModal();
            StockGroupEditForm form = action.Form;
            // After Ok the list is reloaded; doChange runs even when the list comes back empty, so
            // the grid is queried again with whatever groupid then holds.
            form.Ok += new EventHandler<CancelEventArgs>(
                 delegate(object sender1, CancelEventArgs e1)
                 {
                     Service.GetGroups(
                         delegate(IList groups)
                         {
                             Form.groupid.DataSource = groups;
                             if (groups.Count > 0)
                             {
                                 Form.groupid.SelectedIndex = 0;
                             }
                             doChange(sender, e);

                         });
                 });
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doDel(object sender, EventArgs e)
        {
            int groupid = Convert.ToInt16(this.Form.groupid.Value);
            if (groupid == 0)
                return;

            // Deletion runs only after the user confirms, and the list is refreshed only when
            // Service.Del reports true and the success message has been closed; the name in both
            // messages comes from groupname as set by the last doChange.
            MessageBox.Confirm("确定要删除仓库组【" + Form.groupname.Value.ToString() + "】吗？", delegate(bool value)
            {
                if (value)
                {
                    Service.Del(groupid, delegate(bool re)
                    {
                        if (re)
                        {
                            MessageBox.Show("成功删除仓库组【" + Form.groupname.Value.ToString() + "】！", delegate()
                            {
                                Service.GetGroups(
                                    delegate(IList list)
                                    {
                                        Form.groupid.DataSource = list;
                                        if (list.Count > 0)
                                        {
                                            Form.groupid.SelectedIndex = 0;
                                        }
                                        // doChange runs even if no groups remain, so the grid and
                                        // groupidt/groupname are refreshed from the emptied
                                        // picker.
                                        doChange(sender, e);
                                    });


                            });
                        }
                    });
                }
            }
            );
        }

        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doOk(object sender, EventArgs e)
        {
            int id = Convert.ToInt16(this.Form.groupid.Value);
            // A zero id is passed to UIUtils.CheckError as the error condition before Form.DoOk is
            // reached.
            UIUtils.CheckError(id == 0, "请选择仓库组");
            Form.DoOk();
        }

        public StockGroupAction(StockGroupForm form)
            : base(form)
        {
        }

        public StockGroupAction()
        {
        }

        /// <summary>
        /// 创建界面
        /// </summary>
        /// <returns></returns>
        protected override StockGroupForm CreateForm()
        {
            return GamlReader.LoadForm<StockGroupForm>("Service/StockGroup.gaml");
        }
    }
}
