/*
 * Edits a goods price adjustment bill on top of the shared goods bill action. Initialize installs
 * a sale price handler. Each new detail row receives fixed defaults, and _refreshUI enables or
 * locks the header controls and grid from a hidden read-only flag. Choosing a product fills the
 * row and then looks up its price. Saving runs the base checks and then a per-row check that
 * focuses the first bad cell. DoUpFile passes the bill's identity to an upload dialog and rebuilds
 * the attachment popup when files were uploaded.
 */
namespace CarpaClient.Vch
{
    using System;
    using System.Windows.Controls;
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Plug;
    using CarpaServer.Common;
    using CarpaServer.Common.Proxy;
    using CarpaServer.Vch.Proxy;
    using CarpaClient.Utils;
    using CarpaClient.Vch.PriceRules;
   
    /// <summary>
    /// 商品价格调整单。
    /// </summary>
    public class WtChangePriceBillAction : GoodsBillAction<WtChangePriceBillForm, WtChangePriceBillServiceProxy>
    {
        #region   ---------------------------   方法   ----------------------------------
        /// <summary>
        /// 初始化单据
        /// </summary>
        public override void  Initialize()
        {
 	         base.Initialize();
            // Runs after base initialization; the handler is built from this bill's Pack and
            // GridCalcRunner.
            this.PriceHandler = SalePriceHandlerFacotry.Default.Create(this.Pack, this.GridCalcRunner);
        }
        /// <summary>
        /// 初始化单据明细的数据
        /// </summary>
        /// <param name="data"></param>
        protected override void _initDetailData(IHashObject data)
        {
            var form = (HashObject)this.Form.DataSource;
            // Every new detail row starts from these fixed values, overwriting whatever the same
            // keys already hold in data.
            data["tax"] = 0;
            data["discount"] = 1;
            data["orderid"] = -1;
            data["isunittwo"] = 0;
            data["unitrate"] = 1;
            data["ifserial"] = 0;
            data["serial"] = "";
            data["unitone"] = "";
            data["unittwo"] = "";
            data["inputcostprice"] = 0;
            data["goodsnumberprice"] = -1;
            data["handzerocost"] = 0;
        }
        /// <summary>
        /// 界面状态刷新
        /// </summary>
        public override void _refreshUI()
        {
            //单据行状态改变
            var form = this.Form;
            // Only the string 1 makes the bill read-only; any other value, including an empty one,
            // leaves it editable.
            var readOnly = ((object)form.hdnGridReadOnly.Value).ToString();
            var viewBill = readOnly != "1";
            IControl[] controls = {
                form.BillDate, 
                form.BillCode,
                form.Employee, form.Subsite, 
                form.Department, 
                form.Btype, 
                form.Explain, form.Comment, 
                form.ShowHeadDetail,
                form.UserCodeOrFullName, 
                form.QueryFilter, 
                form.QueryPtype,
                form.btnSendMessage,
                form.LoadAuditBill,
                form.LoadDraft, 
                form.VaildataDraft,
                form.VaildataSave,
                form.Denominated,
                form.Currency,
                form.entryCode
            };

            // When editable, the listed controls are enabled, the grid is writable, and the close
            // and audit buttons are disabled or hidden; read-only reverses all four.
            this.BatchEnabled(controls, viewBill);
            form.btnClose.IsEnabled = !viewBill;
            form.Grid.IsReadOnly = !viewBill;
            form.auditBill.IsVisible = !viewBill;
            // The rate display is refreshed only for an editable bill.
            if (viewBill) this.RateVisible();
        }
        /// <summary>
        /// 处理商品数据，包括选中和双击
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="selectedData"></param>
        public override void _doPtypeSelectorFillData(IHashObject rowData, IHashObject selectedData)
        {
            // The base fill runs first, so the price lookup sees the row already populated with
            // the selected product.
            base._doPtypeSelectorFillData(rowData, selectedData);
            //查找相关的单价
            this.ComputePtypePrice(rowData, selectedData);
        }
        /// <summary>
        /// 保存单据前，进行保存检查
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        protected override bool doSaveCheck(Bill data)
        {
            // Short-circuits: the detail rows are checked only when the base checks pass.
            return base.doSaveCheck(data) && this.CheckDetailsData(data); 
        }
       
        /// <summary>
        /// 检查单据明细数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool CheckDetailsData(Bill data)
        {
            for (int i = 0; i < data.details.Count; i++)
            {
                var item = data.details[i];
                // __rowIndex is zero-based, so the message numbers rows from 1; index 0 gives 第1行.
                var rowIdx = string.Format("第{0}行商品没有填写", item.__rowIndex + 1);
                // On the first failing check the loop stops and FocusColumn's result becomes the
                // save-check result; a null or zero quantity fails here.
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(item.qty), rowIdx + "数量！")) return CursorControl.FocusColumn(this.Form.Grid, GridColumnName.Qty, item.__rowIndex);
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(item.price) && item.price != 0, rowIdx + "单价！")) return CursorControl.FocusColumn(this.Form.Grid, GridColumnName.Price, item.__rowIndex);
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(item.nsaletotal) && item.nsaletotal != 0, rowIdx + "金额！")) return CursorControl.FocusColumn(this.Form.Grid, GridColumnName.Total, item.__rowIndex);
                // The unit rate check, with the Unitrate column focused when it fails.
                if (ClientBillUtils.CheckGridNunitRate(item, 0)) return CursorControl.FocusColumn(this.Form.Grid, GridColumnName.Unitrate, item.__rowIndex);
            }
            // Reached only when every row passes, which includes a bill with no details.
            return true;
        }
        /// <summary>
        /// 获得焦点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doGridFocus(object sender, EventArgs e)
        {
            this.Form.Grid.Focus();
        }
        /// <summary>
        /// 获得和上传文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoUpFile(object sender, EventArgs e)
        {
            var form = this.Form;
            // Does nothing unless the upload button is both visible and enabled.
            if (!form.btnUpFile.IsVisible || !form.btnUpFile.IsEnabled) return;
            var queryParams = new HashObject();
            queryParams["readonly"] =((object)form.hdnGridReadOnly.Value).ToString() ;
            queryParams["billtype"] = form.BillType.Value;
            queryParams["billindextype"] =0;
            queryParams["billnumberid"] = form.BillNumberId.Value;
            // The bill's guid, type, number id and read-only flag are passed to the upload dialog.
            queryParams["guid"] = this.Pack.BillGuid;
            var upAction = ObjectFactory.Create<CarpaClient.QP.Vch.QP_BillUpFileAction>(typeof(CarpaClient.QP.Vch.QP_BillUpFileAction));
            queryParams.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();
            upAction.Form.Ok += (s1, e1) =>
            {
                // The existing attachment popup is always cleared, and it is rebuilt and the form
                // marked changed only when the upload reports a count above 0.
                FloatingControlImplement.ClearInCludeFilePopup(this.Form);
                var data = upAction.GetUpData;
                if (data.GetValue<int>("count", 0) > 0)
                {
                    base.doFormChange(this.Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(this.Pack.Form, BillState.LOAD);
                }
            };
        }
        public WtChangePriceBillAction(WtChangePriceBillForm form) : base(form) { }
        public WtChangePriceBillAction() { }
        protected override WtChangePriceBillForm CreateForm() { return GamlReader.LoadForm<WtChangePriceBillForm>("Vch/WtChangePriceBill.gaml"); }
        #endregion  ----------------------   方法结束   --------------------------------------
    }
}
