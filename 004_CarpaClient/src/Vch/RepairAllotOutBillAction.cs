/*
 * Page action for a repair allot-out goods bill, built like the allot-in action but taking its
 * cargo location from the in warehouse (StockIn) on refresh. The cargo location comes from the
 * first record Service.GetKtypeCargo returns; only the control value and the DataController
 * display field are set from it. Saving chains the base checks, the cargo location check and
 * per-row detail checks, stopping at the first failure. When a loaded bill carries nocostlimit,
 * the grid's total footer is masked.
 */
using CarpaClient.QP.Vch;
using CarpaClient.Plug;
using Carpa;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Browser;


namespace CarpaClient.Vch
{
    public class RepairAllotOutBillAction : GoodsBillAction<RepairAllotOutBillForm, CarpaServer.Vch.Proxy.RepairAllotOutBillServiceProxy>
    {
        #region 基本操作


        /// <summary>
        /// 将窗体和构造窗体需要的数据填充到指定的参数容器(类似WebForm的事件PageLoad)
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        #endregion

        #region 自定义方法


        /// <summary>
        /// 初始化明细行数据
        /// </summary>
        /// <param name="data"></param>
        protected override void _initDetailData(IHashObject data)
        {
            // Each new detail row starts with unit rate 1, no serial number, empty unit names,
            // zero input cost and a batch price of -1.
            data["isunittwo"] = 0;    //单位切换标志
            data["unitrate"] = 1;     //单位倍数
            data["ifserial"] = 0;     //是否序列化
            data["serial"] = "";      //序列号
            data["unitone"] = "";    //基本单位
            data["unittwo"] = "";    //辅助单位
            data["inputcostprice"] = 0;  //用户输入的成本单价
            data["goodsnumberprice"] = -1;  //商品的批号价格
            data["handzerocost"] = 0;   //是否手工成本单位负零
        }

        /// <summary>
        /// 重写刷新方法
        /// </summary>
        public override void _doRefresh()
        {
            // Refresh uses the in warehouse; with none chosen the cargo location is untouched.
            string ktypeid = Form.StockIn.Value.ToString();
            if (string.IsNullOrEmpty(ktypeid)) return;

            SetCargoInfo(ktypeid);
        }

        public override void _refreshUI()
        {
            RepairAllotOutBillForm frm = this.Form;

            string gridReadOnly = frm.hdnGridReadOnly.Value.ToString(); //操作的时候已经查看状态为1, 否则为0

            // Only the exact string "1" makes the form read-only; any other value leaves it
            // editable.
            bool enable = gridReadOnly != "1";  //应该是总体编辑的时候为true

            UIUtils.BatchEnabled(new IControl[] { frm.BillDate, frm.BillCode, frm.Employee, frm.Subsite,
                          frm.Department, frm.StockIn, frm.StockOut, frm.Explain, //头2行
                          frm.Comment, frm.ShowHeadDetail, frm.UserCodeOrFullName, frm.QueryFilter, frm.QueryPtype, frm.btnSendMessage, frm.LoadDraft, frm.VaildataDraft,
                          frm.btnClose, frm.CargoId, frm.entryCode
        }, enable);
            // This must follow BatchEnabled, which set btnClose with the rest; the close button is
            // usable only while the bill is read-only.
            this.Form.btnClose.IsEnabled = !enable;

            frm.Grid.IsReadOnly = !enable;
            frm.auditBill.IsVisible = !enable;
        }

        protected override void doSetRelaceText(IHashObject loadBill)
        {
            //老数据成本隐藏
            if (!loadBill.GetValue<bool>("nocostlimit")) return;

            DataGrid grid = this.Form.Grid;

            Column total = grid.FindColumn("total");
            // Only the total column's footer shows "****"; the row values in that column are not
            // changed here.
            total.FooterReplaceText = "****";
        }

        protected override bool doSaveCheck(Bill data)
        {
            // The first failing check ends the chain, so later checks are skipped.
            return base.doSaveCheck(data) && CheckHeadData(data) && CheckDetailsData(data);
        }

        private bool CheckHeadData(Bill data)
        {
            // The cargo location is required only while its control is visible.
            if (UIUtils.CheckAlert(Form.CargoId.IsVisible && string.IsNullOrEmpty(Form.CargoId.Text), "货位没有填写！"))
                return CursorControl.CheckControl(Form.CargoId);
            return true;
        }
        private bool CheckDetailsData(Bill data)
        {
            // Rows are checked in order; messages number rows from 1, so __rowIndex 0 is reported
            // as row 1.
            for (int i = 0; i < data.details.Count; i++)
            {
                BillDetail row = (BillDetail)data.details[i];
                string itemMsg = string.Format("第{0}行商品没有填写", (row.__rowIndex) + 1);
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(row.qty), itemMsg + "数量！"))
                    return CursorControl.FocusColumn(this.Form.Grid, GridColumnName.Qty, row.__rowIndex);    //聚焦
                // IsNullOrZero combined with != 0 means only a null price raises this alert, since
                // a zero price fails the second test; the total check below works the same way.
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(row.price) && row.price != 0, itemMsg + "单价！"))
                    return CursorControl.FocusColumn(this.Form.Grid, GridColumnName.Price, row.__rowIndex);    //聚焦
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(row.total) && row.total != 0, itemMsg + "金额！"))
                    return CursorControl.FocusColumn(this.Form.Grid, GridColumnName.Total, row.__rowIndex);    //聚焦

                //检测单位倍率问题，移库
                if (ClientBillUtils.CheckGridNunitRate(row, 0)) return false;
            }
            return true;
        }

        #region 事件



        public void doStockInTimeQty(object sender, EventArgs e)
        {
            // Live stock quantities are looked up only while StockQtyInTime is visible.
            if (Form.StockQtyInTime.IsVisible)
            {
                doStockQtyInTimeForDb(sender, e);
            }

        }


        public void DoUpFile(object sender, EventArgs e)
        {
            // Ignored unless the upload button is visible and enabled.
            if (!Form.btnUpFile.IsVisible || !Form.btnUpFile.IsEnabled) return;

            // 附件管理的参数 
            IHashObject param = new HashObject();
            param["readonly"] = Form.hdnGridReadOnly.Value.ToString();//是否可操作
            param["billtype"] = Form.BillType.Value;//单据类型
            param["billindextype"] = 0;  //索引列类型(按月份还是按年号)
            param["billnumberid"] = Form.BillNumberId.Value;//编号
            param["guid"] = Pack.BillGuid;//附件唯一性表示guid
            QP_BillUpFileAction upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction));
            param.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();
            // On Ok the attachment popup is always cleared; it is created again, and the form
            // marked changed, only when GetUpData reports a count above zero.
            upAction.Form.Ok += (s1, e1) =>
            {
                FloatingControlImplement.ClearInCludeFilePopup(this.Form);
                IHashObject upData = upAction.GetUpData;
                if (upData.GetValue<int>("count", 0) > 0)
                {
                    base.doFormChange(Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, BillState.isalter);
                }
            };
        }
        /// <summary>
        /// 选择币别事件的时候
        /// </summary>
        public void CurrencyChange(object sender, EventArgs e)
        {
            IHashObject currency = (IHashObject)Form.Currency.SelectedItem;
            if (currency != null)
            {
                // Copies the chosen currency's rate, trimmed; with no selection the field keeps
                // its text.
                Form.ExchangeRate.Text = currency["rate"].ToString().Trim();
            }
        }

        public void doKtypeChangeNew(object sender, EventArgs e)
        {
            // The base warehouse handling runs first, then the cargo location follows the selector
            // that raised the event.
            doKtypeChange(sender, e);
            XWSelectorEdit se = sender as XWSelectorEdit;
            if (se != null)
            {
                string ktypeid = se.Value.ToString();
                if (string.IsNullOrEmpty(ktypeid)) return;

                SetCargoInfo(ktypeid);
            }
        }

        //设置货位的值
        private void SetCargoInfo(string ktypeid)
        {
            // Only the first record is used; a null or empty result, or a first item that is not
            // an IHashObject, changes nothing.
            IList data = Service.GetKtypeCargo(ktypeid);
            if (data == null || data.Count == 0) return;

            IHashObject row = data[0] as IHashObject;
            if (row == null) return;
            // Only the DataController's display field and the control's value are set here;
            // CargoId's text and the data field are left as they were.
            Form.DataController.SetValue(Form.CargoId.DisplayField, row.GetValue<string>("fullname", ""));
            Form.CargoId.Value = row.GetValue<int>("cargoid", 0);
        }

        #endregion
        #endregion

        #region 生命周期
        public RepairAllotOutBillAction(RepairAllotOutBillForm form) : base(form) { }
        public RepairAllotOutBillAction() : base() { }
        protected override RepairAllotOutBillForm CreateForm() { return GamlReader.LoadForm<RepairAllotOutBillForm>("Vch/RepairAllotOutBill.gaml"); }
        #endregion
    }
}
