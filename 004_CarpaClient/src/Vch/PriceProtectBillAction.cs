// written after PriceProtectGetBillAction, which it cannot derive from (its form is another class): only what its form wires that GoodsBillAction lacks and the values it differs in
using System;
using SelneFen.PriceProtect;
using System.Collections.Generic;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.ImportOCX;
using CarpaClient.PriceProtect;
using System.Windows;
using Carpa.Net;
using CarpaClient.Vch;
using System.ComponentModel;
using CarpaClient.QP.Vch;
using CarpaServer.Vch.Proxy;
using CarpaServer.Common;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 价保执行单 (page ~/Vch/PriceProtectBill.gaml, bill type 149; menu LIMIT_PRICEPROTECT_VCH): the
    /// twin of the price-protection allowance bill (PriceProtectGetBillAction), whose form wires the
    /// same handlers through a proxy of the same methods. It differs where the server's
    /// PriceProtectBillService and BillUtils.PriceProtectSerialSearch differ: the serial search
    /// asks with type 1 (serials of bill type 149).
    /// </summary>
    public class PriceProtectBillAction : GoodsBillAction<PriceProtectBillForm, PriceProtectBillServiceProxy>
    {

        #region 初始化
        #endregion
        
        #region 期初单据
        //按单据类型获取单据信息
        protected override void InitlizeIniBill()
        {            
            //期初单
            if (this.PageParams.ContainsKey("isini") && this.PageParams.GetValue<string>("isini") == "1")
            {
                base.InitlizeIniBill();

                // The fallback Button keeps this from failing when the form has no
                // LoadPriceProtect control.
                Button btn = Form.FindControl<Button>("LoadPriceProtect") ?? new Button();
                btn.IsVisible = false;

                this.Form.Title = "期初价保执行单";
                this.Pack.lblTitle.Text = "期初价保执行单";

                // Opening-balance bills have no price-protection lookup, so the new price and old
                // total must be typed in by hand.
                this.Pack.Grid.FindColumn("newprice").IsReadOnly = false;
                this.Pack.Grid.FindColumn("oldtotal").IsReadOnly = false; 
                this.Form.Import.IsVisible = this.Form.Import.IsVisible && Limit.LIMIT_INI_BILLS_IMPORT;

                // This unconditionally hides Import after the previous line, so the import
                // permission has no effect here.
                this.Form.Import.IsVisible = false;
            }
        }
        #endregion

        #region 方法-保存

        #endregion
     
        #region 方法-序列号/获取最新价

        public void doSerialSearchEnterPress(object sender, TextColumnEnterPressEventArgs e)
        {
            // An empty scan is ignored without any server call.
            if (e.Edit.Value == null || e.Edit.Value.ToString() == "")
            {
                return;
            }
            object serial = e.Edit.Value;
            IHashObject current = new HashObject();
            current["btypeid"] = Form.Btype.Value;
            current["bfullname"] = Form.Btype.Text;
            current["serial"] = serial;
            current["type"] = 1;
            current["stypeid"] = this.Form.Subsite.Value;
            if (UIUtils.CheckAlert(SysData.IfSType && current.ContainsKey("stypeid") && string.IsNullOrEmpty(current.GetValue<string>("stypeid")), "请先选择分支机构！"))
                return;
            if (UIUtils.CheckAlert(current.ContainsKey("btypeid") && current["btypeid"] == null, "请先选择往来单位，以便跟踪历史序列号！"))
                return;

            // The result is written into the selected row when there is one, otherwise into a
            // fresh row object; both go through ModifySelectedRowData with the same fields.
            this.Service.GetSerial(current, delegate(IHashObject result)
            {
                // A non-null msg from the server aborts, and the message is shown as the alert
                // text.
                if (result.ContainsKey("msg"))
                    if (UIUtils.CheckAlert(result["msg"] != null, (result["msg"] != null ? result["msg"].ToString() : "")))
                        return;

                IHashObject data = this.Form.Grid.SelectedRowData;
                if (data != null)
                {
                    data["serial"] = serial;
                    data["typeid"] = result["typeid"];
                    data["usercode"] = result["usercode"];
                    data["fullname"] = result["fullname"];
                    data["oldtotal"] = result["oldtotal"];

                    data["itemid"] = result["itemid"];
                    data["itemname"] = result["itemname"];
                    data["iscombined"] = result["iscombined"];

                    data["customitemid"] = result["customitemid"];
                    data["customitemfrom"] = result["customitemfrom"];
                    data["customitemname"] = result["customitemname"];
                    data["customitemrefid"] = result["customitemrefid"];
                    this.Form.Grid.ModifySelectedRowData(data);
                }
                else
                {
                    IHashObject newRowValue = new HashObject();
                    newRowValue["serial"] = serial;
                    newRowValue["typeid"] = result["typeid"];
                    newRowValue["usercode"] = result["usercode"];
                    newRowValue["fullname"] = result["fullname"];
                    newRowValue["oldtotal"] = result["oldtotal"];

                    newRowValue["itemid"] = result["itemid"];
                    newRowValue["itemname"] = result["itemname"];
                    newRowValue["iscombined"] = result["iscombined"];

                    newRowValue["customitemid"] = result["customitemid"];
                    newRowValue["customitemfrom"] = result["customitemfrom"];
                    newRowValue["customitemname"] = result["customitemname"];
                    newRowValue["customitemrefid"] = result["customitemrefid"];

                    this.Form.Grid.ModifySelectedRowData(newRowValue);
                }
            });
        }

        public void doOldPriceChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject data = this.Form.Grid.SelectedRowData;

            IHashObject current = new HashObject();
            current["btypeid"] = Form.Denominated.Value;
            current["billdate"] = Form.BillDate.Value;
            current["ptypeid"] = data["typeid"];
            current["oldprice"] = data.GetValue<decimal?>("oldprice");
            current["stypeid"] = this.Form.Subsite.Value;
            current["billtype"] = Form.BillType.Value;
            // The row index is captured before the asynchronous call so the reply updates the row
            // that was edited even if the selection moves.
            int index = this.Form.Grid.SelectedRowIndex;
            if (UIUtils.CheckAlert(SysData.IfSType && current.ContainsKey("stypeid") && string.IsNullOrEmpty(current.GetValue<string>("stypeid")), "请先选择分支机构！"))
                return;
            if (UIUtils.CheckAlert(current.ContainsKey("btypeid") && string.IsNullOrEmpty(current.GetValue<string>("btypeid")), "请先选择结算单位！"))
                return;
            // Without a bill date the entered old price is cleared, because the new price is
            // looked up by date.
            if (UIUtils.CheckAlert(current.ContainsKey("billdate") && current["billdate"] == null, "请先填写单据日期！"))
            {
                data["oldprice"] = null;
                this.Form.Grid.ModifyRowData(index, data, true);
                return;
            }

            // Opening-balance bills skip the server lookup and recompute from the prices already
            // on the row.
            if (this.PageParams.GetValue<string>("isini") != "1")
            {
                this.Service.GetPriceProtectPrice(current, delegate(IHashObject result)
                {
                    if (result.ContainsKey("msg"))
                        if (UIUtils.CheckAlert(result["msg"] != null, (result["msg"] != null ? result["msg"].ToString() : "")))
                            return;

                    data["newprice"] = result["newprice"];
                    calcPriceProtectTotal(data);
                    this.Form.Grid.ModifyRowData(index, data, true);
                });
            }
            else
            {
                calcPriceProtectTotal(data);
                this.Form.Grid.ModifyRowData(index, data, true);
            }
        }

        //计算价保金额
        public void calcPriceProtectTotal(IHashObject data)
        {
            // Every clause is OR-ed with ContainsKey, so the total is recomputed whenever each key
            // exists; GetValue then treats a missing or null value as zero, so a row with no new
            // price gets the full old price as its compensation.
            if ((data.ContainsKey("qty") || data.GetValue<decimal>("qty") == 0)
                && (data.ContainsKey("oldprice") || data.GetValue<decimal>("oldprice") == 0)
                && (data.ContainsKey("newprice") || data.GetValue<decimal>("newprice") == 0))
            {
                // Compensation is quantity times the price drop, e.g. qty 3, oldprice 100,
                // newprice 92.5 gives 3 * 7.5 = 22.5; a price rise gives a negative total.
                data["total"] = data.GetValue<decimal>("qty", 0) * (data.GetValue<decimal>("oldprice") - data.GetValue<decimal>("newprice"));
                data["total"] = Math.roundTo(data.GetValue<decimal>("total"), 2);
                // ntotal mirrors total after the two-place rounding, so both columns always agree
                // for rows recalculated here.
                data["ntotal"] = data["total"];
            }
        }

        public override void doQtyChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject data = this.Form.Grid.SelectedRowData;
            calcPriceProtectTotal(data);
            this.Form.Grid.ModifySelectedRowData(data);
        }
        #endregion

        #region 方法-加载商品数据
        #endregion

        #region 工具按钮,, 获得/导入价保单, 上传附件,等
        public void doLoadPriceProtect(object sender, EventArgs e)
        {
            IHashObject bill = (IHashObject)Form.DataSource;
            IHashObject valueParam = new HashObject();
            valueParam["billtype"] = Form.BillType.Value;
            valueParam["btypeid"] = Form.Denominated.Value;
            valueParam["bfullname"] = Form.Denominated.Text;
            valueParam["billdate"] = Form.BillDate.Value;
            // Only the A8 edition requires a branch; other editions always use branch "00001".
            if (AppUtilsClient.produceName == "A8")
            {
                UIUtils.CheckError(string.IsNullOrEmpty(this.Form.Subsite.Text), "请先选择分支机构！");
                valueParam["stypeid"] = this.Form.Subsite.Value;
            }
            else
                valueParam["stypeid"] = "00001";
            SelectPriceProtectAction action = ObjectFactory.Create<SelectPriceProtectAction>(typeof(SelectPriceProtectAction));

            valueParam.CopyTo(action.PageParams);
            action.ExecuteModal();
            // The Closed handler is attached after ExecuteModal returns, so it runs when the
            // selection dialog closes.
            action.Form.Closed += delegate(object sender2, EventArgs e2)
            {
                IList datas = action.Resultdata;
                if (datas == null)
                    return;

                foreach (IHashObject row in datas)
                {
                    // Rows without a priceid are skipped, so only real price-protection entries
                    // are appended.
                    if (!row.ContainsKey("priceid"))
                        continue;

                    IHashObject tempProtectRow = new HashObject();
                    tempProtectRow["protectid"] = row["priceid"];
                    tempProtectRow["typeid"] = row["ptypeid"];
                    tempProtectRow["usercode"] = row["pusercode"];
                    tempProtectRow["fullname"] = row["pfullname"];
                    tempProtectRow["qty"] = row["saleqty"];
                    tempProtectRow["oldtotal"] = Math.roundTo(row.GetValue<decimal>("oldtotal"), 2);
                    tempProtectRow["newprice"] = row.GetValue<decimal>("newprice");
                    tempProtectRow["oldprice"] = row.GetValue<decimal>("oldprice");

                    // Rows loaded from price-protection entries round ntotal to 4 places while
                    // total is left unset here, unlike calcPriceProtectTotal, which rounds both to
                    // 2.
                    tempProtectRow["ntotal"] = Math.roundTo(tempProtectRow.GetValue<decimal>("qty") * (tempProtectRow.GetValue<decimal>("oldprice") -
                        tempProtectRow.GetValue<decimal>("newprice")), 4);

                    tempProtectRow["customitemid"] = row["customitemid"];
                    tempProtectRow["customitemfrom"] = row["customitemfrom"];
                    tempProtectRow["customitemname"] = row["customitemname"];
                    tempProtectRow["customitemrefid"] = row["customitemrefid"];
                    tempProtectRow["ifusegoodsnum"] = row["ifusegoodsnum"];

                    // CheckCanAppend runs before each append so the grid's own row limits apply to
                    // every loaded entry.
                    this.Form.Grid.CheckCanAppend();
                    this.Form.Grid.AppendRowData(tempProtectRow);

                    // Every appended row overwrites the supplier, so with mixed suppliers the last
                    // row wins; the supplier is then locked until the grid is emptied.
                    bill["btypeid"] = row["btypeid"];
                    bill["bfullname"] = row["bfullname"];

                    bill["btypeid"] = row["btypeid"];
                    bill["bfullname"] = row["bfullname"];
                    this.Form.Btype.Value = row["btypeid"];
                    this.Form.Btype.Text = row["bfullname"].ToString();
                    this.Form.Denominated.Value = row["btypeid"];
                    this.Form.Denominated.Text = row["bfullname"].ToString();
                    this.Form.DataController.SetValue(this.Form.Btype.DataField, row["btypeid"]);
                    this.Form.DataController.SetValue(this.Form.Btype.DisplayField, row["bfullname"]);

                    this.Form.Btype.IsReadOnly =true;

                    //默认职员，部门
                    if (string.IsNullOrEmpty(this.Form.Employee.Text))
                    {
                        this.Form.Employee.Value = row.GetValue<string>("etypeid") ?? string.Empty;
                        this.Form.Employee.Text = row.GetValue<string>("efullname") ?? string.Empty;
                        this.Form.DataController.SetValue(this.Form.Employee.DataField, row.GetValue<string>("etypeid") ?? string.Empty);
                        this.Form.DataController.SetValue(this.Form.Employee.DisplayField, row.GetValue<string>("efullname") ?? string.Empty);
                    }
                    if (string.IsNullOrEmpty(this.Form.Department.Text))
                    {
                        this.Form.Department.Value = row.GetValue<string>("dtypeid") ?? string.Empty;
                        this.Form.Department.Text = row.GetValue<string>("dfullname") ?? string.Empty;
                        this.Form.DataController.SetValue(this.Form.Department.DataField, row.GetValue<string>("dtypeid") ?? string.Empty);
                        this.Form.DataController.SetValue(this.Form.Department.DisplayField, row.GetValue<string>("dfullname") ?? string.Empty);
                    }
                    this.Form.Subsite.IsEnabled = false;
                }

                // A single change event after the loop lets dependent fields react once to the
                // final employee.
                this.Form.Employee.RaiseChange();
            };
        }

        #endregion

        #region 方法-行事件处理
        #endregion

        #region 导入数据
        public void ImportData(object sender, EventArgs e)
        {
            // 加上限制文件(2011-07-08)
            UIUtils.CheckError(!Service.IfValidateAccount(), "您的账套没有被激活，不允许导入数据，请确认后重试！");

            //配置信息
            IHashObject config = new HashObject();
            config.Add("UserID", UserInfo.UserID);
            // The session id ties the template sent next to this user's import settings.
            string sessionid = ImportUtils.Add(config);
            ImportUtils.SendConfigData("期初价保执行单导入模板.xml", sessionid);
        }
        #endregion

        #region UI布局管理

        public PriceProtectBillAction(PriceProtectBillForm form) : base(form)
        {
        }

        public PriceProtectBillAction()
        {
        }

        protected override PriceProtectBillForm CreateForm()
        {
            return GamlReader.LoadForm<PriceProtectBillForm>("Vch/PriceProtectBill.gaml");
        }
        #endregion

    }
}
