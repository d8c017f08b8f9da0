/*
 * Drives the customer/supplier query page, a paged report grid whose mode comes from the first
 * five characters of the parid page parameter, or of typeid when parid is empty. The prefix
 * "00001" selects customer wording and permissions, and any other prefix selects supplier ones.
 * Initialize must run before any handler, because it creates the shared BaseUtilsClient helper
 * that the view, edit, stop, start, delete and show-stopped handlers delegate to. The BaseIntf
 * members at the end forward to the service proxy. Several handlers open further pages by copying
 * parameters into a new action's PageParams.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using CarpaClient.Plug;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;
using CarpaClient.Common;

namespace CarpaClient.Base {
    /// <summary>
    /// BtypeQueryResultAction类
    /// </summary>
    public class BtypeQueryResultAction : ReportBasePager<BtypeQueryResultForm, BtypeQueryResultServiceProxy>,BaseIntf{

        /// <summary>
        ///  定义 BaseUtilsClient 类型的对象
        /// </summary>
        private BaseUtilsClient baseClient;

        public BtypeQueryResultAction(BtypeQueryResultForm form) : base(form) {
        }

        public BtypeQueryResultAction() {
        }

        protected override BtypeQueryResultForm CreateForm() {
            return GamlReader.LoadForm<BtypeQueryResultForm>("Base/BtypeQueryResult.gaml");
        }

        /// <summary>
        ///  重写  初始化方法
        /// </summary>
        public override void  Initialize()
        {
 	         base.Initialize();

             // The helper is given this action, so it works through this class's BaseIntf members;
             // every handler that uses baseClient depends on this line having run.
             baseClient = new BaseUtilsClient(this);

             // The prefix is computed once and passed to both setup steps, so the title text and
             // the button permissions always agree on the mode.
             var typeidLeft5 = GetLeft5();
             doTitle(typeidLeft5);
             doCheckLimit(typeidLeft5);
        }

        /// <summary>
        /// 获取PageParams中的Left5
        /// </summary>
        /// <returns></returns>
        private string GetLeft5() {
            // The empty default lets a missing parid fall through to typeid. For example, parid
            // "0000100002" gives "00001" (customer mode); a missing parid with typeid "00002..."
            // gives supplier mode.
            string parname = base.PageParams.GetValue<string>("parid", "");
            if (parname == "") {
                parname = base.PageParams.GetValue<string>("typeid", "");
            }
            return AppUtils.Left(parname, 5);
        }

        /// <summary>
        /// 根据5位typeid，修改标题
        /// </summary>
        /// <param name="typeidLeft"></param>
        private void doTitle(string typeidLeft) {
            // Only the exact prefix "00001" gives the customer label, and every other value gives
            // the supplier label. The label is reused for the window title, tree caption,
            // current-type text, report name and path column caption.
            string titleName = typeidLeft == "00001" ? "客户" : "供货商";
            //dataGrid,查询标题
            base.Form.Title = titleName + "查询";
            //左树标题
            base.Form.titleLable.Text = titleName + "档案";
            base.Form.typeNow.Text = "当前类别:" + titleName;
            base.Form.report.ReportName = titleName;
            base.Form.grid.Columns["vpath"].Caption = titleName + "路径";
            base.Form.parid.Value = base.PageParams.GetValue<string>("parid");

            // The credit limit column is hidden when SysData.IfSType is set. The batch-revise
            // button's visibility follows the customer or supplier batch-modify permission for the
            // same prefix.
            base.Form.grid.Columns["arLimit"].IsVisible = !SysData.IfSType;
            //批量修改按钮
            base.Form.btnBatchRevise.IsVisible = typeidLeft == "00001" ? Limit.LIMIT_BATCH_MODIFY_BTYPE_KH_INFO
                : Limit.LIMIT_BATCH_MODIFY_BTYPE_GHS_INFO;
        }

        /// <summary>
        /// 按权限进行按钮值的初始化
        /// </summary>
        /// <param name="parid"></param>
        private void doCheckLimit(string parid) {
            // The parameter holds the five-character prefix from GetLeft5. The edit permission
            // goes both to the button and to the enableEdit form value, which doCustom later casts
            // to bool and passes to the helper.
            if (parid == "00001") {
                base.Form.btnEdit.IsEnabled = Limit.LIMIT_CLIENT_BASE_EDIT;//修改客户
                base.Form.enableEdit.Value = Limit.LIMIT_CLIENT_BASE_EDIT;
                base.Form.btnStop.IsEnabled = Limit.LIMIT_CLIENT_BASE_STOP;//停用客户
                base.Form.btnView.IsEnabled = Limit.LIMIT_CLIENT_BASE;//查看客户
                base.Form.btnImport.IsVisible = Limit.LIMIT_CLIENT_BASE_EXPORTIN;//客户导入导出
                base.Form.btnDelete.IsEnabled = Limit.LIMIT_CLIENT_BASE_DELETE;//添加，删除客户
            } else {
                base.Form.btnEdit.IsEnabled = Limit.LIMIT_SUPPLY_BASE_EDIT;//修改供货商
                base.Form.enableEdit.Value = Limit.LIMIT_SUPPLY_BASE_EDIT;
                base.Form.btnStop.IsEnabled = Limit.LIMIT_SUPPLY_BASE_STOP;//停用供货商
                base.Form.btnView.IsEnabled = Limit.LIMIT_SUPPLY_BASE;//查看供货商
                base.Form.btnImport.IsVisible = Limit.LIMIT_SUPPLY_BASE_EXPORTIN;//供货商导入导出
                base.Form.btnDelete.IsEnabled = Limit.LIMIT_SUPPLY_BASE_DELETE;//添加，删除供货商
            }
        }

        #region Override Methods
        /// <summary>
        /// The five-character prefix comes from GetLeft5, which falls back to typeid when parid is
        /// missing or empty.
        /// </summary>
        public override bool ExportLimit() {
            if (GetLeft5() == "00001") {
                return Limit.LIMIT_CLIENT_BASE_EXPORT;
            } else {
                return Limit.LIMIT_SUPPLY_BASE_EXPORT;
            }
        }
        /// <summary>
        /// Chooses the customer or supplier print permission with the same prefix test as
        /// ExportLimit, recomputing the prefix on each call.
        /// </summary>
        public override bool PrintLimit() {
            if (GetLeft5() == "00001") {
                return Limit.LIMIT_CLIENT_BASE_PRINT;
            } else {
                return Limit.LIMIT_SUPPLY_BASE_PRINT;
            }
        }
        #endregion

        #region EventDeal
        // 查看
        public void doView(object sender, EventArgs e) {
            // Does nothing when no row is selected. Otherwise the row's typeid goes to the helper
            // with "B" and false as the fourth argument; doEdit passes true there, and doCustom
            // passes the enableEdit form value.
            IHashObject rowData = base.Form.grid.SelectedRowData;
            if (rowData == null) return;
            string typeid = rowData["typeid"].ToString();

            var action = ObjectFactory.Create<PageAction>(
                                                typeof(PtypeEditAction));
            baseClient.doEdit(base.Form,
                              "B",
                              typeid,
                              false, string.Empty,string.Empty);
        }


        // 查询
        public void doQueryCond(object sender, EventArgs e) {
           var traveler = new FilterTraveler("btype" );
           var action = ObjectFactory.Create<PageAction>(typeof(BtypeQueryResultAction));
           traveler.FilterAddParenName(base.Form.grid);
        }


        // 编辑
        public void doEdit(object sender, System.EventArgs e) {
            // Same flow as doView, but passes true as the helper's fourth argument.
            IHashObject rowData = base.Form.grid.SelectedRowData;
            if (rowData == null) return;
            string typeid = rowData["typeid"].ToString();
            var action = ObjectFactory.Create<PageAction>(
                                                typeof(BtypeEditAction));

            baseClient.doEdit(base.Form, "B", typeid, true, string.Empty,string.Empty);

           
        }

        // 获取行号
        public void doGetNoRows(object sender, DataGridGetRowNoEventArgs e) {
          new GetRowNoTraveler().GetRowNo(sender, e);
        }

        // 鼠标停到行上时的显示
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e) {
           new SetTipBaseTraveler(false).SetTipBase(sender, e);
        }

        public void doRending(object sender, DataGridRowRenderingEventArgs e) {
            // Rows whose deleted field is 1 are drawn in the helper's stop color; all other rows
            // keep the default color.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1) {
                e.TextColor = BaseUtilsClient.stopColor();
            }
        }

        //行双击
        public void doRowDbClick(object sender, EventArgs e) {
            doView(sender, e);//调用查看
        }

        /// <summary>
        /// 窗口加载时，设置列的TypeName
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doFormLoad(object sender, EventArgs e) {
            // Sets the typeid column's type name to jtype in customer mode and gtype otherwise.
            if (GetLeft5() == "00001")
                (base.Form.grid.Columns["typeid"] as XWBaseInfoColumn).TypeName = "jtype";
            else
                (base.Form.grid.Columns["typeid"] as XWBaseInfoColumn).TypeName = "gtype";
        }


        #endregion

        #region Interface Implementation

        //显示停用过的
        public void doShowStopped(object sender, EventArgs e) {
            // The show-stopped, start, stop and delete handlers pass the whole form, or the grid
            // for delete, to the shared helper.
            baseClient.doShowStopped(base.Form);
        }

        //启用
        public void doStart(object sender, EventArgs e) {
            baseClient.doStart(base.Form);
            // After the helper call, if a row is still selected, the form's parid field is reset
            // to the first row's parid, or to "00000" when the grid has no rows. doFilterDate
            // later sends this value as the parent filter.
            if (base.Form.grid.SelectedRowData != null) {
                base.Form.parid.Value = base.Form.grid.RowCount == 0 ? "00000" 
                    :base.Form.grid.FindRowData(0)["parid"].ToString();
            }
        }

        //停用
        public void doStop(object sender, EventArgs e) {
            baseClient.doStop(base.Form);
            if (base.Form.grid.SelectedRowData != null) {
                base.Form.parid.Value = base.Form.grid.RowCount == 0 ? "00000"
                    : base.Form.grid.FindRowData(0)["parid"].ToString();
            }
        }

        //删除
        public void doDelete(object sender, EventArgs e) {
            baseClient.doDelete(base.Form.grid);
            if (base.Form.grid.SelectedRowData != null) {
                base.Form.parid.Value = base.Form.grid.RowCount == 0 ? "00000"
                    : base.Form.grid.FindRowData(0)["parid"].ToString();
            }
        }

        //按新建日期过滤
        public void doFilterDate(object sender, EventArgs e) {
            var grid = base.Form.grid;
            // GetDateRange invokes this callback with the chosen start and end dates. Each choice
            // opens a new instance of this page instead of filtering the current grid.
            CommonHelper.GetDateRange(delegate(object startdate, object enddate) {

                var action = ObjectFactory.Create<PageAction>(
                                         typeof(BtypeQueryResultAction));
                // Cloning leaves the current pager's query parameters unchanged. The copy gets
                // parid from the form and both dates formatted by DateToStr.doDateToStr.
                IHashObject queryParams = grid.Pager.QueryParams.Clone();
                queryParams["parid"] = base.Form.parid.Value;
                queryParams["startdate"] = DateToStr.doDateToStr(startdate, string.Empty);
                queryParams["enddate"] = DateToStr.doDateToStr(enddate,string.Empty);
                // The parameters must be in PageParams before ExecuteMDI, because the new page's
                // Initialize reads parid and typeid from them through GetLeft5.
                queryParams.CopyTo(action.PageParams);
                action.ExecuteMDI();
            });
        }

        //导入客户
        public void doImport(object sender, EventArgs e) {

            // The template file sent to the import component depends on the mode. Afterwards the
            // service cache is updated and the pager refreshed, so the grid is reloaded.
            if (GetLeft5() == "00001")
            {
                CarpaClient.ImportOCX.ImportUtils.SendConfigData("客户模板.xml", null);
            }
            else
            {
                CarpaClient.ImportOCX.ImportUtils.SendConfigData("供货商档案导入模板.xml", null);
            }
            base.Service.UpdateCache();
            base.Form.grid.Pager.Refresh();
        }

        public void doCustom(object sender, EventArgs e) {
            Carpa.Collections.IHashObject rowData = base.Form.grid.SelectedRowData;
            if (rowData == null) return;
            string typeid = rowData["typeid"].ToString();
            // The cast expects the bool that doCheckLimit stored in enableEdit during Initialize.
            bool enableEdit = (bool)base.Form.enableEdit.Value;
            // Custom is "1" only for the length of the helper call and is cleared right after, so
            // the marker does not stay set for later view or edit calls on the same form.
            base.Form.Custom.Value = "1";
            baseClient.doEdit(base.Form, "B", typeid, enableEdit, string.Empty, string.Empty);
            base.Form.Custom.Value = string.Empty;
        }

        public void GetPath(string typeid, WebServiceSucceedEventHandler<string> onSuccess){
            // These BaseIntf members forward their arguments and success callback unchanged to the
            // service proxy.
            base.Service.GetPath(typeid, onSuccess);
        }

        public void BaseDelete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess){
            base.Service.Delete(obj, pagerId, onSuccess);
        }

        public void BaseStop(IHashObject obj, string pagerId, bool showStopped, WebServiceSucceedEventHandler<bool> onSuccess){
            base.Service.Stop(obj, pagerId,showStopped, onSuccess);
        }

        public void BaseStart(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Service.Start(obj, pagerId, onSuccess);
        }
        public void getAtypesLimits(string parid, string type, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> result) {
        }
        #endregion
        /// <summary>
        /// 批量修改客户或供货商档案
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doBtypeBatchRevise(object sender, EventArgs e) {
            // SaveData(false) collects the grid rows; a null or empty result shows a message and
            // returns before any dialog opens.
            var data = base.Form.grid.SaveData(false);
             if (data == null || data.Count <= 0) {
                 MessageBox.Show("无数据需要修改！");
                 return;
             }
             string type = GetLeft5() == "00001" ? "客户档案" : "供货商档案";
             PageAction action = ObjectFactory.Create<PageAction>(
                                            typeof(BatchReviseBtypeLineAction));
            action.Form.Title = "批量修改" + type;
            action.ExecuteModal();
            // The Ok handler updates the service cache and sends the conditions the batch page
            // left in returnData to BtypeBatchRevise. It then shows a success message and
            // refreshes the grid.
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1) {
                base.Service.UpdateCache();
                IHashObject targetCondion = (action as BatchReviseBtypeLineAction).returnData;
                base.Service.BtypeBatchRevise(targetCondion);
                Galbenia.Windows.Common.MessageBox.Show(type+"批量修改成功！");
                base.Form.grid.Pager.Refresh();
            };
        }
    }
}
