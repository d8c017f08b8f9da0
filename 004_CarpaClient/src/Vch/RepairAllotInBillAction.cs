/*
 * Page action for a repair allot-in goods bill that moves stock between an out warehouse
 * (StockOut) and an in warehouse (StockIn) and records a cargo location. The cargo location comes
 * from the first record Service.GetKtypeCargo returns for a warehouse id: on refresh that id is
 * StockOut's, and on a warehouse selector change it is the changed selector's. Saving runs the
 * base checks, then the cargo location check, then per-row detail checks. doCaclPrice sends the
 * form data to the server for cost prices and rebinds the form to the result. _refreshUI switches
 * the form between editable and read-only using the hidden hdnGridReadOnly field.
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
using System.Windows;
using System.Collections.Generic;
using System.Windows.Browser;


namespace CarpaClient.Vch
{
    public class RepairAllotInBillAction : GoodsBillAction<RepairAllotInBillForm, CarpaServer.Vch.Proxy.RepairAllotInBillServiceProxy>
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
            // Each new detail row starts with unit rate 1 and the unit switch flag at 0, no serial
            // number, empty unit names, zero input cost and a batch price of -1.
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
            // Refresh uses the out warehouse; when none is chosen the cargo location is left as it
            // is.
            string ktypeid = Form.StockOut.Value.ToString();
            if (string.IsNullOrEmpty(ktypeid)) return;

            SetCargoInfo(ktypeid);
        }

        public override void _refreshUI()
        {
            RepairAllotInBillForm frm = this.Form;

            string gridReadOnly = frm.hdnGridReadOnly.Value.ToString(); //操作的时候已经查看状态为1, 否则为0

            // Only the exact string "1" makes the form read-only; "0", an empty value or anything
            // else leaves it editable.
            bool enable = gridReadOnly != "1";  //应该是总体编辑的时候为true

            UIUtils.BatchEnabled(new IControl[] { frm.BillDate, frm.BillCode, frm.Employee, frm.Subsite,
                          frm.Department, frm.StockIn, frm.StockOut, frm.Explain, //头2行
                          frm.Comment, frm.ShowHeadDetail, frm.UserCodeOrFullName, frm.QueryFilter, frm.QueryPtype, frm.btnSendMessage, frm.LoadDraft, frm.VaildataDraft,
                          frm.btnClose, frm.CargoId,frm.entryCode
        }, enable);
            // This must come after BatchEnabled, which set btnClose along with the rest, so the
            // close button ends up opposite to the others: usable only while the bill is
            // read-only.
            this.Form.btnClose.IsEnabled = !enable;

            frm.Grid.IsReadOnly = !enable;
            // auditBill is shown only in the read-only state, when the grid cannot be edited.
            frm.auditBill.IsVisible = !enable;
        }


        protected override bool doSaveCheck(Bill data)
        {
            // The && chain stops at the first failing check, so later checks do not run once one
            // fails.
            return base.doSaveCheck(data) && CheckHeadData(data) && CheckDetailsData(data);
        }

        private bool CheckHeadData(Bill data)
        {
            // The cargo location is required only while its control is visible; on failure the
            // result of CursorControl.CheckControl for that control is returned.
            if (UIUtils.CheckAlert(Form.CargoId.IsVisible && string.IsNullOrEmpty(Form.CargoId.Text), "货位没有填写！"))
                return CursorControl.CheckControl(Form.CargoId);
            return true;
        }
        private bool CheckDetailsData(Bill data)
        {
            // Rows are checked in order and the first problem ends the check; messages number rows
            // from 1, so __rowIndex 2 is reported as row 3.
            for (int i = 0; i < data.details.Count; i++)
            {
                BillDetail row = (BillDetail)data.details[i];
                string itemMsg = string.Format("第{0}行商品没有填写", (row.__rowIndex) + 1);
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(row.qty), itemMsg + "数量！"))
                    return CursorControl.FocusColumn(this.Form.Grid, GridColumnName.Qty, row.__rowIndex);    //聚焦
                // Price and total only need to be present, so a zero price or total passes, while
                // quantity may be neither null nor zero.
                if (UIUtils.CheckAlert(row.price==null, itemMsg + "单价！请点击计算单价按钮或选择批次！"))
                    return false;
                if (UIUtils.CheckAlert(row.total == null, itemMsg + "金额！请点击计算单价按钮或选择批次！"))
                    return false;

                //检测单位倍率问题
                if (ClientBillUtils.CheckGridNunitRate(row, 0)) return CursorControl.FocusColumn(this.Form.Grid, GridColumnName.Unitrate, row.__rowIndex);
            }
            return true;
        }

        #region 事件

        #region 是否超出了成本单价。actp_caclprice

        //计算单价
        public void doCaclPrice(object sender, EventArgs e)
        {
            // Does nothing unless the calculate-price button is both visible and enabled.
            if (!Form.CaclPrice.IsVisible || !Form.CaclPrice.IsEnabled) return;

            RepairAllotInBillForm form = this.Form; //窗体

            // The cargo fields are added to this copied bill data, so they stay in place when the
            // callback rebinds the form to the same object.
            IHashObject bill = form.SaveData().Clone(); //表数据
            bill["cargoid"] = Form.CargoId.Value;
            bill["cargofullname"] = Form.CargoId.Text;

            if (UIUtils.CheckAlert(bill.GetValue<string>("ktypeidout") == "", "请选择出库仓库！")) return;  //判断出库仓库是否为空
            if (UIUtils.CheckAlert(bill["details"] == null || ((IList)bill["details"]).Count == 0, "请选择商品！"))//判断单据中有没有商品 
                return;

            //计算表体
            Service.GetCostPrice(bill.GetValue<string>("ktypeidout"), (IList)bill["details"], delegate(IList billdetails)
            {
                bill["details"] = billdetails;
                form.DataSource = bill;
            });
        }
        #endregion





        public void doStockInTimeQty(object sender, EventArgs e)
        {
            // Live stock quantities are looked up only while the StockQtyInTime control is
            // visible.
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
            // On Ok the attachment popup is always cleared; only when GetUpData reports a count
            // above zero is the form marked changed and the popup created again in the altered
            // state.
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
                // Copies the chosen currency's rate, trimmed, into the exchange rate; with no
                // selection the field keeps its text.
                Form.ExchangeRate.Text = currency["rate"].ToString().Trim();
            }
        }

        public void doKtypeChangeNew(object sender, EventArgs e)
        {
            // The base warehouse handling runs first, then the cargo location is refreshed from
            // whichever selector raised the event, in or out.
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
            // Only the first returned record is used; a null or empty result, or a first item that
            // is not an IHashObject, leaves the cargo location unchanged.
            IList data = Service.GetKtypeCargo(ktypeid);
            if (data == null || data.Count == 0) return;

            IHashObject row = data[0] as IHashObject;
            if (row == null) return;
            // Both the control and the DataController's display and data fields are set, with 0
            // and an empty name as defaults for missing values.
            Form.CargoId.Value = row.GetValue<int>("cargoid", 0);
            Form.CargoId.Text= row.GetValue<string>("fullname", "");
            Form.DataController.SetValue(Form.CargoId.DisplayField, row.GetValue<string>("fullname", ""));
            Form.DataController.SetValue(Form.CargoId.DataField, row.GetValue<int>("cargoid", 0));

        }
        /// <summary>
        /// 重写自定义的选择好出仓库后在设置列的出仓库记录
        /// </summary>
        /// <param name="sender"></param>
        public override void ChangeGridKtype(SelectorEdit sender)
        {
            string ktypeid = sender.Value.ToString();
            string fullname = sender.Text.ToString();
            // The name is lowercased, so StockIn writes ktypeid2 and kfullname2 and StockOut
            // writes ktypeid and kfullname in every row; any other name changes no fields.
            string name = sender.Name.ToLower();

            DataGrid grid = Pack.Grid;
            int count = grid.RecordCount;
            for (int row = 0; row < count; row++)
            {

                IHashObject record = grid.GetRowData(row);
                // Rows with no data are skipped; every other row is written back through
                // ModifyRowData, even when the name matched neither case.
                if (record == null)
                {
                }
                else
                {
                    //设置行数据
                    if (name == "stockin")
                    {
                        record["ktypeid2"] = ktypeid;
                        record["kfullname2"] = fullname;
                    }

                    //设置行数据
                    if (name == "stockout")
                    {
                        record["ktypeid"] = ktypeid;
                        record["kfullname"] = fullname;
                    }

                    grid.ModifyRowData(row, record, true);
                }
            }
        }
        #endregion
        #endregion  


        #region 生命周期
        public RepairAllotInBillAction(RepairAllotInBillForm form) : base(form) { }
        public RepairAllotInBillAction() : base() { }
        protected override RepairAllotInBillForm CreateForm() { return GamlReader.LoadForm<RepairAllotInBillForm>("Vch/RepairAllotInBill.gaml"); }
        #endregion
    }
}
