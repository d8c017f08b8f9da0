/*
 * Handles the audit list page. The batch audit, reject and reverse audit handlers each read the
 * selected grid rows and check each row's billstate text. They build one HashObject per row
 * carrying billnumberid, updatetype and billstate, and send the whole list in a single
 * Service.Audit call. The callback reports success or failure, and on success it refreshes the
 * grid pager so the new states show. The pager refresh handler goes through LIMIT_APIAudit_BASE
 * instead of the service.
 */
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Net;
using CarpaServer.APIBill.Proxy;
using CarpaClient.CreateMenu;

namespace CarpaClient.APIBill {
    /// <summary>
    /// API_BillAuditListAction
    /// </summary>
    public class API_BillAuditListAction : PageAction<API_BillAuditListForm, API_BillAuditListServiceProxy> {
        public override void Initialize() {
            base.Initialize();
        }
		
        /// <summary>
        /// 批量审核
        /// </summary>
        internal void doBatchAudit(object sender, System.EventArgs e) {
            // Nothing happens when no row is selected, so Audit is never called with an empty
            // list.
            var check = this.Form.grid.SelectedItems;
            if(check.Count == 0) { return; }
            var items = new HashObjectList();
            foreach(IHashObject item in check){
                var i = new HashObject();
                if(item.GetValue<string>("billstate") != "未审核"){
                    Galbenia.Windows.Common.UIUtils.CheckError(true, "只能审核【未审核】状态下的数据，请重试！");
                }
                else{
                    // Only 未审核 (unaudited) rows get a payload, and batch audit sends updatetype 1
                    // and billstate 1 for each of them.
                    i["billnumberid"] = item.GetValue<string>("billnumberid");
                    i["updatetype"] = 1;
                    i["billstate"] = 1;
                }
                items.Add(i);
            }
            // Audit is asynchronous: the delegate runs when the server replies, and the pager is
            // refreshed only on a true result.
            this.Service.Audit(items, delegate(bool result){
                if(result) {
                    MessageBox.Show("批量审核成功！");
                    this.Form.grid.Pager.Refresh();
                }
                else MessageBox.Show("批量审核失败！");
            });
        }

        internal void doGridPagerRefresh(object sender, System.EventArgs e) {
           	// Rather than reloading through the service, the refresh hands the current form to a
           	// new LIMIT_APIAudit_BASE and runs its ExecuteCreatPage.
           	LIMIT_APIAudit_BASE limit=new LIMIT_APIAudit_BASE();
		    limit._Form = this.Form;
		    limit.ExecuteCreatPage();
        }

        /// <summary>
        /// 拒绝
        /// </summary>
        internal void doAuditReject(object sender, System.EventArgs e) {
            var check = this.Form.grid.SelectedItems;
            if(check.Count == 0) { return; }
            var items = new HashObjectList();
            foreach(IHashObject item in check){
                var i = new HashObject();
                if(item.GetValue<string>("billstate") != "未审核"){
                    Galbenia.Windows.Common.UIUtils.CheckError(true, "只能审核拒绝【未审核】状态下的数据，请重试！");
                }
                else{
                    // Reject uses updatetype 2 and billstate 2, so for two selected unaudited rows
                    // the list holds two objects, each with those values.
                    i["billnumberid"] = item.GetValue<string>("billnumberid");
                    i["updatetype"] = 2;
                    i["billstate"] = 2;
                }
                items.Add(i);
            }
            this.Service.Audit(items, delegate(bool result){
                if(result) {
                    MessageBox.Show("审核拒绝成功！");
                    this.Form.grid.Pager.Refresh();
                }
                else MessageBox.Show("审核拒绝失败！");
            });
        }

        /// <summary>
        /// 反审核
        /// </summary>
        internal void doInverse(object sender, System.EventArgs e) {
            var check = this.Form.grid.SelectedItems;
            if(check.Count == 0) { return; }
            var items = new HashObjectList();
            foreach(IHashObject item in check){
                var i = new HashObject();
                if(item.GetValue<string>("billstate") != "已审核"){
                    Galbenia.Windows.Common.UIUtils.CheckError(true, "只能反审核【已审核】状态下的数据，请重试！");
                }
                else{
                    // Reverse audit is the mirror case: it accepts only 已审核 (audited) rows and
                    // sends updatetype 3 with billstate 0.
                    i["billnumberid"] = item.GetValue<string>("billnumberid");
                    i["updatetype"] = 3;
                    i["billstate"] = 0;
                }
                items.Add(i);
            }
            this.Service.Audit(items, delegate(bool result){
                if(result) {
                    MessageBox.Show("反审核成功！");
                    this.Form.grid.Pager.Refresh();
                }
                else MessageBox.Show("反审核失败！");
            });
        }

        internal void doCheckBox(object sender, ColumnChangeEventArgs e) {
        }

        public API_BillAuditListAction(API_BillAuditListForm form) : base(form) { }

        public API_BillAuditListAction() { }

        protected override CarpaClient.APIBill.API_BillAuditListForm CreateForm() {
            // Loads the form from the gaml layout at this relative path.
            return GamlReader.LoadForm<CarpaClient.APIBill.API_BillAuditListForm>("APIBill/API_BillAuditList.gaml");
        }
    }
}
