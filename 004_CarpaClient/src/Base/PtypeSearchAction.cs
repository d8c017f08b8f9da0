/*
 * Runs the goods search page and hands most of the editing work to a shared BaseUtilsClient. That
 * client is created in Initialize with this action as its callback target, so it must exist before
 * the grid handlers run. It calls back through FzGetPath, BaseDelete and BranchType, which forward
 * to the page's service proxy. The other handlers read the selected grid row or the pager's query
 * parameters, open a stock detail dialog, or keep the stop-date and issue-date pickers in step
 * with their checkboxes.
 */
namespace CarpaClient.Base {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using Carpa.Net;
    using Galbenia.Windows.Gaml;
    using CarpaServer.Base.Proxy;
    
    
    public class PtypeSearchAction : PageAction<PtypeSearchForm, PtypeSearchServiceProxy>, BaseIntf, BaseFzPathIntf {
        
        /// <summary>
        ///基本资料编辑通用客户端
        /// </summary>
        private BaseUtilsClient baseClient;
        
        public override void Initialize() {
            base.Initialize();
            // The client gets this action, typed through the interfaces the class implements, so
            // service calls it needs are routed back to this page's Service.
            this.baseClient = new BaseUtilsClient(this);
            // Each date picker starts enabled only if its checkbox is already checked when the
            // form loads.
            if (this.Form.chkstopdate.IsChecked) {
                this.Form.stopdate.IsEnabled = true;
            }
            if (this.Form.chkissuedate.IsChecked) {
                this.Form.issuedate.IsEnabled = true;
            }
        }
        
        /// <summary>
        /// Edits the selected goods row and does nothing when no row is selected. The row's typeid,
        /// the "P" kind and the current enabled state of the edit button are passed to the shared
        /// client, which performs the edit.
        /// </summary>
        internal void doEdit(object sender, EventArgs e) {
            IHashObject data;
            string typeid;
            bool flgEdit;
            data = this.Form.grid.SelectedRowData;
            if ((data == null)) {
                return;
            }
            typeid = data["typeid"].ToString();
            flgEdit = this.Form.btnEdit.IsEnabled;
            this.baseClient.doEdit(this.Form, "P", typeid, flgEdit, 0);
        }
        
        internal void doDelete(object sender, EventArgs e) {
            // The shared client deletes the selected grid row and is told the "Ptype" kind. It can
            // call back into BaseDelete below.
            baseClient.doDelete(this.Form.grid, "Ptype");
        }
        
        /// <summary>
        /// The values read from the form are not used. Confirmation is done entirely by doConfirm1
        /// on the form.
        /// </summary>
        internal void doConfirm(object sender, EventArgs e) {
            IHashObject retData;
            retData = Form.SaveData();
            baseClient.doConfirm1(this.Form);
        }
        
        /// <summary>
        /// Works out the parent for the path lookup. A selected row supplies its own typeid and
        /// fullname. With no selection, the pager's current typeid query parameter is used with an
        /// empty name.
        /// </summary>
        internal void doFzGetPath(object sender, EventArgs e) {
            IHashObject data;
            IHashObject pars;
            string typeid;
            string parid;
            string parname;
            data = Form.grid.SelectedRowData;
            pars = Form.grid.Pager.QueryParams;
            typeid = pars.GetValue<string>("typeid");
            parid = "";
            parname = "";
            if ((data != null)) {
                parid = data.GetValue<string>("typeid", "");
                parname = data.GetValue<string>("fullname", "");
            }
            else {
                parid = typeid;
            }
            baseClient.FzGetPath(this.Form, "P", parid, parname, "商品信息");
        }
        
        internal void doGetNoRows(object sender, DataGridGetRowNoEventArgs e) {
            GetRowNoTraveler traveler;
            traveler = new GetRowNoTraveler();
            traveler.GetRowNo(sender, e);
        }
        
        /// <summary>
        /// Casting enableEdit.Value to bool requires it to hold a boolean. That flag is passed to
        /// the traveler, which sets the tooltip for the row under the mouse.
        /// </summary>
        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e) {
            bool valChecked;
            valChecked = ((bool)Form.enableEdit.Value);
            SetTipBaseTraveler traveler;
            traveler = new SetTipBaseTraveler(valChecked);
            traveler.SetTipBase(sender, e);
        }
        
        /// <summary>
        /// FzGetPath, BaseDelete and BranchType are the callbacks the shared client uses. Each one
        /// passes its arguments straight to the service proxy.
        /// </summary>
        public void FzGetPath(string mode, string typeid, WebServiceSucceedEventHandler<string> onSuccess) {
            this.Service.FzGetPath(mode, typeid, onSuccess);
        }
        
        public void BaseDelete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess) {
            this.Service.Delete(obj, pagerId, onSuccess);
        }
        
        public void BaseStop(IHashObject obj, string pagerId, bool showStopped, WebServiceSucceedEventHandler<bool> onSuccess) {
        }

        public void BaseStart(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess) {
        }

        public void getAtypesLimits(string parid, string type, WebServiceSucceedEventHandler<IHashObject> result) {
        }
        
        /// <summary>
        ///查看某商品某组织的库存详情
        /// </summary>
        internal void doKDetail(object sender, EventArgs e) {
            IHashObject data;
            string ptypeid;
            data = Form.grid.SelectedRowData;
            if ((data == null)) {
                return;
            }
            // A row with a sonnum above zero has child entries and is rejected. Only leaf goods
            // rows reach the stock detail dialog.
            UIUtils.CheckError((data.GetValue<int>("sonnum") > 0), "只有具体商品才能查看库存详情！");
            ptypeid = data.GetValue<string>("ptypeid", "");
            GoodsDetailAction action;
            action = new GoodsDetailAction();
            // The dialog receives the row's ptypeid key rather than the typeid used by doEdit. A
            // missing key sends an empty string.
            action.PageParams["ptypeid"] = ptypeid;
            action.ExecuteModal();
        }
        
        public void BranchType(string BaseType, string typeid, WebServiceSucceedEventHandler<bool> onSuccess) {
            this.Service.BranchType(BaseType, typeid, onSuccess);
        }
        
        /// <summary>
        /// When the checkbox is checked and the picker is empty, it is filled with today's date as
        /// yyyy-MM-dd and enabled. If it already holds a value, it is left as it is. Unchecking
        /// clears the value and disables the picker.
        /// </summary>
        internal void doChangeDate(object sender, EventArgs e) {
            if (Form.chkstopdate.IsChecked) {
                if ((Form.stopdate.Value == null)) {
                    Form.stopdate.Value = DateTime.Today.ToString("yyyy-MM-dd");
                    Form.stopdate.IsEnabled = true;
                }
            }
            else {
                Form.stopdate.Value = "";
                Form.stopdate.IsEnabled = false;
            }
        }
        
        /// <summary>
        /// Same rules as doChangeDate, applied to the issue-date checkbox and picker.
        /// </summary>
        internal void doChangeDate1(object sender, EventArgs e) {
            if (Form.chkissuedate.IsChecked) {
                if ((Form.issuedate.Value == null)) {
                    Form.issuedate.Value = DateTime.Today.ToString("yyyy-MM-dd");
                    Form.issuedate.IsEnabled = true;
                }
            }
            else {
                Form.issuedate.Value = "";
                Form.issuedate.IsEnabled = false;
            }
        }
        
        public PtypeSearchAction(PtypeSearchForm form) : 
                base(form) {
        }
        public PtypeSearchAction() {
        }
        /// <summary>
        /// Loads the search form layout from its gaml resource.
        /// </summary>
        protected override PtypeSearchForm CreateForm() {
            return GamlReader.LoadForm<PtypeSearchForm>("Base/PtypeSearch.gaml");
        }
    }
}
