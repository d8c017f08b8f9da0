/*
 * Lists projects in a grid and lets the user add, edit, delete or pick one as the master project.
 * Add and edit open AddProjectAction as a modal page; edit passes it the selected row. Delete and
 * set-master call the service with a projid. The grid pager is refreshed after each change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows.Resources;
using Galbenia.Windows.Controls.Primitives;
using CarpaServer;
using System.Data;
using Carpa;
using CarpaClient.Selector;
using CarpaClient.Service;
using CarpaServer.Service.Proxy;
using Carpa.Net;

namespace CarpaClient.Service
{
    public class ProjectManagementAction : PageAction<ProjectManagementForm, ProjectManagementServiceProxy>
    {
        public ProjectManagementAction(ProjectManagementForm form)
            : base(form)
        {
        }

        public ProjectManagementAction()
        {
        }

        protected override ProjectManagementForm CreateForm()
        {
            // The form layout is read from the gaml resource at this path rather than built in
            // code.
            return GamlReader.LoadForm<ProjectManagementForm>("Service/ProjectManagement.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }
        internal void btnAddProj(object sender, EventArgs e)
        {
            PageAction page = new AddProjectAction();
            page.ExecuteModal();
            Form form = page.Form;
            // When the add page's form raises Ok, the project grid reloads so the new project
            // shows up.
            form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>(delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                base.Form.grid.Pager.Refresh();
            });
        }
        internal void btnModifyProj(object sender, EventArgs e)
        {
            IHashObject rowselecteddata = base.Form.grid.SelectedRowData;
            // A selected row carrying a projid is required; with no selection, or a row without
            // projid, the click does nothing.
            if (null != rowselecteddata && null != rowselecteddata["projid"])
            {
                PageAction page = new AddProjectAction();
                // The whole selected row becomes the page's PageParams, so AddProjectAction
                // receives the existing project's values.
                page.PageParams = rowselecteddata;
                page.ExecuteModal();
                Form form = page.Form;
                form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>(delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
                {
                    base.Form.grid.Pager.Refresh();
                });
            }
        }
        internal void btnDeleteProj(object sender, EventArgs e)
        {
            IHashObject rowselecteddata = base.Form.grid.SelectedRowData;
            if (null != rowselecteddata && null != rowselecteddata["projid"])
            {
                // The callback runs when the delete returns, showing the "project deleted" alert
                // and then reloading the grid.
                base.Service.DeleteInfo(Convert.ToString(rowselecteddata["projid"]), delegate()
                {
                    UIUtils.CheckAlert(true, "方案删除成功");
                    base.Form.grid.Pager.Refresh();
                });
            };
        }

        internal void btnOK(object sender, EventArgs e)
        {
            // Rows whose "flag" is true are counted, and a row with no flag counts as true; projid
            // keeps the id of the last counted row.
            IList results = base.Form.grid.SaveData();
            int count = 0;
            string projid = string.Empty;
            foreach (IHashObject result in results)
            {
                if (result.GetValue<bool>("flag", true))
                {
                    projid = result.GetValue<string>("projid");
                    count++;
                }
                // The check runs after every row, so the loop stops at the second flagged row. For
                // example, flags [true, false, true] reach count 2 on the third row, show the
                // message and never call the service.
                if (count > 1)
                {
                    Galbenia.Windows.Common.MessageBox.Show("查询方案只能选择一个!");
                    return;
                }
            }
            // If no row is flagged, projid is still string.Empty when it is sent.
            base.Service.SetMasterProject(projid, delegate(bool isSuccess)
            {
                if (isSuccess) Galbenia.Windows.Common.MessageBox.Show("设置成功");
                else
                    Galbenia.Windows.Common.MessageBox.Show("设置失败");
                // The grid reloads after either result so the master mark reflects the server.
                base.Form.grid.Pager.Refresh();
            });

        }
    }
}
