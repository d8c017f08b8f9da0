/*
 * Lists permission templates in a paged grid, with actions to add, edit and delete. Add and edit
 * open another page action in an MDI window, passing along a copy of this page's parameters, and
 * refresh the grid's pager when that window closes. Delete asks for confirmation, calls the
 * service and refreshes the grid only on success.
 */
using System;
using System.Collections.Generic;

using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.NewOA.Proxy;
using Galbenia.Common;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Net;

namespace CarpaClient.NewOA
{
	public class BBS_ColTemplateListAction : PageAction<BBS_ColTemplateListForm,BBS_ColTemplateListServiceProxy>
	{
		public BBS_ColTemplateListAction(BBS_ColTemplateListForm form) : base(form)
		{
		}

		public BBS_ColTemplateListAction()
		{
		}

		protected override BBS_ColTemplateListForm CreateForm()
		{
			return GamlReader.LoadForm<BBS_ColTemplateListForm>("NewOA/BBS_ColTemplateList.gaml");
		}

		public override void Initialize()
		{
			base.Initialize();
		}

		public void doadd(object sender, EventArgs e)
        {
            // The parameters are cloned so that the child page can change its own copy without
            // touching this page's parameters.
            IHashObject orderObj = this.Form.PageParams.Clone();
            PageAction pageAction1 = ObjectFactory.Create<PageAction>(typeof(BBS_ColTemplateAddAction));
            orderObj.CopyTo(pageAction1.PageParams);
            pageAction1.Form.Closed += delegate(object sender1, EventArgs e1)
            {
                this.Form.grid.Pager.Refresh();
            };
            pageAction1.ExecuteMDI();
        }

        public void doedit(object sender, EventArgs e)
        {
            try
            {
                // With no row selected this is null, and reading orderObj["id"] throws the
                // NullReferenceException that the catch turns into a "no template selected"
                // message.
                IHashObject orderObj = this.Form.grid.SelectedRowData;
                IHashObject param = this.Form.PageParams.Clone();
                PageAction pageAction1 = ObjectFactory.Create<PageAction>(typeof(BBS_ColTemplateViewAction));
                param.CopyTo(pageAction1.PageParams);
                // The selected template's id and name are added on top of the copied page
                // parameters.
                pageAction1.PageParams["templateid"] = orderObj["id"];
                pageAction1.PageParams["templatename"] = orderObj["templatename"];
                pageAction1.ExecuteMDI();
                pageAction1.Form.Closed += delegate(object sender1, EventArgs e1)
                {
                    this.Form.grid.Pager.Refresh();
                };
            }
            catch (System.NullReferenceException) { MessageBox.Show("未选择模板！"); }
        }

        public void dodel(object sender, EventArgs e)
        {
            try
            {
                IHashObject row = this.Form.grid.SelectedRowData;
                // The null dereference on row, when nothing is selected, is raised here before the
                // confirm dialog opens, so the catch below handles it.
                MessageBoxConfirm.ConfirmOk("确定删除【" + row["templatename"] + "】模板吗?", delegate()
                {
                    this.Service.delTemplate(row, delegate(bool result)
                    {
                        // The service returns a bool. Only true refreshes the grid, and it does so
                        // after the success message is dismissed.
                        if (result)
                        {
                            MessageBox.Show("删除权限模板成功", delegate()
                            {
                                this.Form.grid.Pager.Refresh();
                            });
                        }
                        else
                            MessageBox.Show("删除权限模板失败");
                    });
                });
            }
            catch (System.NullReferenceException) { MessageBox.Show("未选择模板！"); }
        }
	}
}
