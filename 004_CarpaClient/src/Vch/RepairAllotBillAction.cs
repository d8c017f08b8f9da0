/*
 * Implements the form action for the repair allot bill on top of GoodsBillAction, with the form
 * loaded from a gaml file. It sets defaults for new detail rows and adds a quantity and unit-rate
 * check after the base save check. It switches header controls, the grid and the audit menu
 * between editable and read-only using hdnGridReadOnly. Most public handlers pass work to
 * base-class handlers only when the target control is visible and enabled, while the upload
 * handler opens a modal attachment dialog and updates the file popup afterwards.
 */
using SelneFen.Vch;
namespace CarpaClient.Vch {
    using Carpa.Collections;
    using CarpaClient.Plug;
    using Galbenia.Windows.Controls.Primitives;
    using System;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Gaml;
    using System.Collections;

    /// <summary>
    ///维修调拨单 
    /// </summary>
    public class RepairAllotBillAction : GoodsBillAction<RepairAllotBillForm, CarpaServer.Vch.Proxy.RepairAllotBillServiceProxy> {

        public override void Initialize() {
            base.Initialize();
        }

        /// <summary>
        /// Fixed starting values written into each new detail row hash: base unit only with rate 1,
        /// no serial and empty unit names.
        /// </summary>
        protected override void _initDetailData(IHashObject data) {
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
        /// hdnGridReadOnly "1" makes the bill read-only; any other value, including empty, makes it
        /// editable.
        /// </summary>
        public override void _refreshUI() {
            var form = this.Form;
            String goodsReadonly = form.hdnGridReadOnly.Value.ToString();
            //表身状态是否为可编辑状态
            bool state = "1" != goodsReadonly;
            //按钮状态
            var btns = new IControl[]{
                form.BillDate, form.BillCode, 
				form.Employee, form.Subsite,form.Department,form.StockIn,
				form.StockOut,form.Explain,form.Comment,
                form.ShowHeadDetail, form.UserCodeOrFullName, form.QueryFilter, form.QueryPtype,
                form.btnSendMessage, form.LoadDraft, form.VaildataDraft, form.btnClose,form.entryCode
			};
            // btnClose is in this batch but is set again on the next step, so that line must stay
            // after this call.
            BatchEnabled(btns, state);
            //关闭按钮
            form.btnClose.IsEnabled = !state;
            //表身只读状态
            form.Grid.IsReadOnly = !state;

            //隐藏审核菜单项
            form.auditBill.IsVisible = !state;
        }

        protected override bool doSaveCheck(Bill data) {
            // Short-circuits, so the detail check runs only when the base check passes.
            return base.doSaveCheck(data) && this.CheckDetailsData(data);
        }

        private bool CheckDetailsData(Bill data) {
            if (!CursorControl.CheckQtyAndUnitrate(data, Form.Grid)) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Walks the grid rows and stops at the first row that uses batch numbers but has no
        /// goodsnumber. It alerts with a 1-based row number and returns the result of focusing that
        /// cell.
        /// </summary>
        private bool CheckIfUseGoodsnum() {
            IList list = this.Form.Grid.SaveData();
            IHashObject item = new HashObject();
            int num = 0;
            for (int i = 0; i < list.Count; i++) {
                item = list[i] as IHashObject;
                num = item.GetValue<int>("ifusegoodsnum", 0);

                string line = string.Format("第{0}行商品没有选择", i + 1);
                if (UIUtils.CheckAlert(num != 0 && string.IsNullOrEmpty(item.GetValue<string>("goodsnumber")), line + "批号！")) {
                    return CursorControl.FocusColumn(this.Form.Grid, "goodsnumber", i);
                }
            }

            return true;
        }

        public void doCaclPrice(Object sender, EventArgs e) {
        }

        /// <summary>
        /// The handler runs only while the available-stock control is visible.
        /// </summary>
        public void doStockInTimeQty(Object sender, EventArgs e){
            if (Form.StockQtyInTime.IsVisible)
            {
                //点击库存可用数
                this.doStockQtyInTimeForDb(sender, e);
            }
        }

        /// <summary>
        /// Runs the head-detail handler only while that control is visible and enabled; the next
        /// two handlers follow the same pattern.
        /// </summary>
        public void doXxxx(Object sender, EventArgs e) {
            if (Form.ShowHeadDetail.IsVisible && Form.ShowHeadDetail.IsEnabled) {
                this.doShowHeadDetail(sender, e);
            }
        }

        public void doModiBill1(Object sender, EventArgs e) {
            if (Form.modifyBill.IsVisible && Form.modifyBill.IsEnabled)
                doModiBill(sender, e);
        }

        public void doRedWord1(Object sender, EventArgs e) {
            if (Form.RedWord.IsVisible && Form.RedWord.IsEnabled)
                doRedWord(sender, e);
        }

        /// <summary>
        /// 上传附件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoUpFile(Object sender, EventArgs e) {
            // Builds page parameters for the upload dialog from the form's hidden fields and the
            // bill GUID, with billindextype fixed at 0.
            if (Form.btnUpFile.IsVisible && Form.btnUpFile.IsEnabled) {
                IHashObject data = new HashObject();
                data["readonly"] = Form.hdnGridReadOnly.Value.ToString();
                data["billtype"] = Form.BillType.Value;
                data["billindextype"] = 0;
                data["billnumberid"] = Form.BillNumberId.Value;
                data["guid"] = Pack.BillGuid;
                var upAction = ObjectFactory.Create<CarpaClient.QP.Vch.QP_BillUpFileAction>(typeof(CarpaClient.QP.Vch.QP_BillUpFileAction));
                //回传值
                data.CopyTo(upAction.PageParams);

                upAction.ExecuteModal();
                // After OK the attachment popup is cleared. It is rebuilt as has-file, and the
                // form marked changed, only when the dialog reports a count above 0.
                upAction.Form.Ok += (s1, e1) => {
                    FloatingControlImplement.ClearInCludeFilePopup(((PageAction<RepairAllotBillForm>)this).Form);
                    IHashObject upData = upAction.GetUpData;
                    if (upData.GetValue<int>("count", 0) > 0) {
                        base.doFormChange(((PageAction<RepairAllotBillForm>)this).Form, null);
                        FloatingControlImplement.CreatePopupIncludeFile(this.Pack.Form, CarpaServer.Common.Proxy.BillState.hasFile);
                    }
                };
            }
        }

        /// <summary>
        /// Copies the trimmed rate of the selected currency into ExchangeRate; with no selection
        /// the field is left unchanged.
        /// </summary>
        public void CurrencyChange(object sender, EventArgs e) {
            IHashObject rowView = (IHashObject)Form.Currency.SelectedItem;
            if (rowView != null) {
                //汇率
                Form.ExchangeRate.Text = rowView["rate"].ToString().Trim();
            }
        }

        /// <summary>
        ///  这是构造函数，请勿删除
        /// </summary>
        /// <param name="form">Form对象</param>
        public RepairAllotBillAction(RepairAllotBillForm form)
            : base(form) {

        }
        public RepairAllotBillAction() { }

        /// <summary>
        /// Loads the form layout from the gaml resource path.
        /// </summary>
        protected override RepairAllotBillForm CreateForm() {
            var form = GamlReader.LoadForm<RepairAllotBillForm>("Vch/RepairAllotBill.gaml");
            return form;
        }
    }
}
