/*
 * Query-and-pick dialog for sale bills. Initialize shows or locks the branch and currency fields
 * from system data and page parameters, and seeds the currency. doQuery checks the dates, branch
 * and currency, builds a condition from form values plus the server's bill type, stores it in
 * PageParams and refreshes the paged grid. GetData runs the same query. doCheckSelect caps
 * ticking. doConfirm collects the ticked rows and the current row into selectedData before closing
 * with OK.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;
using MessageBox = Galbenia.Windows.Common.MessageBox;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Common {
    [CommonAttribute.ExtendMap]
    public class SelectSaleBillAction : PageAction<SelectSaleBillForm, SelectSaleBillServiceProxy> {
        public override void Initialize() {
            base.Initialize();
            Form.stypeSel.IsVisible = SysData.IfSType;

            // A missing flag defaults to "0". "1" hides the currency field. Otherwise
            // "cidisreadonly" set to "1" locks it unless foreign currency is enabled.
            if (PageParams.GetValue<string>("cidnotexist", "0") == "1")
                Form.Currency.IsVisible = false;
            else {
                if (PageParams.GetValue<string>("cidisreadonly") == "1")
                {
                    Form.Currency.IsReadOnly = !SysData.IsForeignCurrency;
                }
            }
            Form.Currency.Value = PageParams.GetValue<string>("cid");
            Form.Currency.Text = PageParams.GetValue<string>("fullname");
            // The serial field takes its filter characters from AppUtils.GetSerialFilterChars.
            string charFilter = AppUtils.GetSerialFilterChars();
            Form.serial.FilterChars = charFilter;
            
        }

        public void doQuery(object sender, EventArgs e) {
            // The dates are read straight from their controls; all other criteria come from
            // SaveData.
            var data = Form.SaveData();
            IHashObject condition = new HashObject();
            condition["strStartDate"] = Form.startDate.Value;
            condition["strEndDate"] = Form.endDate.Value;
            UIUtils.CheckError(condition["strStartDate"] == null, "请输入开始时间！");
            UIUtils.CheckError(condition["strEndDate"] == null, "请输入结束时间！");
            UIUtils.CheckError(Form.stypeSel.Text == "", "请输入分支机构！");
            UIUtils.CheckError(data["cid"] == null, "请输入币种！");
            condition["stypeiddata"] = data["stypeiddata"];
            condition["dtypeid"] = data["dtypeid"];
            condition["etypeid"] = data["etypeid"];
            condition["cid"] = data["cid"];
            condition["billcode"] = data["billcode"];
            condition["dealbtypeid"] = data["dealbtypeid"];            
            condition["btypeid"] = data["btypeid"];
            // The product criterion is the trimmed display text, not a selected id.
            condition["ptypeusercode"] = Form.ptypeFullName.Text.Trim();
            condition["serialcode"] = data["serialcode"];
            // The bill type comes from ServerContext, not from the form.
            condition["billtype"]=ServerContext["billtype"];
            // The finished condition is also copied into PageParams, so the last query's criteria
            // stay with the page parameters.
            condition.CopyTo(PageParams);
            Form.grid.Pager.Refresh(condition);
        }

        /// <summary>
        /// Empty list by default; on confirm it is replaced by the grid's ticked items.
        /// </summary>
        public IList selectedData = new HashObjectList();

        public void doConfirm(object sender, EventArgs e) {
            // Confirming with no ticked rows stops here with a message.
            UIUtils.CheckError(Form.grid.SequenceSelectedItems.Count == 0, "请先选择数据！");
            if (Form.grid.SequenceSelectedItems != null && Form.grid.SequenceSelectedItems.Count != 0) {
                selectedData = Form.grid.SequenceSelectedItems;
            }
            //当前行也加入
            if (!Form.grid.SelectedRowSelected)
                selectedData.Add(Form.grid.SelectedRowData);

            Form.DoOk();
        }

        public void doCheckSelect(Object sender, ColumnChangeEventArgs e)
        {
            // Only ticking is limited. When the ticked list already holds more than 50 entries,
            // the change is cancelled with a message.
            if ((bool)e.Value)
            {
                DataGrid grid = Form.grid;
                IList list = grid.SequenceSelectedItems;
                if (list.Count > 50)
                {
                    MessageBox.Show("只能选择最多50条记录");
                    e.Cancel = true;
                }

            }
        }

        public void GetData(object sender, EventArgs e)
        {
            // The sender and event arguments are passed as null; doQuery does not read them.
            this.doQuery(null, null);
        }

        public SelectSaleBillAction(SelectSaleBillForm form) : base(form) { }

        public SelectSaleBillAction() : base() { }


        protected override SelectSaleBillForm CreateForm() {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<SelectSaleBillForm>("Common/SelectSaleBill.gaml");

        }
    }
}
