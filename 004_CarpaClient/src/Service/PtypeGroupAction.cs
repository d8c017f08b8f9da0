/*
 * Manages product groups. A drop-down selects the group, and the grid lists its members. doChange
 * is the single path that shows a group: it copies the selected id and name into the groupidt and
 * groupname fields and refreshes the grid with that id. Add and edit open a modal edit page;
 * delete asks for confirmation and calls the service. After each of these succeeds, the group list
 * is reloaded, the first group is selected and doChange runs again. groupname filled by doChange
 * supplies the name shown in the delete messages.
 */
using System;
using System.Collections.Generic;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaServer.Service;
using CarpaServer.Service.Proxy;
using System.Collections;

namespace CarpaClient.Service
{
    public class PtypeGroupAction : PageAction<PtypeGroupForm, PtypeGroupServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // After the form loads, the first group is selected and its grid filled, but only if
            // the drop-down has any groups.
            base.Form.Loaded += (sender, e) =>
            {
                if (base.Form.groupid.DataSource.Count > 0)
                {
                    base.Form.groupid.SelectedIndex = 0;
                    this.doChange(sender, e);
                }
            };
        }

        internal void doChange(object sender, EventArgs e)
        {
            // Convert.ToInt16 turns a null selection into 0, which the other handlers treat as no
            // group; an id beyond the Int16 range throws OverflowException.
            int groupid = Convert.ToInt16(base.Form.groupid.Value);
            string groupName = base.Form.groupid.Text;

            IHashObject paRow = new HashObject();
            paRow["groupid"] = groupid;
            base.Form.groupidt.Value = groupid;
            base.Form.groupname.Value = groupName;
            // The grid query carries only the group id.
            base.Form.grid.Pager.Refresh(paRow);
        }

        /// <summary>
        /// 增加
        /// </summary>
        internal void doAdd(object sender, EventArgs e)
        {
            // A new group starts with no products, id 0 and an empty name.
            PtypeGroupEditAction frm1Action = new PtypeGroupEditAction();
            frm1Action.PageParams["ptypeid"] = "";
            frm1Action.PageParams["groupid"] = 0;
            frm1Action.PageParams["groupName"] = "";
            frm1Action.ExecuteModal();

            PtypeGroupEditForm frm1 = frm1Action.Form;
            // When the edit form reports Ok, the drop-down is reloaded from the server and the
            // first group is shown.
            frm1.Ok += (sender1, e1) =>
            {
                //获取GroupID
                this.Service.GetGroups(list =>
                    {
                        base.Form.groupid.DataSource = list;
                        if (list.Count > 0)
                        {
                            base.Form.groupid.SelectedIndex = 0;
                            // sender and e here are those of the original Add click, passed on to
                            // doChange.
                            this.doChange(sender, e);
                        }
                    });
            };
        }
        /// <summary>
        /// 修改
        /// </summary>
        internal void doEdit(object sender, EventArgs e)
        {
            //验证选择组
            int groupid = Convert.ToInt16(base.Form.groupid.Value);
            // Group id 0 means no group is selected, so nothing happens.
            if (groupid == 0) return;
            string groupName = base.Form.groupid.Text.ToString();

            PtypeGroupEditAction frm1Action = new PtypeGroupEditAction();
            //显示那些已经被选的商品
            string s1 = "";
            // Collects the typeid of each grid row into a comma list, skipping empty ones. For
            // example, rows A, "" and B give "A,B," with a trailing comma. The edit page receives
            // this list so it can show which products are already in the group.
            IList ll = base.Form.grid.DataSource;
            for (int i = 0; i < ll.Count; i++)
            {
                string ss = ((IHashObject)(ll[i])).GetValue<string>("typeid", "");
                if (ss != "")
                {
                    s1 = s1 + ss + ",";
                }
            }
            frm1Action.PageParams["ptypeid"] = s1;
            frm1Action.PageParams["groupid"] = groupid;
            frm1Action.PageParams["groupName"] = groupName;            
            frm1Action.ExecuteModal();

            PtypeGroupEditForm frm1 = frm1Action.Form;
            frm1.Ok += (sender1, e1) =>
            {
                //获取GroupID
                this.Service.GetGroups(list =>
                {
                    base.Form.groupid.DataSource = list;
                    if (list.Count > 0)
                    {
                        base.Form.groupid.SelectedIndex = 0;
                    }
                    // Unlike doAdd, doChange runs even when the reloaded list is empty.
                    this.doChange(sender, e);
                });
            };
        }
        /// <summary>
        /// 删除
        /// </summary>
        internal void doDel(object sender, EventArgs e)
        {
            int groupid = Convert.ToInt16(base.Form.groupid.Value);
            if (groupid==0) return;
            // The group name in the prompt comes from groupname, which the last doChange set.
            MessageBox.Confirm("确定要删除商品组【" + base.Form.groupname.Value.ToString() + "】吗？",
                value =>
                {
                    if (value == true)
                    {
                        this.Service.Del(groupid, re =>
                        {
                            // Only a true result from Del shows the success message and reloads
                            // the groups.
                            if (re == true)
                            {
                                MessageBox.Show("成功删除商品组【" + base.Form.groupname.Value.ToString() + "】！", 
                                //重新设置选中值
                                () => {
                                    // The list is reloaded only after the success message box is
                                    // closed.
                                    this.Service.GetGroups(list =>
                                    {
                                        base.Form.groupid.DataSource = list;
                                        if (list.Count > 0)
                                        {
                                            base.Form.groupid.SelectedIndex = 0;
                                        }
                                        this.doChange(sender, e);
                                    });

                                });
                            }
                        });
                    }
                });
        }
        /// <summary>
        /// 确定按钮的处理
        /// </summary>
        internal void doOk(object sender, EventArgs e)
        {
            int groupid = Convert.ToInt16(base.Form.groupid.Value);
            //验证是否选择
            UIUtils.CheckError(groupid == 0, "请选择商品组");
            base.Form.DoOk();
        }

        public PtypeGroupAction(PtypeGroupForm form)
            : base(form)
        {
        }

        public PtypeGroupAction() : base() { }
        protected override PtypeGroupForm CreateForm()
        {
            // The form layout comes from this GAML file.
            return GamlReader.LoadForm<PtypeGroupForm>("Service/PtypeGroup.gaml");
        }
    }
}
