/*
 * Drives a small dialog that adds or renames a BOM list category. Initialize reads the status,
 * node id and node name from the page parameters and builds the controls for that status. DoLoaded
 * sets the first focus. DoConfirm, wired to the OK button, validates the input and sends one
 * SaveBomTree request whose result code decides the message. All three branch on the same status
 * field, so the controls they look up by name must be created under those names in Initialize.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Other.Proxy;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient;

namespace CarpaClient.Other
{
    public class BomTreeAction : PageAction<BomTreeForm, BomTreeServiceProxy>
    {


        #region override
        /// <summary>
        /// Id of the selected tree node: the parent for a new category, or the category itself when
        /// modifying.
        /// </summary>
        string NodeID = string.Empty;

        /// <summary>
        /// Node name, shown as the parent's text in New mode and prefilled into the name box in
        /// Modify mode.
        /// </summary>
        string NodeName = string.Empty;

        private BomTreeStatus status
        {
            get;
            set;
        }
 
        public override void Initialize()
        {
            base.Initialize();
            // The status has no default here. A value other than New or Modify adds no edit
            // controls but still adds the buttons, and DoConfirm then does nothing.
            status = PageParams.GetValue<BomTreeStatus>("BomTreeStatus");
            NodeID = PageParams.GetValue<string>("NodeID",string.Empty);
            NodeName = PageParams.GetValue<string>("NodeName", string.Empty);
            VSpacer vspaer = new VSpacer();
            switch (status)
            {
                case BomTreeStatus.New:
                    {
                        Form.Title = "新增BOM清单类别";
                        Form.PageTitle.Text = Form.Title;

                        // Parent selector. Its value and text are seeded from the node, and the
                        // same values are written to the data controller under bmtypeid and
                        // bmfullname, the fields DoConfirm reads back from SaveData.
                        var bomname = new GraspControls.GraspXWSelectorEdit { Name = "bomname", TypeName = "bomtype", Label = "父类名称", DataField = "bmtypeid", DisplayField = "bmfullname" };

                        Form.Controls.Add(bomname);
                        Form.Panel.Items.Add(bomname);

                        bomname.Value = NodeID;
                        bomname.Text = NodeName;
                        Form.DataController.SetValue("bmtypeid", NodeID);
                        Form.DataController.SetValue("bmfullname", NodeName);

                        Form.Panel.Items.Add(vspaer);

                        // Both modes name their text box BomName, the name that DoConfirm and
                        // DoLoaded look up.
                        var newbomname = new TextEdit { Label = "新增名称", Name = "BomName", DataField = "bomname" };

                        Form.Controls.Add(newbomname);
                        Form.Panel.Items.Add(newbomname);

                        break;
                    }
                case BomTreeStatus.Modify:
                    {
                        Form.Title = "修改BOM清单类别";
                        Form.PageTitle.Text = Form.Title;

                        TextEdit modifybomname = new TextEdit { Label = "类别名称", Name = "BomName", DataField = "bomname" };

                        Form.Controls.Add(modifybomname);
                        Form.Panel.Items.Add(modifybomname);

                        break;
                    }
            }
            GraspControls.GraspButton okButton = new GraspControls.GraspButton { Text = "确定", Name = "Confirm" };
            // Only the OK button is wired here; DoConfirm does all validation and saving.
            okButton.Click += new EventHandler(DoConfirm);
            Form.Controls.Add(okButton);
            Form.ConfirmPanel.Items.Add(okButton);

            GraspControls.GraspCancelButton cancelButton = new GraspControls.GraspCancelButton { Text = "取消" };
            Form.Controls.Add(cancelButton);
            Form.ConfirmPanel.Items.Add(cancelButton);
        }

        internal void DoConfirm(Object sender, EventArgs e)
        {
            switch (status)
            {
                case BomTreeStatus.New:
                {
                    var NewBomNameEdit = Form.FindControl<TextEdit>("BomName");
                    var BomNameSelector = Form.FindControl<GraspControls.GraspXWSelectorEdit>("bomname");
                    // New mode reads values from the form's saved data rather than from the
                    // controls: bomname is the new name, and bmtypeid and bmfullname describe the
                    // parent.
                    var dataObs = Form.SaveData();
                    string name = dataObs.GetValue<string>("bomname", string.Empty);
                    string id = dataObs.GetValue<string>("bmtypeid", string.Empty);
                    string fullname = dataObs.GetValue<string>("bmfullname", string.Empty);
                    // Checks run in this order: parent, then empty name, then length. Each failure
                    // alerts, queues focus on the offending control through the dispatcher and
                    // returns without calling the service.
                    if (string.IsNullOrEmpty(fullname))
                    {
                        UIUtils.CheckAlert(true, "BOM清单类别的父类名称不能为空！");
                        Form.Dispatcher.BeginInvoke(() => BomNameSelector.Focus(true));
                        return;
                    }
                    if (string.IsNullOrEmpty(name))
                    {
                        UIUtils.CheckAlert(true, "新增BOM清单类别名称不能为空！");
                        Form.Dispatcher.BeginInvoke(() => NewBomNameEdit.Focus(true));
                        return;
                    }
                    // The limit is inclusive: a 250-character name passes and 251 fails. Unlike
                    // Modify mode, the name is not trimmed first.
                    if (name.Length > 250)
                    {
                        UIUtils.CheckAlert(true, "新增BOM清单类别名称超长！");
                        Form.Dispatcher.BeginInvoke(() => NewBomNameEdit.Focus(true));
                        return;
                    }
                    IHashObject hashObject = new HashObject();

                    // Mode A is add: BmID is 0 and ParID holds the parent id.
                    hashObject.Add("Mode", "A");
                    hashObject.Add("BmID", 0);
                    hashObject.Add("ParID", id);
                    hashObject.Add("BMUserCode", "");
                    hashObject.Add("BMfullname",name);
                    // Result -1 means the same category already exists, and -2 means the parent is
                    // already at the fifth level. On success the message box closes the dialog
                    // with DoOk.
                    Service.SaveBomTree(hashObject, (int result) =>
                        { UIUtils.CheckError(result == -1, "已经存在相同的清单类别！");
                          UIUtils.CheckError(result == -2, "父类已经是第五级，不能再分类！");
                          GraspMessageBox.Show("新增BOM清单类别成功！", () =>
                          {
                              this.Form.DoOk();
                          });
                        });

                    break;
                }
                case BomTreeStatus.Modify:
                    {
                        var ModufyBomNameEdit = Form.FindControl<TextEdit>("BomName");
                        // The name is trimmed, so a name of only spaces counts as empty.
                        string name = ModufyBomNameEdit.Text.Trim();
                        if (string.IsNullOrEmpty(name))
                        {
                            UIUtils.CheckAlert(true, "BOM清单类别名称不能为空！");
                            ModufyBomNameEdit.Focus(true);
                            return;
                        }
                        if (name.Length > 250)
                        {
                            UIUtils.CheckAlert(true, "修改BOM清单类别名称超长！");
                            ModufyBomNameEdit.Focus(true);
                            return;
                        }
                        IHashObject hashObject = new HashObject();

                        // Mode U is update: the node's own id goes in BmID and ParID is 0.
                        hashObject.Add("Mode", "U");
                        hashObject.Add("BmID", NodeID);
                        hashObject.Add("ParID", 0);
                        hashObject.Add("BMUserCode", "");
                        hashObject.Add("BMfullname", name);
                        Service.SaveBomTree(hashObject, (int result) =>
                        {
                            // Here any nonzero result is reported as a duplicate name.
                            UIUtils.CheckError(result != 0, "已经存在同名的清单类别,修改失败！");
                            GraspMessageBox.Show("修改BOM清单类别成功！",()=>
                                {
                                    this.Form.DoOk();
                                });
                        });

                        break;
                    }
            }
        }

        /// <summary>
        /// Compares bmtypeid values read from each node's Data. Returns false when pnode's id
        /// equals pid or node's id, or when a direct child of pnode has id pid, and descends into
        /// children that have their own children.
        /// </summary>
        private bool IsChild(TreeNode pnode,TreeNode node,string pid)
        {
            bool ret = true;
            string csID = (node.Data as IHashObject).GetValue<string>("bmtypeid", string.Empty);
            string psID = (pnode.Data as IHashObject).GetValue<string>("bmtypeid", string.Empty);
            if (psID == pid || psID == csID)
            {
                ret = false;
                return ret;
            }

            foreach (TreeNode cnode in pnode.ChildNodes)
            {
                string cID = (cnode.Data as IHashObject).GetValue<string>("bmtypeid", string.Empty);
                if (cID == pid)
                { ret = false; return ret; }
                if (cnode.HasChildren)
                    ret = IsChild(cnode, node, pid);
            }

            return ret;
        }

        internal void DoLoaded(Object sender, EventArgs e)
        {

            // Sets the starting focus. In New mode it focuses the parent selector if that has no
            // text, otherwise the name box. In Modify mode it fills the name box with NodeName and
            // focuses it.
            switch (status)
            {
                case BomTreeStatus.New:
                    {
                        var NewBomNameEdit = Form.FindControl<TextEdit>("BomName");
                        var BomNameSelector = Form.FindControl<GraspControls.GraspXWSelectorEdit>("bomname");
                        if (string.IsNullOrEmpty(BomNameSelector.Text))
                            Form.Dispatcher.BeginInvoke(() => BomNameSelector.Focus(true));
                        else
                            Form.Dispatcher.BeginInvoke(() => NewBomNameEdit.Focus(true));
                        break;
                    }
                case BomTreeStatus.Modify:
                    {
                        var ModufyBomNameEdit = Form.FindControl<TextEdit>("BomName");
                        // The null check keeps this from failing if the name box was never
                        // created.
                        if (ModufyBomNameEdit != null)
                        {
                            ModufyBomNameEdit.Text = NodeName;
                            Form.Dispatcher.BeginInvoke(() => ModufyBomNameEdit.Focus(true));
                        }
                        break;
                    }
            }
        }
        #endregion

        public BomTreeAction(BomTreeForm form)
            : base(form)
        {
        }

        public BomTreeAction()
        {
        }

        protected override BomTreeForm CreateForm()
        {
            // The form layout comes from the Other/BomTree.gaml definition.
            return GamlReader.LoadForm<BomTreeForm>("Other/BomTree.gaml");
        }

    }
}
