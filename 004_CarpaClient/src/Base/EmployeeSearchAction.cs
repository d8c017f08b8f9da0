/*
 * Runs the employee list page. Edit, delete, confirm and path actions are routed through a
 * BaseUtilsClient that is given this action and calls back into its BaseIntf and BaseFzPathIntf
 * members, which forward to the service proxy. Rows whose typeid is "00000" are checked before
 * edit and delete reach the shared helper.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows;
using CarpaServer.Base.Proxy;
using System.Windows.Controls;
using Galbenia.Windows;
using Carpa.Net;

namespace CarpaClient.Base {
    public class EmployeeSearchAction : PageAction<EmployeeSearchForm, EmployeeSearchServiceProxy>, BaseIntf, BaseFzPathIntf {

        //********************server************************************

        private BaseUtilsClient baseClient;

        /// <summary>
        /// baseClient is created here and used by every grid handler, so this must run before any
        /// of them; the helper gets this action as its callback target.
        /// </summary>
        public override void Initialize() {
            base.Initialize();
            baseClient = new BaseUtilsClient(this);

        }

        //********************client***********************************

        #region BaseIntf ***服务实现***

        public void FzGetPath(String mode, String typeid, WebServiceSucceedEventHandler<String> onSuccess) {
            // The result reaches the caller only through onSuccess; nothing is returned here.
            Service.FzGetPath(mode, typeid,onSuccess);
        }
        public void BaseDelete(IHashObject obj, String pagerId, WebServiceSucceedEventHandler<Boolean> onSuccess) {
            Service.Delete(obj, pagerId, onSuccess);


        }

        public void BaseStop(IHashObject obj, string pagerId, bool showStopped, WebServiceSucceedEventHandler<bool> onSuccess) {
        }

        public void BaseStart(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess) {
        }

        public void getAtypesLimits(String parid, String type, WebServiceSucceedEventHandler<IHashObject> result) {
            
        }

        public void BranchType(String BaseType,String typeid, WebServiceSucceedEventHandler<Boolean> onSuccess) {
            Service.BranchType(BaseType,typeid,onSuccess);
        }

        #endregion


        internal void doEdit(object sender, EventArgs e) {

            IHashObject obj = Form.grid.SelectedRowData;//取得Grid当前行的值
            if (obj == null) return;
        
            string typeid = obj["typeid"].ToString();
           // The typeid "00000" check runs before baseClient is called, both here and in doDelete,
           // each with its own message.
           UIUtils.CheckError(typeid == "00000", "管理员不能修改！");
            bool enable = Form.btnEdit.IsEnabled;
            // Mode "E" and the row's typeid go to the helper, together with whether btnEdit is
            // currently enabled.
            baseClient.doEdit(Form, "E", typeid, enable, 0);
            


        }

        internal void doDelete(object sender, EventArgs e) {


            IHashObject obj = Form.grid.SelectedRowData;//取得Grid当前行的值
            if (obj == null) return;
         

            string typeid = obj["typeid"].ToString();

            UIUtils.CheckError(typeid == "00000", "管理员不能删除！");
            // The helper is given the grid itself and the "Employee" base type, not the typeid
            // read above.
            baseClient.doDelete(Form.grid, "Employee");
            


        }

        internal void doConfirm(object sender, System.EventArgs e) {

            IHashObject formData = Form.SaveData();
            baseClient.doConfirm1(Form);
        }
        //获取新路径并赋值
        internal void doFzGetPath(object sender, System.EventArgs e) {
            IHashObject obj = Form.grid.SelectedRowData;//取得Grid当前行的值
            IHashObject searchObj = Form.grid.Pager.QueryParams;
            // parid comes from the pager's current query, not from a row.
            string parid = searchObj.GetValue<string>("typeid");

            string typeid = "";
            string typename = "";

            // With a selected row, its typeid and fullname are used. With no selection, the path
            // is computed from the pager's typeid, and typename stays empty.
            if (obj != null) {
                typeid = obj.GetValue<string>("typeid", "");
                typename = obj.GetValue<string>("fullname", "");
            }
            else {
                typeid = parid;
            
            }

            baseClient.FzGetPath(Form, "E", typeid, typename, "职员信息");

            
        }
        //添加序号
        internal void doGetNoRows(object sender, DataGridGetRowNoEventArgs e) {

            (new GetRowNoTraveler()).GetRowNo(sender, e);
        }
        //移动或弹出提示信息
        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e) {
            // enableEdit must hold a non-null Boolean for this unboxing cast.
            Boolean enableEdit = (Boolean)Form.enableEdit.Value;
            (new SetTipBaseTraveler(enableEdit)).SetTipBase(sender, e);


        }

        public EmployeeSearchAction(EmployeeSearchForm form) : base(form) { }

        public EmployeeSearchAction() { }

        protected override EmployeeSearchForm CreateForm() {
            return GamlReader.LoadForm<EmployeeSearchForm>("Base/EmployeeSearch.gaml");
        }
    }
}
