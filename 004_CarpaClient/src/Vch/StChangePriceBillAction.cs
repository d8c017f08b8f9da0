/*
 * Handles the cost-adjustment bill page. It gives new detail rows fixed defaults, fills prices
 * when a product is picked, and masks cost totals when the bill says the user has no cost
 * permission. It also switches the page between editable and read-only, and checks each detail row
 * before saving. A price handler is set up on Initialize for the grid's calculation runner. An
 * attachment dialog can be opened; when a file is added, the form is marked as changed.
 */
using System;
using CarpaClient.Plug;
using CarpaClient.QP.Vch;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;
using CarpaClient.Vch.PriceRules;
using SelneFen.Vch;


namespace CarpaClient.Vch
{
    /// <summary>
    /// 成本调整Action
    /// </summary>
    public class StChangePriceBillAction:GoodsBillAction<StChangePriceBillForm, StChangePriceBillServiceProxy>
    {
        
        public override void Initialize()
        {
            base.Initialize();
            
            // 初始化跑量价格计算规则
            this.PriceHandler = SalePriceHandlerFacotry.Default.Create(Pack,this.GridCalcRunner);
        }

        protected override void _initDetailData(IHashObject data)
        {
            HashObject dataSource = (HashObject)Form.DataSource;
            // Defaults for a new detail row: no tax, discount 1 (full price), unit rate 1 (single
            // unit), and -1 as the empty marker for orderid and goodsnumberprice.
            data["tax"] = 0;
            data["discount"] = 1;
            data["orderid"] = -1;
            data["isunittwo"] = 0;
            data["unitrate"] = 1;
            data["ifserial"] = 0;
            data["serial"] = "";
            data["unitone"] = ""; //单位一
            data["unittwo"] = ""; //单位二
            data["inputcostprice"] = 0; //进仓成本
            data["goodsnumberprice"] = -1;
            data["handzerocost"] = 0;
        }

        public override void _doPtypeSelectorFillData(IHashObject rowData, IHashObject selectedData)
        {
            base._doPtypeSelectorFillData(rowData, selectedData);
            // The base class fills the product fields first, and then ComputePtypePrice works on
            // the filled row.
            ComputePtypePrice(rowData, selectedData);
        }

        protected override void doSetRelaceText(IHashObject loadBill)
        {
            // Footers are masked only when the loaded bill has the nocostlimit flag set and the
            // page is not in initial-entry mode (isini "1"). When they are masked, the four cost
            // and sale-price column footers show "****" in place of their totals.
            if (!loadBill.GetValue<bool>("nocostlimit"))
                return;
            if (PageParams.ContainsKey("isini") && PageParams.GetValue<string>("isini") == "1")
                return;
            DataGrid grid = Form.Grid;
            grid.FindColumn("curmsaleprice").FooterReplaceText = "****";
            grid.FindColumn("nsaletotal").FooterReplaceText = "****";
            grid.FindColumn("nsaleprice").FooterReplaceText = "****";
            grid.FindColumn("total").FooterReplaceText = "****";
        }

        public override void _refreshUI()
        {
            StChangePriceBillForm form = Form;
            string hdnGridReadOnly = (form.hdnGridReadOnly.Value).ToString();
            // The hidden field holds "1" when the bill must be read-only. Any other value,
            // including an empty one, makes b true, so the page is editable.
            bool b = hdnGridReadOnly != "1";
            IControl[] cs = new IControl[]{
                form.BillDate,form.BillCode,form.Employee,form.Subsite,form.Department,form.Btype,form.Explain,form.Comment,form.ShowHeadDetail,
                form.UserCodeOrFullName,
                form.QueryFilter,
                form.QueryPtype,
                form.btnSendMessage,
                form.LoadAuditBill, form.LoadDraft, form.VaildataDraft, form.VaildataSave,
                form.Denominated, form.Currency, form.entryCode
            };
            BatchEnabled(cs, b);
            // Close is enabled and the audit button is shown only in read-only mode. Editing
            // controls and the grid follow the opposite state.
            form.btnClose.IsEnabled = !(b);
            form.Grid.IsReadOnly = !(b);
            form.auditBill.IsVisible = !b;
            // Rate controls are updated only when the page becomes editable; read-only mode leaves
            // them as they are.
            if (b)
                RateVisible();                          
        }
        
        protected override bool doSaveCheck(Bill data)
        {
            // The && means the row checks below run only when the base checks pass.
            return base.doSaveCheck(data) && CheckDetailsData(data);
        }

        private bool CheckDetailsData(Bill data)
        {
            // Checking stops at the first row that fails. That row's cell gets focus, and its
            // result is passed back as the save-check result.
            for (int i = 0; i < data.details.Count; i++)
            {
                BillDetail detail = data.details[i];
                string bottomMessage = "第{0}行商品没有填写";
                // __rowIndex is zero-based, so the first row shows as 第1行 in the message.
                string message = string.Format(bottomMessage, detail.__rowIndex + 1);

                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(detail.qty), string.Concat(message, "数量！")))
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.Qty, detail.__rowIndex);

                // The extra "!= 0" term means an explicit zero price does not raise this alert,
                // while a zero quantity does. The amount check below works the same way.
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(detail.price) && detail.price != 0, string.Concat(message, "单价！")))
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.Price, detail.__rowIndex);
                 
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(detail.nsaletotal) && detail.nsaletotal != 0, string.Concat(message, "金额！")))
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.Total, detail.__rowIndex);
                
                // When the unit-rate check returns true, the row is rejected with false, and no
                // focus move happens here.
                if (ClientBillUtils.CheckGridNunitRate(detail, 0 ))
                    return false;
            }
            return true;
        }

        public void doGridFocus(object sender, EventArgs e)
        {
            Form.Grid.Focus();
        }

        
        public void DoUpFile(object sender, EventArgs e)
        {
            HashObject data;
            QP_BillUpFileAction upAction;
            // The dialog opens only when the upload button is both visible and enabled, so
            // shortcut calls have no effect while it is hidden or disabled.
            if (Form.btnUpFile.IsVisible && Form.btnUpFile.IsEnabled)
            {
                data = new HashObject();
                // The read-only flag goes with the other values, so the upload dialog follows the
                // bill's editable state. The bill GUID names the attachments even before the bill
                // has a number.
                data["readonly"] = (Form.hdnGridReadOnly.Value).ToString();
                data["billtype"] = Form.BillType.Value;
                data["billindextype"] = 0;
                data["billnumberid"] = Form.BillNumberId.Value;
                data["guid"] = this.Pack.BillGuid;
                upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction));
                data.CopyTo(upAction.PageParams);
                upAction.ExecuteModal();
                upAction.Form.Ok += (s1, e1) =>
                {
                    // The old attachment popup is always removed. A new one is built only when the
                    // dialog reports at least one uploaded file, and then the form is marked as
                    // changed.
                    FloatingControlImplement.ClearInCludeFilePopup(this.Form);
                    IHashObject updata = upAction.GetUpData;
                    if (updata.GetValue<int>("count", 0) > 0)
                    {
                        doFormChange(Form, null);
                        FloatingControlImplement.CreatePopupIncludeFile(this.Pack.Form, BillState.Audit);
                    }
                };
            }
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        public StChangePriceBillAction(StChangePriceBillForm form)
            : base(form)
        {
        }

        public StChangePriceBillAction()
            : base()
        {
        }

        /// <summary>
        /// 创建界面
        /// </summary>
        /// <returns></returns>
        protected override StChangePriceBillForm CreateForm()
        {
            return GamlReader.LoadForm<StChangePriceBillForm>("Vch/StChangePriceBill.gaml");
        }
    }
}
