/*
 * Drives the borrow-bill page on top of GoodsBillAction. It seeds new detail rows with unit and
 * serial defaults, switches header controls between edit and view mode, and adds its own checks
 * before saving. doSaveCheck chains the base check, the header check and the detail check with &&,
 * so the first failure skips the rest. DoUpFile opens the attachment upload dialog for the current
 * bill; once files come back, it marks the form changed and rebuilds the attachment popup.
 * CurrencyChange copies the chosen currency's rate into the exchange-rate box.
 */
using System;
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.QP.Vch;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;
using CarpaClient.Utils;
using System.Windows.Controls;

namespace CarpaClient.Vch
{
    public class BorrowBillAction : GoodsBillAction<BorrowBillForm, BorrowBillServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        /// <summary>
        /// Defaults for a fresh detail row: first unit, a unit rate of 1, no serial numbers and
        /// empty unit names, so quantity math starts from a single-unit, non-serial item.
        /// </summary>
        protected override void _initDetailData(IHashObject data)
        {
            data["isunittwo"] = 0;
            data["unitrate"] = 1;
            data["ifserial"] = 0;
            data["serial"] = "";
            data["unitone"] = "";
            data["unittwo"] = "";
            data["serialcount"] = 0;
        }
        public override void _refreshUI()
        {
            BorrowBillForm form = Form;
            string readOnly = form.hdnGridReadOnly.Value.ToString();//查看单据 
            // In view mode ("1"), flag is false.
            bool flag = readOnly != "1";//是否是查看单据页面
            IControl[] readOnlyControls = new IControl[]
            {
                    form.Btype
                   ,form.BillDate
                   ,form.BillCode
                   ,form.Employee
                   ,form.Subsite
                   ,form.Department
                   ,form.Stock
                   ,form.Explain
                   ,form.Comment
                   ,form.ShowHeadDetail
                   ,form.UserCodeOrFullName//简码<Enter>行起始
                   ,form.QueryFilter//查询过滤
                   ,form.QueryPtype//查询商品
                   ,form.btnSendMessage
                   ,form.LoadDraft
                   ,form.VaildataDraft
                   ,form.btnClose
            };
            // Enables these controls when editing and disables them when viewing; the audit button
            // and the grid's read-only state follow the opposite value.
            BatchEnabled(readOnlyControls, flag);
            //button
            form.auditBill.IsVisible = !flag;
            // Overrides the batch setting above, which includes btnClose: the close button is
            // enabled only in view mode.
            form.btnClose.IsEnabled = !flag;
            //grid
            form.Grid.IsReadOnly = !flag;
        }
        protected override bool doSaveCheck(Bill data)
        {
            return base.doSaveCheck(data) && CheckHeadData(data) && CheckDetailsData(data);
        }

        #region 保存前检查
        /// <summary>检查表头数据</summary>
        private bool CheckHeadData(Bill data)
        {
            if (!base.doSaveCheck(data)) return false;
            // On each failed header check, the message is shown and the result of CursorControl is
            // returned, which is given the offending control; e.g. an empty dealbtypeid passes
            // Btype.
            if (UIUtils.CheckAlert(String.IsNullOrEmpty(data.dealbtypeid), "往来单位不能为空！")) return CursorControl.CheckControl(Form.Btype);
            if (UIUtils.CheckAlert(String.IsNullOrEmpty(data.ktypeid), "仓库不能为空！")) return CursorControl.CheckControl(Form.Stock);
            // A bill with a null or empty details list is rejected and the grid is handed to
            // CursorControl.CheckPtype.
            if (UIUtils.CheckAlert(data.details == null || data.details.Count == 0, "没有填写商品！")) return CursorControl.CheckPtype(Form.Grid);
            return true;
        }
        /// <summary>检查表体数据</summary>
        private bool CheckDetailsData(Bill data)
        {
            // Quantity and unit-rate validation of the detail rows is delegated to CursorControl
            // together with the grid.
            return CursorControl.CheckQtyAndUnitrate(data, Form.Grid);
        }
        #endregion
        /// <summary>
        /// 上传图片
        /// </summary>
        public void DoUpFile(object sender, EventArgs e)
        {
            // Does nothing unless the upload button is both visible and enabled.
            if (!Form.btnUpFile.IsVisible || !Form.btnUpFile.IsEnabled) return;

            IHashObject hash = new HashObject();
            hash["readonly"] = Form.hdnGridReadOnly.Value.ToString();
            hash["billtype"] = Form.BillType.Value;
            hash["billindextype"] = 0;
            hash["billnumberid"] = Form.BillNumberId.Value;
            // The view flag, bill type, number and guid go to the upload dialog as page
            // parameters, tying the files to this bill.
            hash["guid"] = Pack.BillGuid;
            var upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction));
            hash.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();
            // On Ok, the handler clears the old attachment popup and, when count is above 0, flags
            // the form as changed and recreates the popup in AddNew state.
            upAction.Form.Ok += delegate(object s1, CancelEventArgs e1)
            {
                FloatingControlImplement.ClearInCludeFilePopup(Form);
                IHashObject RetData = upAction.GetUpData;
                if (RetData.GetValue<int>("count", 0) > 0)
                {
                    doFormChange(Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, BillState.AddNew);
                }
            };
        }
        /// <summary>
        /// 币种 联动  币种改变，汇率改变
        /// </summary>
        public void CurrencyChange(object sender, EventArgs e)
        {
            // SelectedItem is read as a hash with a rate entry; with nothing selected, the rate
            // box keeps its value.
            IHashObject currencyHash = (IHashObject)Form.Currency.SelectedItem;
            if (currencyHash != null)
            {
                Form.ExchangeRate.Text = currencyHash["rate"].ToString().Trim();
            }
        }
        public BorrowBillAction(BorrowBillForm form)
            : base(form) { }
        public BorrowBillAction() : base() { }
        /// <summary>
        /// Loads the borrow-bill layout from its gaml resource.
        /// </summary>
        protected override BorrowBillForm CreateForm()
        {
            return GamlReader.LoadForm<BorrowBillForm>(@"Vch/BorrowBill.gaml");
        }
    }
}
