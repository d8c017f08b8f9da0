// Written after AccountingPeriodAssistAction (an account's opening rows saved through the page's proxy, 保存成功 then DoOk),
// AccountPeriodCGInsertService (the "list" and "total" it serves, SaveStock after IsHasStockData) and the forms
// AccountPeriodCGInsertForm and AccountPeriodAssetsInsertForm, whose common handlers are here.
using System;
using System.Collections;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Utils;

namespace CarpaClient.Service
{
    /// <summary>
    /// 科目期初的引入页（往来/存货、固定资产），从科目期初的引入按钮打开：表格列出服务器按科目取来的数据（"list"），
    /// 标签显示本币合计（"total"），保存后关闭，科目期初随之刷新。各页的视图与保存方式是成员。
    /// </summary>
    public abstract class AccountPeriodInsertBaseAction<TForm, TProxy> : PageAction<TForm, TProxy>
        where TForm : Form
        where TProxy : PageServiceProxy
    {
        private XWGrid grid;
        private Label insertLable;
        private decimal total;

        protected AccountPeriodInsertBaseAction(TForm form)
            : base(form)
        {
        }

        protected AccountPeriodInsertBaseAction()
        {
        }

        /// <summary>
        /// 页面的视图
        /// </summary>
        protected abstract string FormUrl { get; }

        protected override TForm CreateForm()
        {
            return GamlReader.LoadForm<TForm>(FormUrl);
        }

        /// <summary>
        /// 表格（两页的视图都名为 grid）
        /// </summary>
        protected XWGrid Grid
        {
            get { return grid; }
        }

        /// <summary>
        /// 当前的本币合计
        /// </summary>
        protected decimal Total
        {
            get { return total; }
        }

        protected bool IsSelf
        {
            get { return PageParams.GetValue<bool>("isSelf", true); }
        }

        public override void Initialize()
        {
            base.Initialize();
            grid = Form.GetControl<XWGrid>("grid");
            insertLable = Form.GetControl<Label>("InsertLable");
            grid.DataSource = ServerContext["list"] as IList;
            IHashObject serverTotal = ServerContext["total"] as IHashObject;
            if (serverTotal != null)
                ShowTotal(serverTotal.GetValue<decimal>("total", 0));
            else
                ChangeTotal(null);
        }

        private void ShowTotal(decimal value)
        {
            total = value;
            insertLable.Text = total.ToTotalDisplay();
        }

        /// <summary>
        /// 按表格中的行重算合计；deleting 是正要删除的行，不计入。
        /// </summary>
        protected void ChangeTotal(IHashObject deleting)
        {
            decimal sum = 0;
            foreach (IHashObject row in grid.SaveData())
            {
                if (!object.ReferenceEquals(row, deleting))
                    sum += row.GetValue<decimal>("total", 0);
            }
            ShowTotal(sum);
        }

        /// <summary>
        /// 空行不能编辑：只能改服务器取来的行。
        /// </summary>
        public void doDisableNullRow(object sender, DataGridCellBeginEditEventArgs e)
        {
            if (e.RowData == null || e.RowData.Count == 0)
                e.Cancel = true;
        }

        /// <summary>
        /// 删除列删除一行：合计去掉这一行。
        /// </summary>
        public void doChangetotal(object sender, RowDeleteColumnClickEventArgs e)
        {
            ChangeTotal(e.RowData);
        }

        /// <summary>
        /// 表格已无数据时清除本科目的引入数据（SaveNull），否则按本页的方式保存。
        /// </summary>
        public void doSave(object sender, EventArgs e)
        {
            IList list = grid.SaveData();
            if (list.Count == 0)
                SaveNull(PageParams, Saved);
            else
                Save(list, Saved);
        }

        protected abstract void SaveNull(IHashObject par, WebServiceSucceedEventHandler<bool> onSaved);

        protected abstract void Save(IList list, WebServiceSucceedEventHandler<bool> onSaved);

        /// <summary>
        /// 只有一个合计的科目（存货、固定资产）：先查本期是否已有期初（hasdata），再把合计存为期初。
        /// </summary>
        protected void SaveTotal(Action<IHashObject, WebServiceSucceedEventHandler<bool>> hasData, Action<IHashObject, WebServiceSucceedEventHandler<bool>> saveTotal, WebServiceSucceedEventHandler<bool> onSaved)
        {
            IHashObject o = PageParams.Clone();
            o["fyear"] = PageParams.GetValue<string>("year");
            o["fperiod"] = PageParams.GetValue<int>("month");
            o["total"] = total;
            hasData(o, delegate(bool has)
            {
                o["hasdata"] = has ? "1" : "0";
                saveTotal(o, onSaved);
            });
        }

        private void Saved(bool result)
        {
            if (result)
                MessageBox.Show("保存成功！", () => Form.DoOk());
            else
                MessageBox.Show("保存失败！");
        }
    }
}
