/*
 * Lists generated scale interface files, or, when opened with the page parameter show set to tmpl,
 * the scale template configurations, with Initialize switching title, buttons and visible grid
 * columns for that mode. The same show check in DownBalanceInterface decides whether the button
 * opens the selected template in the config page or saves the row's text file. Creating and
 * deleting go through the service proxy, while config and template pages open modally and the grid
 * is refreshed through doClosedRefreshPage. doTemplate opens another instance of this same action
 * in tmpl mode.
 */
using System;
using System.Windows;
using Galbenia.Common;
using Carpa.Collections;
using Carpa.Net;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using CarpaServer.Vch.Proxy;
using System.Windows.Browser;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Vch
{
    /// 电子秤接口action类	
    public class BalanceInterfaceListAction : PageAction<BalanceInterfaceListForm, BalanceInterfaceListServiceProxy>
    {
        /// 初始化
        public override void Initialize()
        {
            base.Initialize();
            // Any value other than tmpl, including a missing parameter, keeps the file-list layout
            // from the gaml.
            if (this.PageParams.GetValue<String>("show", "") == ("tmpl"))
            {
                this.Form.Title = "电子秤模板配置";
                this.Form.lbl.Text = ("电子秤模板配置");
                this.Form.btnDelete.Text = ("删除配置");
                this.Form.btnUpdate.IsVisible = true;
                this.Form.btnTemple.IsVisible = false;
                this.Form.btnCreate.IsVisible = true;
                this.Form.btnDown.IsVisible = false;
                this.Form.btnCancel.IsVisible = true;
                this.Form.hpBtn.HAlign = HorizontalAlignment.Center;
                this.Form.grid.Columns["templename"].IsVisible = true;
                this.Form.grid.Columns["templetime"].IsVisible = true;
                this.Form.grid.Columns["templeuser"].IsVisible = true;
                this.Form.grid.Columns["filename"].IsVisible = false;
                this.Form.grid.Columns["filesize"].IsVisible = false;
                this.Form.grid.Columns["username"].IsVisible = false;
                this.Form.grid.Columns["createtime"].IsVisible = false;
            }
        }

        /// 生成账面接口文件
        public void AddBalanceInterface(object sender, EventArgs e)
        {
            IHashObject data = this.Form.grid.SelectedRowData;
            // Returns silently with no selected row; DoOk runs only after the service call
            // succeeds and the message box is closed.
            if (data == null) return;
            Service.CreateBalanceInterface(data["id"].ToString(),
                new WebServiceSucceedEventHandler(() =>
                {
                    MessageBox.Show("生成接口文件成功！", new MessageBoxShowClosedHandler(() =>
                    {
                        this.Form.DoOk();

                    }));
                }));
        }
        /// 下发账面接口
        public void DownBalanceInterface(object sender, EventArgs e)
        {
            IHashObject data = this.Form.grid.SelectedRowData;
            if (data == null) return;
            // In tmpl mode this opens the selected template in BalanceCofigAction; otherwise it
            // saves the text file under ~/AccountData named after the row's filename.
            if (this.PageParams.GetValue<String>("show", "") == ("tmpl"))
            {
                PageAction ation = ObjectFactory.Create<PageAction>(typeof(BalanceCofigAction));
                ation.PageParams["id"] = data["id"];
                ation.ExecuteModal();
                new ActionFormEvent().doClosedRefreshPage(this.Form.grid, ation);
            }
            else
            {
                //生成文件
                String fileName = "~/AccountData/" + data["filename"].ToString() + ".txt";//文件名称

                XWSaveFileDialog dialog = new XWSaveFileDialog();
                dialog.SaveFile(this.Form, fileName);
            }
        }

        /// 删除账面文档
        public void DeteBalanceInterface(object sender, EventArgs e)
        {
            IHashObject data = this.Form.grid.SelectedRowData;
            // The row index is captured before the call so the success callback removes that row
            // from the grid without reloading it.
            int index = Convert.ToInt32(this.Form.grid.SelectedRowIndex);
            if (data == null) return;
            Service.DeteBalanceInterface(data["id"].ToString(), new WebServiceSucceedEventHandler(() => {

                MessageBox.Show("该记录已成功删除", new MessageBoxShowClosedHandler(() =>
                {
                    this.Form.grid.DeleteRow(index);
                }));

            }));
        }

        /// 接口设置
        public void doConfig(object sender, EventArgs e)
        {
            // Opens the config page without an id, unlike doUpdate and the tmpl branch of
            // DownBalanceInterface, which pass the selected row's id.
            PageAction ation = ObjectFactory.Create<PageAction>(typeof(BalanceCofigAction));
            ation.ExecuteModal();
            new ActionFormEvent().doClosedRefreshPage(this.Form.grid, ation);
        }

        /// 电子秤模板配置
        public void doTemplate(object sender, EventArgs e)
        {
            // Opens this same action type modally with show set to tmpl, so its Initialize applies
            // the template layout.
            PageAction ation = ObjectFactory.Create<PageAction>(typeof(BalanceInterfaceListAction));
            ation.PageParams["show"] = "tmpl";
            ation.ExecuteModal();
            new ActionFormEvent().doClosedRefreshPage(this.Form.grid, ation);
        }
        #region 辅助方法
        /// 构造函数
        public BalanceInterfaceListAction(BalanceInterfaceListForm form) : base(form) { }
        /// 构造函数
        public BalanceInterfaceListAction() { }
        /// 创建主窗口
        protected override BalanceInterfaceListForm CreateForm()
        {
            BalanceInterfaceListForm form = GamlReader.LoadForm<BalanceInterfaceListForm>("Vch/BalanceInterfaceList.gaml");

            return form;
        }
        /// 修改模板配置
        public void doUpdate(object sender, EventArgs e)
        {
            IHashObject data = this.Form.grid.SelectedRowData;
            int index = Convert.ToInt32(this.Form.grid.SelectedRowIndex);
            if (data == null) return;
            // Does the same as the tmpl branch of DownBalanceInterface: edits the selected
            // configuration by id and refreshes the grid after the page closes.
            PageAction ation = ObjectFactory.Create<PageAction>(typeof(BalanceCofigAction));
            ation.PageParams["id"] = data["id"];
            ation.ExecuteModal();
            new ActionFormEvent().doClosedRefreshPage(this.Form.grid, ation);
        }

    }
    #endregion
}
