/*
 * Serves a dialog for picking expense bills from a grid. Initialize fills both date boxes with the
 * current date and shows the stype panel and column only when SysData.IfSType is set. doQuery
 * sends the form's saved fields to the grid pager, and doCheckBox limits how many rows can be
 * ticked. doConfirm closes the dialog through DoOk once at least one row is selected.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Stat.Proxy;
using CommonAttribute;
using CarpaClient.Plug;
namespace CarpaClient.Stat
{
    /// <summary>
    /// 选择单据
    /// </summary>
    [ExtendMap]
    public class SelectExpenseAction : PageAction<SelectExpenseForm, SelectExpenseServiceProxy>
    {
        public SelectExpenseAction(SelectExpenseForm form)
            : base(form)
        {
        }

        public SelectExpenseAction()
        {
        }

        protected override SelectExpenseForm CreateForm()
        {
            return GamlReader.LoadForm<SelectExpenseForm>("Stat/SelectExpense.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            this.Form.startdate.Text = SysData.CruDate;
            this.Form.enddate.Text = SysData.CruDate;
            this.Form.stypePanel.IsVisible = SysData.IfSType;
            this.Form.stype.Text = PageParams.GetValue<string>("sfullname");
            this.Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;
        }

        #region Action Methods
        // 显示单据
        public void doShowBill(object sender, EventArgs e)
        {
            // The bill is opened from the grid only after this permission check; without that
            // permission, CheckError receives true together with the no-access message.
            if (!AppUtils.GetLoadBillLimit(36)) UIUtils.CheckError(true, "你没有此单据的调阅权限！");
            ShowBillTraveler ull = new ShowBillTraveler(EShowBillModel.AuditBill);
            ull.ShowBillBanlance(this.Form.grid);
        }

        public void doQuery(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(false, true);
            this.Form.grid.Pager.Refresh(data);
        }
       

        public void doCheckBox(object sender, ColumnChangeEventArgs e)
        {


            IHashObject row = Form.PageParams.Clone();
            System.Collections.IList selRows = this.Form.grid.SelectedItems;

            IHashObject data = (IHashObject)e.RowData;
            if (data.GetValue<bool>("selected"))
            {
                // The limit is checked only when a row becomes selected: with 151 rows already in
                // SelectedItems the change is cancelled and a message shown, while with 150 it is
                // allowed.
                if (selRows.Count > 150)
                {
                    e.Cancel = true;
                    MessageBox.Show("选中后单据超过了150行，请确认！");
                }
                else
                {
                }
            }
        }

        public void doConfirm(object sender, EventArgs e)
        {
            System.Collections.IList dt = this.Form.grid.SelectedItems;
            UIUtils.CheckError((dt.Count <= 0), "请选择明细！");
            Form.DoOk();
        }

         #endregion change
        #region child table actions
        #endregion
    }

}
