/*
 * Drives a report-query page: a category tree on the left filters a grid of saved reports, and row
 * buttons open, query, edit, delete or share a report through the service proxy. Initialize builds
 * the tree from the server context and hooks the tree's Loaded event, which selects the first
 * child of the first root and runs doTreeViewChange to query the grid for that category. Grid
 * refreshes end by calling setBtnState, so the five row buttons are enabled only while the grid
 * holds rows. Edit, delete and share first require the current user to be the report's creator or
 * user 00001. Service calls are asynchronous, and their follow-up work runs in callbacks.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Collections;
using System.Windows;
using System.Collections.Generic;
using CarpaServer.UFO.Proxy;
using CarpaClient.Plug;
using System.Windows.Controls;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.UFO
{
    /// <summary>
    /// 报表查询
    /// </summary>
    public class UFOReportDataAction : PageAction<UFOReportDataForm, UFOReportDataServiceProxy>
    {
        private PageAction report = ObjectFactory.Create<PageAction>(typeof(ReportAction));

        public UFOReportDataAction(UFOReportDataForm form)
            : base(form)
        {
        }

        public UFOReportDataAction()
        {
        }
        protected override UFOReportDataForm CreateForm()
        {
            return GamlReader.LoadForm<UFOReportDataForm>("UFO/UFOReportData.gaml");
        }
        /// <summary>
        /// Sizing, tree binding and the initial button state happen here, but the first grid query
        /// does not; it waits for the tree's Loaded event, which picks a default node.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // The grid and tree fill the host minus fixed margins: for a host 1200 wide and 900
            // tall, both are 660 tall and the grid is 980 wide.
            Size size = UIUtils.ApplicationHostSize;
            Form.grid.Height = size.Height - 240;
            Form.tree.Height = size.Height - 240;
            Form.grid.Width = size.Width - 220;

            BindTree(this.ServerContext["TreeDataSource"] as IList);
            Form.tree.Loaded += new RoutedEventHandler(tree_Loaded);

            // Button state here comes from the count of the initial report data in the server
            // context; later changes go through setBtnState, which counts the grid's rows instead.
            HashObject list = ServerContext["ReportDataSource"] as HashObject;
            if (list.Count > 0)
            {
                Form.btnDelete.IsEnabled = Form.btnEdit.IsEnabled =
                    Form.btnOpen.IsEnabled = Form.btnShare.IsEnabled = Form.btnQxShare.IsEnabled = true;
            }
            else
            {
                Form.btnDelete.IsEnabled = Form.btnEdit.IsEnabled
                    = Form.btnOpen.IsEnabled = Form.btnShare.IsEnabled = Form.btnQxShare.IsEnabled = false;
            }
            // Hidden only when the product name is exactly V3; any other value, null included,
            // leaves the column visible.
            Form.grid.Columns["stypename"].IsVisible = (AppUtilsClient.produceName != "V3"); //显示品牌列名

        }

        /// <summary>
        /// Selects the first child of the first root node and runs the category change as if the
        /// user had clicked it; with no roots, or a first root without children, nothing is
        /// selected and no query runs.
        /// </summary>
        void tree_Loaded(object sender, RoutedEventArgs e)
        {
            if (Form.tree.ChildNodes.Count>0)
            {
                if (Form.tree.ChildNodes[0].ChildNodes.Count > 0)
                {
                    Form.tree.SelectedNode = Form.tree.ChildNodes[0].ChildNodes[0];
                    doTreeViewChange(sender, e);
                }
            }
        }

        /// <summary>
        /// Top-level nodes come from rows whose parenttypeid is the literal root; they are expanded
        /// and keep their source HashObject in Data so later handlers can read typeid and
        /// parenttypeid. The whole collection replaces the tree's nodes in one call.
        /// </summary>
        private void BindTree(IList list)
        {
            TreeNodeCollection childNodes = new TreeNodeCollection();
            foreach (HashObject o in list)
            {
                if (o.GetValue<string>("parenttypeid", string.Empty) == "root")//如果是父节点
                {
                    TreeNode node = new TreeNode();
                    node.IsExpanded = true;
                    node.Text = o.GetValue<string>("name", string.Empty);
                    node.Data = o;
                    node.UpdateChildNodes(GetChildNode(o.GetValue<string>("typeid", string.Empty), list));
                    childNodes.Add(node);
                }
            }
            Form.tree.UpdateChildNodes(childNodes);
        }

        /// <summary>
        /// Returns the rows whose parenttypeid equals parid, recursing on each included row's
        /// typeid for deeper levels. A row is included when isshares is 1, or otherwise when its
        /// etypeid is the current user or the current user is 00001. An excluded row drops its
        /// whole subtree, since its children are never searched. The rows must not form a cycle
        /// through typeid and parenttypeid, or the recursion does not end.
        /// </summary>
        private TreeNodeCollection GetChildNode(string parid, IList list)
        {
            TreeNodeCollection tc = new TreeNodeCollection();
            foreach (HashObject o in list)
            {
                if (o.GetValue<int>("isshares", 0) == 1) //分享的节点
                {
                    if (o.GetValue<string>("parenttypeid", string.Empty) == parid)
                    {
                        TreeNode node = new TreeNode();
                        // Nodes named with the system-template literal start checked; the two
                        // branches build nodes the same way and differ only in the inclusion test.
                        if (o.GetValue<string>("name", string.Empty) == "系统模板")
                        {
                            node.IsChecked = true;
                        }
                        node.Text = o.GetValue<string>("name", string.Empty);
                        node.Data = o;
                        tc.Add(node);
                        node.UpdateChildNodes(GetChildNode(o.GetValue<string>("typeid", string.Empty), list));
                    }
                }
                else if (o.GetValue<string>("etypeid", string.Empty) == UserInfo.UserID || UserInfo.UserID == "00001") //不是分享的节点
                {
                    if (o.GetValue<string>("parenttypeid", string.Empty) == parid)
                    {
                        TreeNode node = new TreeNode();
                        if (o.GetValue<string>("name", string.Empty) == "系统模板")
                        {
                            node.IsChecked = true;
                        }
                        node.Text = o.GetValue<string>("name", string.Empty);
                        node.Data = o;
                        tc.Add(node);
                        node.UpdateChildNodes(GetChildNode(o.GetValue<string>("typeid", string.Empty), list));
                    }
                }
            }

            return tc;
        }

        /// <summary>
        /// Walks up from tr's parent until a node whose data has parenttypeid root, and returns it;
        /// tr itself is never returned, even when it is a root. Each ancestor must hold a
        /// HashObject in Data, and a root must lie above tr, or the walk hits a null.
        /// </summary>
        private TreeNode GetRootNode(TreeNode tr)
        {
            TreeNode tn = new TreeNode();

            tn = tr.ParentNode;
            HashObject currentobj = tn.Data as HashObject;
            if (currentobj.GetValue<string>("parenttypeid", string.Empty) == "root")
            {
                return tn;
            }
            else
            {
                return GetRootNode(tn);
            }
        }

        /// <summary>
        /// Counts the rows the grid now holds via SaveData and enables all five row buttons only
        /// when there is at least one.
        /// </summary>
        private void setBtnState()
        {
            IList ilist = Form.grid.SaveData();
            if (ilist.Count > 0)
            {
                Form.btnDelete.IsEnabled = Form.btnEdit.IsEnabled
                    = Form.btnOpen.IsEnabled = Form.btnShare.IsEnabled = Form.btnQxShare.IsEnabled = true;
            }
            else
            {
                Form.btnDelete.IsEnabled = Form.btnEdit.IsEnabled
                    = Form.btnOpen.IsEnabled = Form.btnShare.IsEnabled = Form.btnQxShare.IsEnabled = false;
            }
        }

        
        /// <summary>
        /// The selected node's typeid picks the column set: a typeid starting with 00001 shows
        /// year, period and not-posted columns and hides the date range, and any other prefix does
        /// the reverse. typeid must be at least five characters, since Substring(0, 5) is taken
        /// without a length check.
        /// </summary>
        public void doTreeViewChange(object sender, EventArgs e)
        {
            TreeNode node = Form.tree.SelectedNode;
            if (node == null)
            {
                Form.btnDelete.IsEnabled = Form.btnEdit.IsEnabled
                    = Form.btnOpen.IsEnabled = Form.btnShare.IsEnabled = Form.btnQxShare.IsEnabled = false;
            }
            else
            {
                HashObject currentobj = node.Data as HashObject;
                if (currentobj.GetValue<string>("typeid").Substring(0, 5) == "00001")
                {
                    Form.grid.FindColumn("begindate").IsVisible = false;
                    Form.grid.FindColumn("enddate").IsVisible = false;
                    Form.grid.FindColumn("fyear").IsVisible = true;
                    Form.grid.FindColumn("fperiod").IsVisible = true;
                    Form.grid.FindColumn("isshownotpost").IsVisible = true;

                }
                else
                {
                    Form.grid.FindColumn("begindate").IsVisible = true;
                    Form.grid.FindColumn("enddate").IsVisible = true;
                    Form.grid.FindColumn("fyear").IsVisible = false;
                    Form.grid.FindColumn("fperiod").IsVisible = false;
                    Form.grid.FindColumn("isshownotpost").IsVisible = false;
                }

                // Buttons are set once from the rows still shown, then again in the refresh
                // callback once the grid holds the rows for the new category, whose HashObject is
                // the query parameter.
                setBtnState();
                Form.grid.Pager.Refresh(currentobj, () =>
                {
                    setBtnState();
                });
            }
        }

        

        /// <summary>
        /// A row click does the same as the open button.
        /// </summary>
        public void doRowClick(object sender, EventArgs e)
        {
            this.doOpen(sender, e);
        } 

        /// <summary>
        /// Looks up the report ID by the selected node's trimmed text and opens a query-input
        /// dialog chosen by template category. A node must be selected, since its Text is read
        /// before the service call.
        /// </summary>
        public void doQuery(object sender, EventArgs e)
        {
            TreeNode selectNode = Form.tree.SelectedNode;
            Service.GetReportID(selectNode.Text.Trim(), delegate(IHashObject data)
            {
                // The more specific case, no data for a node under parent 0000100002, is checked
                // before the general null check.
                UIUtils.CheckError(data == null && (selectNode.Data as HashObject).GetValue<string>("parenttypeid", string.Empty) == "0000100002", "不能查询报表，此报表的模板已被删除！");
                UIUtils.CheckError(data == null, "请在左边树上，选择需要查询的报表模板！");

                PageAction chuo;

                // The first five characters of templecategoryid pick the dialog: 00002 opens the
                // business-condition input, 00003 the bill query input, any other prefix the
                // general query input.
                if (data.GetValue<string>("templecategoryid").Substring(0, 5) == "00002")
                    chuo = ObjectFactory.Create<PageAction>(typeof(UFO_BusinessConditionAction)); //综合查询
                else if (data.GetValue<string>("templecategoryid").Substring(0, 5) == "00003")
                    chuo = ObjectFactory.Create<PageAction>(typeof(UFOBillQueryInputAction)); //单据
                else
                    chuo = ObjectFactory.Create<PageAction>(typeof(UFOQueryInputAction));

                chuo.PageParams["templeID"] = data["id"];
                chuo.PageParams["templeName"] = selectNode.Text;
                chuo.PageParams["templecategoryID"] = data["templecategoryid"];
                chuo.PageParams["actionType"] = "query";
                chuo.ExecuteModal();
            });
        }

        /// <summary>
        /// Opens the selected report in an MDI page, copying its template, period and filter fields
        /// into the page parameters with fixed values for f, actionType and parid. A row must be
        /// selected, since SelectedRowData is indexed without a null check.
        /// </summary>
        public void doOpen(object sender, EventArgs e)
        {
            IHashObject selectObject = Form.grid.SelectedRowData;
            PageAction chuo = ObjectFactory.Create<PageAction>(typeof(UFOPageAction));
            chuo.PageParams["templeID"] = selectObject["id"];
            chuo.PageParams["templeName"] = selectObject["templename"];
            chuo.PageParams["createetypeid"] = selectObject["createetypeid"];
            chuo.PageParams["classid"] = selectObject["classid"];
            chuo.PageParams["stypeid"] = selectObject["stypeid"];
            chuo.PageParams["shownotpost"] = selectObject["shownotpost"];
            chuo.PageParams["fyear"] = selectObject["fyear"];
            chuo.PageParams["fperiod"] = selectObject["fperiod"];
            chuo.PageParams["begindate"] = selectObject["begindate"];
            chuo.PageParams["enddate"] = selectObject["enddate"];
            chuo.PageParams["templecategoryID"] = selectObject["templecategoryid"];
            chuo.PageParams["f"] = "go";
            chuo.PageParams["actionType"] = "query";
            chuo.PageParams["parid"] = "00000";
            chuo.ExecuteMDI();
        }

        /// <summary>
        /// Delete is allowed only to the report's creator, compared against the trimmed current
        /// user ID, or to user 00001. After confirmation the report is deleted by its integer id;
        /// the grid is refreshed only when the service returns a count above zero and the success
        /// message is closed.
        /// </summary>
        public void doDelete(object sender, EventArgs e)
        {
            IHashObject selectObject = Form.grid.SelectedRowData;
            UIUtils.CheckError(UserInfo.UserID.Trim() != selectObject["createetypeid"].ToString() && UserInfo.UserID != "00001",
                "您不是报表【" + selectObject["templename"] + "】的创建人，不能删除！");

            MessageBoxConfirm.ConfirmOk("删除后不能恢复！是否确定删除？", delegate
            {
                Service.DeleteReport(selectObject.GetValue<int>("id"), delegate(int i)
                {
                    if (i > 0)
                        MessageBox.Show("删除成功！", delegate()
                        {
                            Form.grid.Pager.Refresh(delegate
                            {
                                setBtnState();
                            });
                        });
                });
            });

        }
               

        /// <summary>
        /// Same creator check as delete; the whole selected row is copied into the info page's
        /// parameters, and after the modal is shown the grid and that page are passed to
        /// doClosedRefreshPage.
        /// </summary>
        public void doEdit(object sender, EventArgs e)
        {
            IHashObject selectObject = Form.grid.SelectedRowData;
            UIUtils.CheckError(UserInfo.UserID.Trim() != selectObject["createetypeid"].ToString() && UserInfo.UserID != "00001",
                "您不是报表【" + selectObject["templename"] + "】的创建人，不能修改！");
            PageAction chuo = ObjectFactory.Create<PageAction>(typeof(UFOReportInfoAction));
            selectObject.CopyTo(chuo.PageParams);
            chuo.ExecuteModal();
            new ActionFormEvent().doClosedRefreshPage(Form.grid, chuo);
        }

        /// <summary>
        /// Toggles sharing: a row with isshare 1 sends 0 and is unshared, any other value sends 1.
        /// On success the row is updated in place, setting isshare and the share display text and
        /// swapping which of the share and unshare buttons shows, then written back with
        /// ModifySelectedRowData instead of reloading the grid.
        /// </summary>
        public void doShare(object sender, EventArgs e)//分享
        {
            IHashObject selectObject = Form.grid.SelectedRowData;
            UIUtils.CheckError(UserInfo.UserID.Trim() != selectObject["createetypeid"].ToString() && UserInfo.UserID != "00001",
                "对不起，您不是报表【" + selectObject["templename"] + "】的创建人！");

            string msg = string.Empty;
            int isshare = 0;
            if (selectObject.GetValue<int>("isshare") == 1)
            {
                msg = "取消分享";
                isshare = 0;
            }
            else
            {
                msg = "分享";
                isshare = 1;
            }

            MessageBoxConfirm.ConfirmOk("确定" + msg + "报表【" + selectObject["templename"] + "】？", delegate
            {
                Service.ShareReport(selectObject.GetValue<int>("id"), isshare, delegate(bool suc)
                {
                    if (suc)
                    {
                        MessageBox.Show(msg + "成功！");
                        selectObject["isshare"] = isshare;
                        if (isshare == 1)
                        {
                            selectObject["share"] = "是";
                            Form.btnShare.IsVisible = false;
                            Form.btnQxShare.IsVisible = true;
                        }
                        else
                        {
                            selectObject["share"] = "否";
                            Form.btnShare.IsVisible = true;
                            Form.btnQxShare.IsVisible = false;
                        }
                        Form.grid.ModifySelectedRowData(selectObject);
                    }
                });
            });
        }

        /// <summary>
        /// Shows exactly one of the share and unshare buttons to match the selected row's isshare,
        /// and the share button when no row is selected; enabled state is reset only when a row
        /// exists.
        /// </summary>
        public void doGridChange(object sender, EventArgs e)
        {
            IHashObject o = Form.grid.SelectedRowData;
            if (o == null)
            {
                Form.btnShare.IsVisible = true;
                Form.btnQxShare.IsVisible = false;
            }
            else
            {
                if (o.GetValue<int>("isshare", 0) == 1)
                {
                    Form.btnShare.IsVisible = false;
                    Form.btnQxShare.IsVisible = true;
                }
                else
                {
                    Form.btnShare.IsVisible = true;
                    Form.btnQxShare.IsVisible = false;
                }
                setBtnState();


            }


        }

        /// <summary>
        /// Fetches the category rows anew from the service, so the tree reflects current server
        /// data instead of the server-context data used at startup.
        /// </summary>
        public void doReLoad(object sender, EventArgs e)
        {
            Service.GetReportCategoryDataSource(delegate(IList treeData)
            {
                BindTree(treeData);
                // Rebinding replaces all nodes, so the default node is reselected and the grid
                // refreshed directly; the tree does not raise Loaded again.
                tree_Loaded(Form.tree, null);
            });
        }
    }
}
