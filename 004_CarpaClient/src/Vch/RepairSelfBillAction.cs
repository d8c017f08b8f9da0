/*
 * Drives the repair request bill form: it loads the form layout, prefills the header from a chosen
 * repair receipt, switches controls between editable and read-only, and validates header and
 * detail rows before saving. The form's DataSource hash is the shared state. doWriteReceive
 * rebuilds it from a receipt row. doSummaryChanged, doWxtotalChange and doWxfDataChange keep its
 * total, wxtotal and totalmoney values consistent with one another. A caller may set _selectedData
 * before Initialize runs so that the bill opens already linked to a receipt. The remaining public
 * methods are event handlers for product lookup, file upload, currency choice, printing and grid
 * header rendering.
 */
using System;
using SelneFen.Vch;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using CarpaServer.Common;
using CarpaServer.Vch;
using CarpaServer.Vch.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CommonAttribute;
using CarpaClient.QP.Vch;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;


using CarpaClient.Utils;

using CarpaClient.Plug;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using Label = Galbenia.Windows.Controls.Label;
namespace CarpaClient.Vch{
/// <summary>
/// 维修请求单Action
/// </summary>
[ExtendMap]
public class RepairSelfBillAction :GoodsBillAction<RepairSelfBillForm, RepairSelfBillServiceProxy> {
    /// <summary>
    /// The form is built from the RepairSelfBill gaml layout rather than from controls created in
    /// code.
    /// </summary>
    protected override RepairSelfBillForm CreateForm() {
        return GamlReader.LoadForm<RepairSelfBillForm>("Vch/RepairSelfBill.gaml");
    }
    public RepairSelfBillAction(RepairSelfBillForm form) : base(form) {
    }
    public RepairSelfBillAction() {
    }

    public override void Initialize() {
        // Base initialization runs before the steps below, which read Form, Pack and
        // ServerContext.
        base.Initialize();

        //控件自动排列
        ControlAutoRank cxi = new ControlAutoRank(Form, 40);
        cxi.SetFlowPanelColumnCount();

        //接件单信息：
        var b = _selectedData;
        // Only the first row of the preset receipt list is used, so a non-null list must hold at
        // least one row.
        if (b != null) {
            //接件号赋值：
            doWriteReceive((IHashObject)((IList)b)[0]);
        }
        Form.Serial.FilterChars = AppUtils.GetSerialFilterChars();
        // Subsite is locked only when all three hold: a subsite is already set, the bill type
        // loads a draft, and the server setting forbids changing it.
        if (!string.IsNullOrEmpty(Convert.ToString(Form.Subsite.Value)) && BillTypeExt.isLoadBillDraft(Pack.BillType) && !(bool)ServerContext["IfStypeCanModify"]) {
            Pack.Subsite.IsReadOnly = true;
        }
    }

    /// <summary>
    /// 维修请求单设置其他控件的样式，例如仓库、合同等
    /// </summary>
    public override void SetOtherControlLableColor() {
        // Both warehouse selectors get an empty label colour through this override hook.
        Form.StockOut.LabelTextColor = "";
        Form.StockIn.LabelTextColor = "";
    }

    /// <summary>
    /// Each new detail row starts as a single-unit item with rate 1, no serial tracking, empty unit
    /// names and zero input cost.
    /// </summary>
    protected override void _initDetailData(IHashObject data) {
        /* 表体默认数据 */
        //是否是多单位
        data["isunittwo"] = 0;
        //单位换算率为  1
        data["unitrate"] = 1;
        //是否启用序列号
        data["ifserial"] = 0;
        //序列号
        data["serial"] = "";
        //主单位
        data["unitone"] = "";
        //副单位
        data["unittwo"] = "";
        //原始本位币单价
        data["inputcostprice"] = 0;
        data["goodsnumberprice"] = -1;
        //0成本限制
        data["handzerocost"] = 0;
    }

    /// <summary>
    /// 接件单信息
    /// </summary>
    IList selectedReceiveData;
    /// <summary>
    /// Initialize reads this list to decide whether to prefill the header from a receipt.
    /// </summary>
    public IList _selectedData {
        get { return selectedReceiveData; }
        set { selectedReceiveData = value; }
    }
    public override void _refreshUI() {
        string hdnGridReadOnlyValue = Form.hdnGridReadOnly.Value.ToString();
        // b is true when the form is editable. For example, a hidden value of "1" gives b false:
        // header controls are disabled, the close button is enabled, both grids are read-only and
        // the audit marker is shown.
        bool b = hdnGridReadOnlyValue != "1";
        IControl[] ctrls = new IControl[] {
            Form.BillDate, Form.BillCode, 
            Form.Employee, Form.Subsite, Form.Department,
            Form.Btype, Form.WxMan,
            Form.StockIn, Form.StockOut, Form.Explain, Form.Comment,Form.ShowHeadDetail,Form.Stock3,
            Form.Serial, Form.BuyDate, Form.ErrDes, Form.WxTotal,
            Form.GridSelect, Form.UserCodeOrFullName, Form.QueryFilter,
            Form.QueryPtype, Form.LoadReceive, Form.btnSendMessage,
            Form.LoadDraft, Form.VaildataDraft, Form.VaildataSave, Form.btnClose,
            Form.Denominated,Form.entryCodeIn,Form.entryCodeOut,Form.TotalMoney
        };
        BatchEnabled(ctrls, b);
        // The close button is the inverse of the batch, so it is usable only in read-only mode.
        Form.btnClose.IsEnabled = !b;

        //表体处理：
        Form.GridIn.IsReadOnly = !b;
        Form.GridOut.IsReadOnly = !b;
        Form.auditBill.IsVisible = !b;


        // Once a receipt is linked (id above 0), the receipt-derived fields stay locked even when
        // the form is editable; otherwise they follow the read-only state.
        if (Form.JieJianBillNumberId.Value != null && Convert.ToInt32(Form.JieJianBillNumberId.Value) > 0) {
            doJieJianInfoReadOnly(true);
        } else {
            doJieJianInfoReadOnly(!b);
        }
    }

    public override void _doRefresh() {
        // A refresh unlocks the receipt-derived fields without checking whether a receipt is
        // linked.
        doJieJianInfoReadOnly(false);
    }
    protected override bool doSaveCheck(Bill data) {
        // The checks short-circuit in order, so header checks run only after the base check
        // passes, and detail checks only after the header passes.
        return CursorControl.doSaveCheckOld(data, Pack) && CheckHeadData(data) && CheckDetailsData(data);
    }

    /// <summary>
    /// 表头数据检查
    /// </summary>
    /// <returns></returns>
    bool CheckHeadData(Bill data) {
        // Each empty field raises an alert and returns the result of focusing the matching
        // control, so only the first missing field is reported. Note that btypeid maps to the
        // Denominated control and dealbtypeid maps to the Btype control.
        if (UIUtils.CheckAlert(string.IsNullOrEmpty(data.btypeid), "结算单位不能为空！")) return CursorControl.CheckControl(Form.Denominated);
        else if (UIUtils.CheckAlert(string.IsNullOrEmpty(data.dealbtypeid), "往来单位不能为空！")) return CursorControl.CheckControl(Form.Btype);
        else if (UIUtils.CheckAlert(string.IsNullOrEmpty(data.ktypeid3), "维修仓库不能为空！")) return CursorControl.CheckControl(Form.Stock3);
        else if (UIUtils.CheckAlert(string.IsNullOrEmpty(data.ptypeid), "维修商品不能为空！")) return CursorControl.CheckControl(Form.Ptype);
        return true;
    }

    /// <summary>
    /// 表体数据检查
    /// </summary>
    /// <returns></returns>
    bool CheckDetailsData(Bill data) {
        // Outgoing rows are checked for quantity, price, amount and unit rate; incoming rows are
        // checked only for quantity. Messages number rows from 1, so __rowIndex 0 is reported as
        // row 1.
        if (data.detailsout != null) {
            for (int i = 0; i < data.detailsout.Count; i++) {
                var v = data.detailsout[i];
                string tipHead = string.Format("出库第{0}行商品没有填写", v.__rowIndex + 1);
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(v.qty), tipHead + "数量！")) return CursorControl.FocusColumn(Form.GridOut, GridColumnName.Qty, v.__rowIndex);
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(v.price) && v.price != 0, tipHead + "单价！")) return CursorControl.FocusColumn(Form.GridOut, GridColumnName.Price, v.__rowIndex);
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(v.total) && v.total != 0, tipHead + "金额！")) return CursorControl.FocusColumn(Form.GridOut, GridColumnName.Total, v.__rowIndex);
                // When the unit-rate helper reports a problem, focus moves to that row's unit-rate
                // column.
                if (ClientBillUtils.CheckGridNunitRate(v, 2)) return CursorControl.FocusColumn(Form.GridOut, GridColumnName.Unitrate, v.__rowIndex);
            }
        }
        if (data.detailsin != null) {
            for (int i = 0; i < data.detailsin.Count; i++) {
                var v = data.detailsin[i];
                string tipHead = string.Format("入库第{0}行商品没有填写", v.__rowIndex + 1);
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(v.qty), tipHead + "数量！")) return CursorControl.FocusColumn(Form.GridIn, GridColumnName.Qty, v.__rowIndex);
            }
        }
        return true;
    }

    public void doLoadReceive(object sender, EventArgs e) {
        // A deal unit, and also a subsite when SysData.IfSType is set, are asked for before the
        // receipt picker opens.
        if (Form.Btype.Value == null || Form.Btype.Text == "") {
            UIUtils.CheckError(true, "请先选择往来单位！");
        }
        if (SysData.IfSType && Form.Subsite.Value.ToString() == "") {
            UIUtils.CheckError(true, "请先选择分支机构！");
        }
        //选择维修接件：
        SelectRepairReceiveAction action = ObjectFactory.Create<SelectRepairReceiveAction>(typeof(SelectRepairReceiveAction));

        // The picker is filtered by the current bill type and subsite.
        action.PageParams["billtype"] = Form.BillType.Value;
        action.PageParams["stypeid"] = Form.Subsite.Value;
        action.ExecuteModal();
        // When the picker's Ok fires, the chosen receipt row is written into the header.
        action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1) {
            //填充维修请求单：
            IHashObject selectedData = action.ReturnRowData;
            doWriteReceive(selectedData);
        };
    }

    /// <summary>
    /// 回写数据到维修接件单
    /// </summary>
    /// <param name="selectedData"></param>
    void doWriteReceive(IHashObject selectedData) {
        // Starts from the current form data, so fields not taken from the receipt keep their
        // values. Watch the key renames: ktypeid becomes ktypeid3, btypeid1 becomes btypeid,
        // jiejianid becomes jiejianbillnumberid, and the receipt's own id becomes jiejianid.
        IHashObject oldok = Form.SaveData();
        //跟进接件单信息：初始化数据
        oldok["ktypeid3"] = selectedData["ktypeid"];  //维修仓库
        oldok["kfullname3"] = selectedData["ktypename"];
        oldok["btypeid"] = selectedData["btypeid1"];  //客户
        oldok["bfullname"] = selectedData["btypename"];
        oldok["dealbtypeid"] = selectedData["dealbtypeid"];  //往来单位
        oldok["dealbname"] = selectedData["dealbname"];
        oldok["jiejiancode"] = selectedData["jiejiancode"];  //接件单编码
        oldok["jiejianbillnumberid"] = selectedData["jiejianid"];
        oldok["ptypeid"] = selectedData["typeid"];  //商品
        oldok["pfullname"] = selectedData["fullname"]; //商品名字
        oldok["serial"] = selectedData["serial"];
        oldok["buydate"] = selectedData["buydate"];
        oldok["wxtotal"] = selectedData["total"];
        oldok["jiejianid"] = selectedData["id"];  //接件ID
        oldok["errdes"] = selectedData["errdes"];  //故障描述
        //接件单里面的“维修人”信息带入到请求单：
        oldok["wxmanid"] = selectedData["wxretypeid"];
        oldok["wxmanfullname"] = selectedData["efullname"];
        //维修挂接分支机构
        oldok["stypeid"] = selectedData["stypeid"];
        oldok["sfullname"] = selectedData["sfullname"];

        // Receipt-derived fields are locked as soon as a receipt is applied.
        doJieJianInfoReadOnly(true);
        //分支机构不同，需要重新获取单据编号
        if (Convert.ToString(Form.Subsite.Value) != selectedData.GetValue("stypeid", "")) {
            oldok = Service.LoadReceiveReGetBillCode(oldok);
        }
        Form.DataSource = oldok;
        // Control-change triggering is switched on only while the receipt's custom data is
        // imported, then switched off again.
        Pack.IsTriggerControlChange = true;
        ImportBillLoadCustomData(BillType.RepairReceive, oldok.GetValue<int>("jiejianbillnumberid"));
        Pack.IsTriggerControlChange = false;
    }

    /// <summary>
    /// 接件单信息控件只读设置
    /// </summary>
    /// <param name="b"></param>
    private void doJieJianInfoReadOnly(bool b) {
        Form.Btype.IsReadOnly = b;
        Form.Ptype.IsReadOnly = b;
        Form.Serial.IsReadOnly = b;
        Form.BuyDate.IsReadOnly = b;
        //分支机构：
        Pack.Subsite.IsReadOnly = b;
    }

    /// <summary>
    /// 打印报表详细数据初始化
    /// </summary>
    public void doInitReportDetailData(object sender, ReportInitDetailDataEventArgs e) {
        DataGrid grid = e.Grid;
        IHashObject data = e.Data;
        // Out-grid rows are tagged "出库" when printed; rows from any other grid are tagged "入库".
        data["gridtype"] = grid == Form.GridOut ? "出库" : "入库";
    }

    /// <summary>
    /// 合计事件
    /// </summary>
    public void doSummaryChanged(object sender, EventArgs e) {
        // Header totals come from the summary of the out grid's total column. For example, a sum
        // of 150 with wxtotal 50 gives totalmoney 200; a null sum gives totalmoney equal to
        // wxtotal.
        XWGrid grid = Form.GridOut;
        IHashObject data = Form.DataSource as IHashObject;
        if (data != null) {
            Column column = grid.Columns["total"];
            decimal? total = column.SummaryValue;
            data["total"] = total;
            Form.Total.Value = total;
            //如果总成本中有维修成本，则合计成本中要加上总成本
            if (data.ContainsKey("wxtotal") && AppUtils.IsNumber(data["wxtotal"])) {
                if (total == null)
                    data["totalmoney"] = data["wxtotal"];
                else
                    data["totalmoney"] = total + data.GetValue<decimal>("wxtotal");
                Form.TotalMoney.Value = data["totalmoney"];
            } else {
                // Without a numeric wxtotal, only the control shows the sum; data["totalmoney"] is
                // left unchanged.
                Form.TotalMoney.Value = total;
            }
        }
    }

    /// <summary>
    /// 我方成本改变
    /// </summary>
    public void doWxtotalChange(object sender, EventArgs e) {
        IHashObject data = Form.DataSource as IHashObject;
        // The edited cost is stored first so that the summary below adds the new wxtotal into
        // totalmoney.
        data["wxtotal"] = Form.WxTotal.Value;
        doSummaryChanged(sender, e);
    }

    /// <summary>
    /// 商品编码选择时绑定网络商城
    /// </summary>
    public void doPTypeEnterPress(object sender, EnterPressEventArgs e) {
        SelectorEdit edit = (SelectorEdit)sender;
        // Pressing Enter on unchanged, non-empty text cancels the event and keeps the current
        // selection without a lookup.
        if (edit.Text != "" && !edit.IsTextChanged) {
            e.Cancel = true;
            return;
        }
        string searchText = edit.Text;
        if (searchText != "") {
            //服务商品即保修商品,带出有供应商编码的商品(销售也改此方法)
            string goodType = "1";
            // goodType is "1" when this bill type shows service goods and "0" otherwise; it is
            // passed to the base-info lookup.
            if (!AppBillUtils.isShowServiceGoods(Pack.BillType)) {
                goodType = "0";
            }
            IHashObject data = Service.BillQueryBaseInfoService("14", searchText,goodType);
            // On a match, the editor and both bound data fields are set and the event is
            // cancelled. With no match, Cancel is left untouched.
            if (data != null && data["typeid"].ToString() != "") {
                edit.Value = data["typeid"].ToString();
                edit.Text = data["fullname"].ToString();
                Form.DataController.SetValue(edit.DataField, data["typeid"]);
                Form.DataController.SetValue(edit.DisplayField, data["fullname"]);
                e.Cancel = true;
            }
        }
    }

    /// <summary>
    /// 单据文件上传
    /// </summary>
    public void DoUpFile(object sender, EventArgs e) {
        //按钮可视/可用与否
        if ((!Form.btnUpFile.IsVisible) || (!Form.btnUpFile.IsEnabled)) return;

        // Page parameters for the upload dialog pass the read-only flag as a string, along with
        // the bill type, bill id and temporary guid.
        IHashObject param = new HashObject();
        param["readonly"] = Form.hdnGridReadOnly.Value.ToString();
        param["billtype"] = Form.BillType.Value; //单据类型
        param["billindextype"] = 0; //单据索引类型：0单据本身，1增量
        param["billnumberid"] = Form.BillNumberId.Value; //单据标识
        param["guid"] = Pack.BillGuid; //单据临时guid

        QP_BillUpFileAction upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction));
        param.CopyTo(upAction.PageParams);

        upAction.ExecuteModal();
        upAction.Form.Ok += delegate(object s1, System.ComponentModel.CancelEventArgs e1) {
            // After Ok, the attachment popup is cleared. If the upload reports a count above 0,
            // the form is marked changed and the popup is rebuilt.
            FloatingControlImplement.ClearInCludeFilePopup(Form);
            IHashObject result = upAction.GetUpData;
            if (result.GetValue<int>("count", 0) > 0) {
                doFormChange(Form, null);
                FloatingControlImplement.CreatePopupIncludeFile(this.Pack.Form, BillState.InUse);
            }
        };

    }

    /// <summary>
    /// 币种改变事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void CurrencyChange(object sender, EventArgs e) {

        // The selected currency's rate is copied into the exchange-rate text, trimmed; a null
        // selection leaves the rate as it was.
        IHashObject selectedItem = (IHashObject)Form.Currency.SelectedItem;
        if (selectedItem != null) {
            Form.ExchangeRate.Text = selectedItem["rate"].ToString().Trim();
        }
    }

    public override bool CheckCargoIsEmpty(IHashObject data, bool flag = false) {

        // The empty-cargo check is delegated to the shared helper, with the pack and flag passed
        // through.
        return ClientBillUtils.CheckCargoIsEmpty(Pack, data, flag);
    }

    public override void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e) {
        // Base edit handling runs before the shared bill helper.
        base.doGridCellBeginEdit(sender, e);
        ClientBillUtils.doGridCellBeginEdit(sender, e);
    }

    public void doSelectionBeforeChangedNew(object sender, EventArgs e) {
        ClientBillUtils.doSelectionBeforeChangedNew(sender, e);
    }

    public void DoLeftCornerHeaderRendering(object sender, DataGridLeftCornerHeaderRenderingEventArgs e) {
        // The grid named "GridIn" gets an "入库" corner label and any other grid gets "出库"; the
        // label is named "lbcp" plus the grid name.
        string name = (sender as DataGrid).Name;
        Label label = new Label();
        label.Text = name == "GridIn" ? "入库" : "出库";
        label.FontSize = 14;
        label.BoldFont = true;
        label.Name = "lbcp" + name;
        e.Content = label;
    }

    internal void doWxfDataChange(object sender, EventArgs e) {
        // After the shared data-change handling, WxTotal is derived the reverse way from
        // doSummaryChanged. Null or zero totals are first set to 0, so TotalMoney 200 with Total
        // null gives Total 0 and WxTotal 200.
        doDataChange(sender, e);
        if (Form.TotalMoney.Value == null || Convert.ToDecimal(Form.TotalMoney.Value) == 0)
            Form.TotalMoney.Value = 0;
        if (Form.Total.Value == null || Convert.ToDecimal(Form.Total.Value) == 0)
            Form.Total.Value = 0;
        Form.WxTotal.Value = Convert.ToDecimal(Form.TotalMoney.Value) - Convert.ToDecimal(Form.Total.Value);
    }
}
}
