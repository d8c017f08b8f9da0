// Written after its form's handlers (accountManageForm.designer.cs), 005's accountManageService through accountManageServiceProxy, and the tray pages beside it (TrusteeshipModelAction, accountYunManageAction).
using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.Tray;
using CarpaServer.Tray.Proxy;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace SelneFen.Tray
{
    /// <summary>
    /// 账套管理(托盘)：账套列表(帐套名 tname、数据库 dataname、编号、名称、隐藏、激活、显示顺序、版本、
    /// 启用状态)，新建、修改、删除、激活、启用、隐藏/显示、上移下移、升级数据库、报表服务器设置
    /// </summary>
    public class accountManageAction : PageAction<accountManageForm, accountManageServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            bindDataSource(0);
        }

        /// <summary>
        /// 重新读取账套列表，并选中 rowIndex 行
        /// </summary>
        void bindDataSource(int rowIndex)
        {
            Service.GetAccount(string.Empty, delegate(IList list)
            {
                Form.gridata.DataSource = null;
                Form.gridata.DataSource = list;
                if (rowIndex >= 0 && rowIndex < Form.gridata.RecordCount) Form.gridata.SelectedRowIndex = rowIndex;
            });
        }

        /// <summary>
        /// 选中行的版本显示在版本栏；第一行不能上移，最后一行不能下移，已启用的账套不能再启用
        /// </summary>
        internal void doSelectionRow(object sender, EventArgs e)
        {
            IHashObject row = Form.gridata.SelectedRowData;
            if (row == null) return;
            int index = Form.gridata.SelectedRowIndex;
            Form.EditonLabel.Text = row.GetValue<string>("editon", string.Empty);
            Form.btnUpRemove.IsEnabled = index > 0;
            Form.btnDownRemove.IsEnabled = index < Form.gridata.RecordCount - 1;
            Form.btnIsInvocation.IsEnabled = row.GetValue<string>("isinvocation", string.Empty) != "1";
        }

        /// <summary>
        /// 隐藏的账套标出底色(同托管模式的账套列表)
        /// </summary>
        internal void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject row = (IHashObject)e.RowData;
            e.BackColor = row != null && row.GetValue<string>("display") == "隐藏" ? "#68be2a" : "";
        }

        /// <summary>
        /// 新建演示账套
        /// </summary>
        internal void doAddDemo(object sender, EventArgs e)
        {
            AddAccount(true);
        }

        /// <summary>
        /// 新建账套
        /// </summary>
        internal void doAdd(object sender, EventArgs e)
        {
            AddAccount(false);
        }

        /// <summary>
        /// 新建账套页，显示顺序排在列表最后；关闭后重读列表
        /// </summary>
        void AddAccount(bool demo)
        {
            int disporder = 0;
            foreach (IHashObject row in Form.gridata.SaveData())
            {
                disporder = System.Math.Max(disporder, row.GetValue<int>("disporder", 0));
            }
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AddAccountAction));
            action.PageParams["demo"] = demo;
            action.PageParams["disporder"] = (disporder + 1).ToString();
            action.Form.Closed += (s, a) => bindDataSource(Form.gridata.SelectedRowIndex);
            action.ExecuteModal();
        }

        /// <summary>
        /// 删除选中的账套(标为已删除)
        /// </summary>
        internal void doDel(object sender, EventArgs e)
        {
            IHashObject row = Form.gridata.SelectedRowData;
            if (row == null) return;
            int index = Form.gridata.SelectedRowIndex;
            MessageBox.Confirm("确定要删除该数据?", (bool ok) =>
            {
                if (!ok) return;
                Service.delAccount(row, delegate(bool result)
                {
                    if (result) bindDataSource(index > 0 ? index - 1 : 0);
                });
            });
        }

        /// <summary>
        /// 激活或取消激活选中的账套
        /// </summary>
        internal void doActived(object sender, EventArgs e)
        {
            IHashObject row = Form.gridata.SelectedRowData;
            if (row == null) return;
            int index = Form.gridata.SelectedRowIndex;
            Service.ModflyActived(row, delegate(bool result)
            {
                if (result) bindDataSource(index);
            });
        }

        /// <summary>
        /// 修改选中的账套；关闭后重读列表
        /// </summary>
        internal void doModfly(object sender, EventArgs e)
        {
            IHashObject row = Form.gridata.SelectedRowData;
            if (row == null) return;
            int index = Form.gridata.SelectedRowIndex;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ModflyAccountAction));
            action.PageParams = row;
            action.Form.Closed += (s, a) => bindDataSource(index);
            action.ExecuteModal();
        }

        /// <summary>
        /// 启用选中的账套
        /// </summary>
        internal void doInvocation(object sender, EventArgs e)
        {
            IHashObject row = Form.gridata.SelectedRowData;
            if (row == null) return;
            int index = Form.gridata.SelectedRowIndex;
            Service.doInvocation(row, delegate(int result)
            {
                bindDataSource(index);
            });
        }

        /// <summary>
        /// 隐藏或显示选中的账套
        /// </summary>
        internal void doDisplay(object sender, EventArgs e)
        {
            IHashObject row = Form.gridata.SelectedRowData;
            if (row == null) return;
            int index = Form.gridata.SelectedRowIndex;
            Service.DisplayAccount(row, delegate(bool result)
            {
                if (result) bindDataSource(index);
            });
        }

        /// <summary>
        /// 升级选中账套的数据库：先备份，再执行升级脚本，成功后补上系统数据；失败时清掉升级脚本
        /// </summary>
        internal void beforedoUpgradeDatabase(object sender, EventArgs e)
        {
            IHashObject row = Form.gridata.SelectedRowData;
            if (row == null) return;
            int index = Form.gridata.SelectedRowIndex;
            string dataname = row.GetValue<string>("dataname", string.Empty);
            Service.ShowWaiting(Form);
            Service.backupData(dataname, delegate(string backup)
            {
                Service.UpDateDatabase(row, delegate(int code)
                {
                    if (code != 0)
                    {
                        Service.deletesql();
                        return;
                    }
                    Service.UpDatesysdata(dataname, delegate(bool result)
                    {
                        bindDataSource(index);
                    });
                });
            });
        }

        /// <summary>
        /// 选中的账套与上一行交换显示顺序
        /// </summary>
        internal void doUpRemove(object sender, EventArgs e)
        {
            int index = Form.gridata.SelectedRowIndex;
            if (index <= 0 || Form.gridata.SelectedRowData == null) return;
            Service.UpRemove(Form.gridata.SelectedRowData, Form.gridata.GetRowData(index - 1), delegate(bool result)
            {
                if (result) bindDataSource(index - 1);
            });
        }

        /// <summary>
        /// 选中的账套与下一行交换显示顺序
        /// </summary>
        internal void doDownRemove(object sender, EventArgs e)
        {
            int index = Form.gridata.SelectedRowIndex;
            if (index < 0 || index >= Form.gridata.RecordCount - 1 || Form.gridata.SelectedRowData == null) return;
            Service.DownRemove(Form.gridata.SelectedRowData, Form.gridata.GetRowData(index + 1), delegate(bool result)
            {
                if (result) bindDataSource(index + 1);
            });
        }

        /// <summary>
        /// 选中账套的报表服务器设置
        /// </summary>
        internal void SetReportServer(object sender, EventArgs e)
        {
            IHashObject row = Form.gridata.SelectedRowData;
            if (row == null) return;
            ReportServerAction action = ObjectFactory.Create<ReportServerAction>(typeof(ReportServerAction));
            action.PageParams["curdb"] = row.GetValue<string>("dataname", string.Empty);
            action.Db = row.GetValue<string>("dataname", string.Empty);
            action.ExecuteModal();
        }

        public accountManageAction(accountManageForm form)
            : base(form)
        {
        }

        public accountManageAction()
        {
        }

        protected override accountManageForm CreateForm()
        {
            return GamlReader.LoadForm<accountManageForm>("Tray/accountManage.gaml");
        }
    }
}
