/*
 * Runs a page that pairs a commission category tree with a grid of employees assigned to the
 * selected category. Initialize sizes both controls from the application host and turns off
 * buttons whose Limit flag is false. Selecting a tree node reloads the grid with that node's
 * typeid as parid. Tree-level actions open AddEtypeCommissionTypeAction modally or call the
 * service and then reload the whole tree. Grid-level actions refresh the grid's current page after
 * a modal closes with Ok or after a service callback's message box is dismissed.
 */
namespace CarpaClient.AdvancedCommission
{
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient;
    using CarpaClient.Plug;
    using CarpaClient.ReportSelectorBase;
    using System;
    using System.ComponentModel;
    using System.Windows.Controls;
    using CarpaServer.AdvancedCommission.Proxy;

    /// <summary>
    /// Form and Service come from the generic base, so each handler reaches the loaded form and the
    /// proxy through base.Form and base.Service.
    /// </summary>
    public class SetEtypeCommissionTypeAction : PageAction<SetEtypeCommissionTypeForm, SetEtypeCommissionTypeServiceProxy>
    {
        /// <summary>
        /// The tree and grid heights are the host height minus 240, and the grid width is the host
        /// width minus 220; a 900 by 1400 host gives heights of 660 and a grid width of 1180.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.btnIsEnabled();
            System.Windows.Size applicationHostSize = UIUtils.ApplicationHostSize;
            base.Form.grid.Height = applicationHostSize.Height - 240.0;
            base.Form.tree.Height = applicationHostSize.Height - 240.0;
            base.Form.grid.Width = applicationHostSize.Width - 220.0;
        }
        /// <summary>
        /// A button is only ever disabled here, never enabled, so a button whose flag is true keeps
        /// whatever state the form gave it.
        /// </summary>
        private void btnIsEnabled()
        {
            if (!Limit.LIMIT_INCENTIVE_BUSINESSLEVELSET_CLASS)
            {
                base.Form.btn_Table_Add.IsEnabled = false;
            }
            if (!Limit.LIMIT_INCENTIVE_BUSINESSLEVELSET_DEL)
            {
                base.Form.btn_Table_Del.IsEnabled = false;
            }
            if (!Limit.LIMIT_INCENTIVE_BUSINESSLEVELSETEMPLOYEE_ADD)
            {
                base.Form.etypeadd.IsEnabled = false;
            }
            if (!Limit.LIMIT_INCENTIVE_BUSINESSLEVELSETEMPLOYEE_EDIT)
            {
                base.Form.modify.IsEnabled = false;
            }
            if (!Limit.LIMIT_INCENTIVE_BUSINESSLEVELSETEMPLOYEE_DEL)
            {
                base.Form.deletype.IsEnabled = false;
            }
        }

        /// <summary>
        /// With no tree selection this does nothing; otherwise it passes the node's typeid and
        /// fullname with flag "0" to the child action.
        /// </summary>
        public void doAdd(object sender, EventArgs e)
        {
            TreeNode selectedNode = base.Form.tree.SelectedNode;
            if (selectedNode != null)
            {
                HashObject data = selectedNode.Data as HashObject;
                PageAction action = ObjectFactory.Create<PageAction>(typeof(AddEtypeCommissionTypeAction), new object[0]);
                action.PageParams["typeid"] = data["typeid"];
                action.PageParams["fullname"] = data["fullname"];
                action.PageParams["flag"] = "0";
                action.ExecuteModal();
                // On Ok the tree is reloaded entirely from the service rather than the selected
                // node being patched.
                action.Form.Ok += delegate(object send, CancelEventArgs arg) {
                    this.RefreshTreeView();
                };
            }
        }

        /// <summary>
        /// The node's own data object is changed in place, with tag set to 2, and the whole object
        /// is sent to AddandDel; no confirmation is asked first.
        /// </summary>
        public void doDel(object sender, EventArgs e)
        {
            TreeNode selectedNode = base.Form.tree.SelectedNode;
            if (selectedNode != null)
            {
                HashObject data = selectedNode.Data as HashObject;
                data["tag"] = 2;
                // The tree reload sits inside the message box callback, so it runs only after the
                // success message is dismissed.
                base.Service.AddandDel(data, delegate
                {
                    MessageBox.Show("删除成功!", delegate {
                        this.RefreshTreeView();
                    });
                });
            }
        }

        /// <summary>
        /// The service result is assigned directly as the tree's DataSource, replacing every node
        /// and the current selection source.
        /// </summary>
        private void RefreshTreeView()
        {
            base.Form.tree.DataSource = base.Service.RefreshTreeView();
        }

        protected override SetEtypeCommissionTypeForm CreateForm()
        {
            // The form layout is read from this gaml path, and the named controls used throughout
            // must exist in it.
            return GamlReader.LoadForm<SetEtypeCommissionTypeForm>("AdvancedCommission/SetEtypeCommissionType.gaml");
        }

        /// <summary>
        /// The selector parameters are built before the selection check, so nothing is used when no
        /// node is selected.
        /// </summary>
        internal void doetypeAdd(object sender, EventArgs e)
        {
            string commissiontypeid;
            PageAction action;
            HashObject pageParams = new HashObject();
            pageParams["typename"] = "ssdvecommissione";
            pageParams["isson"] = 0;
            pageParams["isstop"] = 0;
            pageParams["islimit"] = 1;
            pageParams["filter"] = "";
            pageParams["selectortype"] = "ve";
            pageParams["typeid"] = "00000";
            pageParams["isnext"] = "1";
            pageParams["flag"] = "1";
            pageParams["isselectfather"] = "0";
            pageParams["ismore"] = "1";
            pageParams["rsprocedurename"] = "Web_RsCommissionE";
            TreeNode selectedNode = base.Form.tree.SelectedNode;
            if (selectedNode != null)
            {
                int sonNum = (selectedNode.Data as IHashObject).GetValue<int>("sonnum");
                // A node directly under root with no children triggers the first alert; any node
                // with children, e.g. sonnum 3, triggers the second; only a childless node whose
                // parid is not root opens the selector.
                if (((selectedNode.Data as HashObject).GetValue<string>("parid") == "root") && (sonNum == 0))
                {
                    UIUtils.CheckAlert(true, "请在业务提成下添加分类再添加职员!");
                }
                else if (sonNum != 0)
                {
                    UIUtils.CheckAlert(true, "此业务类别不是子节点不能添加!");
                }
                else
                {
                    // The typeid is captured before the modal opens so the Ok callback can stamp
                    // the chosen row with it even if the tree selection changes.
                    commissiontypeid = (selectedNode.Data as IHashObject).GetValue<string>("typeid");
                    action = ObjectFactory.Create<PageAction>(typeof(RSMoreAction), new object[0]);
                    action.PageParams = pageParams;
                    action.ExecuteModal();
                    action.Form.Ok += delegate(object ok, CancelEventArgs cance) {
                        // The selector's RowData is modified directly by adding commissiontypeid,
                        // then sent to AddEtypeCommission; the grid page refreshes after the
                        // success message closes.
                        IHashObject rowData = (action as RSMoreAction).RowData;
                        rowData["commissiontypeid"] = commissiontypeid;
                        base.Service.AddEtypeCommission(rowData, delegate
                        {
                            MessageBox.Show("添加成功!", delegate
                            {
                                base.Form.grid.Pager.RefreshPage();
                            });
                        });
                    };
                }
            }
        }

        /// <summary>
        /// Only the selected grid row's etypeid and its etypeid_fullname, passed on as efullname,
        /// reach the edit action; without a selected row nothing happens.
        /// </summary>
        internal void doModify(object sender, EventArgs e)
        {
            IHashObject selectedRowData = base.Form.grid.SelectedRowData;
            HashObject pageParams = new HashObject();
            if (selectedRowData != null)
            {
                pageParams["etypeid"] = selectedRowData["etypeid"];
                pageParams["efullname"] = selectedRowData["etypeid_fullname"];
                PageAction action = ObjectFactory.Create<PageAction>(typeof(EditCommissionTypeAction), new object[0]);
                action.PageParams = pageParams;
                action.ExecuteModal();
                action.Form.Ok += delegate(object ok, CancelEventArgs cance) {
                    base.Form.grid.Pager.RefreshPage();
                };
            }
        }

        /// <summary>
        /// Only etypeid is copied into a fresh HashObject for DelEtype, so the rest of the row is
        /// not sent, and no confirmation is asked.
        /// </summary>
        internal void dodDelEtype(object sender, EventArgs e)
        {
            IHashObject selectedRowData = base.Form.grid.SelectedRowData;
            HashObject pageParams = new HashObject();
            if (selectedRowData != null)
            {
                pageParams["etypeid"] = selectedRowData["etypeid"];
                base.Service.DelEtype(pageParams, delegate
                {
                    MessageBox.Show("删除成功!", delegate {
                        base.Form.grid.Pager.RefreshPage();
                    });
                });
            }
        }

        internal void doRefreshGrid(object sender, EventArgs e)
        {
            TreeNode selectedNode = base.Form.tree.SelectedNode;
            if (selectedNode != null)
            {
                // The node's typeid is stored as parid in this action's own PageParams, and that
                // same parameter set is handed to the pager for the reload.
                base.PageParams["parid"] = ((IHashObject) selectedNode.Data)["typeid"];
                base.Form.grid.Pager.Refresh(base.PageParams);
            }
        }

        /// <summary>
        /// Opens the same child action as doAdd but with flag "show", also passing the node's parid
        /// and etypeid.
        /// </summary>
        internal void doShow(object sender, EventArgs e)
        {
            TreeNode selectedNode = base.Form.tree.SelectedNode;
            if (selectedNode != null)
            {
                HashObject data = selectedNode.Data as HashObject;
                PageAction action = ObjectFactory.Create<PageAction>(typeof(AddEtypeCommissionTypeAction), new object[0]);
                action.PageParams["parid"] = data["parid"];
                action.PageParams["typeid"] = data["typeid"];
                action.PageParams["fullname"] = data["fullname"];
                action.PageParams["etypeid"] = data["etypeid"];
                action.PageParams["flag"] = "show";
                action.ExecuteModal();
                action.Form.Ok += delegate(object send, CancelEventArgs arg) {
                    this.RefreshTreeView();
                };
            }
        }

        public SetEtypeCommissionTypeAction()
        {
        }

        /// <summary>
        /// The overload hands an existing form to the base instead of having CreateForm load it.
        /// </summary>
        public SetEtypeCommissionTypeAction(SetEtypeCommissionTypeForm form) : base(form)
        {
        }
    }
}
