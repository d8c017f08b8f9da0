/*
 * Drives a per-employee profit detail report page. doStat checks the start and end date pickers,
 * and only when both pass it posts the form's saved values as the grid pager's query, so the grid
 * reloads. doShowBill opens the voucher behind the selected grid row. Row rendering is handed to a
 * shared traveler. CreateForm loads the page from its GAML layout.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows;
using CarpaServer.Account.Proxy;
using Galbenia.Windows;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Account {
    public class EmployeeProfitReportForDetailAction : PageAction<EmployeeProfitReportForDetailForm, EmployeeProfitReportForDetailServiceProxy> {

        //********************server************************************
        public override void Initialize() {
            base.Initialize();
        }

        //********************client***********************************
        internal void doStat(object sender, EventArgs e) {
            
            // The start date is checked first, then the end date, and then the two are compared
            // after Convert.ToDateTime. Equal dates pass, and no query is sent until all three
            // checks pass.
            if (Form.startdate.Value == null) {
                MessageBox.Show("请正确设置开始日期！");
            }
            else if (Form.enddate.Value == null) {
                MessageBox.Show("请正确设置结束日期！");
            }
            else if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value)) {
                MessageBox.Show("开始日期不能大于结束日期！");
            }
            else {
                IHashObject obj = Form.SaveData();
                Form.grid.Pager.Refresh(obj);
            }
        }

        internal void doShowBill(object sender, EventArgs e) {

            IHashObject obj = Form.grid.SelectedRowData;//取得Grid当前行的值
            if (obj == null) return;
            if (obj == null) return;

            // vchcode is unboxed with a direct cast, so the row must hold an int under that key.
            // vchtype is passed as text to the shared bill viewer.
            string vchtype = obj["vchtype"].ToString();
            var vchcode = (int)obj["vchcode"];
            vch.VchUtils_OperateBill.ShowBill(vchtype, vchcode);


        }
        //移动或弹出提示信息，区分年月日
        internal void doRowRendering(object sender, DataGridRowRenderingEventArgs e) {

            (new ShowRowRenderingTraveler()).ShowRowRendering(sender, e);
        }

        public EmployeeProfitReportForDetailAction(EmployeeProfitReportForDetailForm form) : base(form) { }

        public EmployeeProfitReportForDetailAction() { }

        protected override EmployeeProfitReportForDetailForm CreateForm() {
            return GamlReader.LoadForm<EmployeeProfitReportForDetailForm>("Account/EmployeeProfitReportForDetail.gaml");
        }
    }
}
