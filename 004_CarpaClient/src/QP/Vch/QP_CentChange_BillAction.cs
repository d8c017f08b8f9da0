/*
 * Drives a bill form on which goods are exchanged for membership-card points. A product's point
 * value is stored in the row's "price" column, and each row's total is rounded up to a whole
 * number. Entering a card opens a modal dialog, and the returned card data fills the header,
 * hidden fields and any empty employee, department and subsite fields. The summed grid total is
 * checked against the card's points when saving. Header editability follows the hdnGridReadOnly
 * flag, and attachment and currency handlers update the form in place.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Carpa.Collections;
using Carpa.Net;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaClient.Vch;
using CarpaServer.Common.Proxy;
using CarpaServer.QP.Vch.Proxy;
using Carpa.Silverlight.Framework;

namespace CarpaClient.QP.Vch
{
    #region 透支单据操作类

    // Action
    public class QP_CentChange_BillAction : GoodsBillAction<QP_CentChange_BillForm, QP_CentChange_BillServiceProxy>
    {
        public QP_CentChange_BillAction(QP_CentChange_BillForm form)
            : base(form)
        {
        }

        public QP_CentChange_BillAction()
        {
        }

        protected override QP_CentChange_BillForm CreateForm()
        {
            // Builds the form from its layout file at this relative path instead of from code.
            return GamlReader.LoadForm<QP_CentChange_BillForm>("QP/Vch/QP_CentChange_Bill.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            
        }

        /*不同的表单需要重写该方法，以达到表单效果 多种form通用*/
        public override void _refreshUI()
        {
            QP_CentChange_BillForm Form = this.Form;
            // The hidden field must hold a value here, because ToString is called on it directly;
            // "1" marks the bill as read-only.
            string readstr = Form.hdnGridReadOnly.Value.ToString();
            // Note the inverted sense: readonlye is true when the bill is editable, and false only
            // when the flag is "1".
            bool readonlye = (readstr != "1");

            IControl[] contl = new IControl[] { Form.VipInput,Form.BillDate,Form.BillCode,Form.Employee,Form.Subsite,
                                                      Form.Department,Form.Btype,Form.Stock,Form.Explain,Form.Comment,Form.ShowHeadDetail,
                                                       Form.UserCodeOrFullName,Form.QueryFilter,Form.QueryPtype,Form.btnSendMessage,
                Form.LoadAuditBill,Form.LoadDraft,Form.VaildataDraft,Form.VaildataSave,Form.Denominated,Form.warehouseoutday,Form.linkAddr,Form.linkMan,Form.linkTel,Form.IsNeedTransport};
            // Header controls and the query, draft and save buttons are enabled only when the bill
            // is editable.
            BatchEnabled(contl, readonlye);
            // The close button, the grid's read-only state and the audit button all take the
            // opposite state: they are active only when the bill is read-only.
            Form.btnClose.IsEnabled = !readonlye;
            Form.Grid.IsReadOnly = !readonlye;
            Form.auditBill.IsVisible = !readonlye;
        }


        /// <summary>
        /// 1、取当前商品积分
        /// </summary>
        /// <param name="ptypeid"></param>
        /// <returns></returns>
        private decimal? GetPtypeChangeCent(string ptypeid)
        {
            // Asks the service for the product's point value and returns its "price" entry as a
            // nullable decimal.
            return Service.GetPtypeChangeCent(ptypeid).GetValue<decimal?>("price"); //获取商品积分
          
        }

        /// <summary>
        /// 重写商品选择后回对行赋值
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="selectedData"></param>
        public override void _doPtypeSelectorFillData(IHashObject rowData, IHashObject selectedData)
        {

            // The base fill runs first so the row already carries "typeid"; the price it set is
            // then replaced by the point value.
            base._doPtypeSelectorFillData(rowData, selectedData);
            // From here on the row's "price" holds points, not money, and doCalTotal multiplies it
            // by qty to give the row's point total.
            rowData["price"] = GetPtypeChangeCent(rowData.GetValue<string>("typeid"));  //积分

        }

        //会员卡录入
        public void doCentChangeVipCardInput(object sender, EventArgs e)
        {
            //积分兑换业务会处理透支走销售的逻辑，所以可能会走到这里，但在此处屏蔽掉
            if (PageParams.GetValue<string>("ModifyAuditBill") == "1")
                return;
            // If the grid is flagged read-only ("1"), card input is ignored; a missing hidden
            // field does not block it.
            Form form = Pack.Form;
            HiddenField v = form.FindControl<HiddenField>("hdnGridReadOnly");
            if (!AppUtils.ObjIsNullOrEmpty(v) && v.Value.ToString() == "1")
                return;

            IHashObject ip = new HashObject();
            // The bill date is required and is passed to the card dialog in its page parameters.
            ip["billdate"] = ((DateEdit)form.FindControl("BillDate")).Value; //单据日期

            if (UIUtils.CheckAlert(ip["billdate"] == null, "请先输入单据日期才能录入会员卡！"))
                return;
            PageAction vipAction;
            // The dialog action is created through the factory and shown modally with the bill
            // date as its parameters.
            vipAction = ObjectFactory.Create<PageAction>(typeof(VipCardInputAction));
            Form vipCardInputform = vipAction.Form;
            vipAction.PageParams = ip;
            vipAction.ExecuteModal();
            // On Ok, the card data that the dialog put under "vipcardinfo" in its PageParams is
            // applied to this bill, then the custom-field display is refreshed.
            vipCardInputform.Ok += (senderVip, eVip) =>
            {
                IHashObject retdata = (IHashObject)vipAction.PageParams["vipcardinfo"];  
                doVipDeal(retdata);
                CostomFieldUtils.UpdataDisplayData(this.Form);
            };
        }

        /// <summary>
        /// 处理会员卡录入后返回的会员卡信息
        /// </summary>
        /// <param name="vipcardinfo"></param>
        private void doVipDeal(IHashObject vipcardinfo)
        {
            // VipCardNo and VipCardKl keep the card code and discount type, which the save check
            // and other handlers read.
            HiddenField hiddenVip = Form.FindControl("VipCardNo") as HiddenField;
            HiddenField hideKl = Form.FindControl("VipCardKl") as HiddenField;
            // Runs before the "msg" test below, so the stored card info, discount reset and Btype
            // writes happen for a failed lookup too.
            NullVipCardInfo(vipcardinfo);
            TextLabel vipcardnote = Form.FindControl("VipCardNote") as TextLabel;
            XWSelectorEdit edAType = Form.FindControl("Atype") as XWSelectorEdit;
            string cmixpay ="";
            // A "msg" entry means the card lookup did not succeed, so the card number, discount
            // type and note are cleared and nothing else changes.
            if (vipcardinfo.ContainsKey("msg"))
            {
                hiddenVip.Value = null;
                hideKl.Value = null;
                vipcardnote.Text = null;
            }
            else
            {
                // "discounttype" must parse as an int, or int.Parse throws; for example 6 gives
                // the second member-price label from getPriceInfo.
                cmixpay = getPriceInfo(int.Parse(vipcardinfo["discounttype"].ToString()));
                // Marks the bill as modified so it counts as changed.
                _modified = true;
                hiddenVip.Value = vipcardinfo["vipcardcode"];
                hideKl.Value = vipcardinfo["discounttype"];

                // Header data is read once here; the card-derived fields below are written into
                // this hash object.
                IHashObject rowdatamaster = Form.SaveData();
                // Stored-value cards ("iscz" is "1") also show their balance, formatted with the
                // configured total-rounding digits; other cards omit it.
                if (vipcardinfo["iscz"].ToString() == "1")
                {
                    vipcardnote.Text = string.Format("会员卡号:{0}，结算单位：{1}，持卡人：{2}，商品折扣：{3}，储值余额：{4}，积分余额：{5}，卡类型：{6}",
                     vipcardinfo["vipcardcode"],
                     vipcardinfo.GetValue<string>("bfullname", ""),
                     vipcardinfo.GetValue<string>("bname", ""),
                     cmixpay,
                     vipcardinfo.GetValue<decimal>("czyemoney").ToString("N" + DigitConfig.GetRountDigit(DigitType.Total)),
                     vipcardinfo.GetValue<int>("endcent"),
                     vipcardinfo.GetValue<string>("typename", "未知"));
                }
                else
                {
                    vipcardnote.Text = string.Format("会员卡号:{0}，优惠政策：{1}", vipcardinfo["vipcardcode"], cmixpay);
                    // The note ends up with card code, settlement unit, holder, discount label,
                    // point balance and card type, with "未知" when the type name is missing.
                    vipcardnote.Text = string.Format("会员卡号:{0}，结算单位：{1}，持卡人：{2}，商品折扣：{3}，积分余额：{4}，卡类型：{5}",
                     vipcardinfo["vipcardcode"],
                     vipcardinfo.GetValue<string>("bfullname", ""),
                     vipcardinfo.GetValue<string>("bname", ""),
                     cmixpay,
                     vipcardinfo.GetValue<int>("endcent"),
                     vipcardinfo.GetValue<string>("typename", "未知"));
                    
                }
                rowdatamaster["vipcardnote"] = vipcardnote.Text;
                vipcardnote.TextColor = "Red"; //颜色
                // The trading unit comes from the card's btypeid and falls back to the header's
                // current btypeid when the card has none; the name follows the same rule.
                rowdatamaster["dealbtypeid"] = string.IsNullOrEmpty(vipcardinfo.GetValue<string>("btypeid")) ? rowdatamaster.GetValue<string>("btypeid") : vipcardinfo.GetValue<string>("btypeid"); //往来单位
                rowdatamaster["dealbname"] = string.IsNullOrEmpty(vipcardinfo.GetValue<string>("bfullname")) ? rowdatamaster.GetValue<string>("bfullname") : vipcardinfo.GetValue<string>("bfullname"); //往来单位
                // totalcent and begincent from the card are what doSaveCheck compares against the
                // bill total.
                rowdatamaster["totalcent"] = vipcardinfo.GetValue<decimal>("totalcent"); //会员卡的积分总数
                rowdatamaster["begincent"] = vipcardinfo.GetValue<decimal>("begincent"); //会员卡的积分消费基数
                // The same fallback values are also pushed into the data controller so the Btype
                // selector's bound fields match.
                Form.DataController.SetValue(Form.Btype.DataField, string.IsNullOrEmpty(vipcardinfo.GetValue<string>("btypeid")) ? rowdatamaster.GetValue<string>("btypeid") : vipcardinfo.GetValue<string>("btypeid"));
                Form.DataController.SetValue(Form.Btype.DisplayField, string.IsNullOrEmpty(vipcardinfo.GetValue<string>("bfullname")) ? rowdatamaster.GetValue<string>("bfullname") : vipcardinfo.GetValue<string>("bfullname"));
                if (Form.Denominated != null)
                {
                    // The settlement unit is replaced only when the card has a btypeid;
                    // RaiseChange then runs that control's change handlers with the new value.
                    if (!string.IsNullOrEmpty(vipcardinfo.GetValue<string>("btypeid", "")))
                    {
                        Pack.Form.DataController.SetValue(Form.Denominated.DataField, vipcardinfo.GetValue<string>("btypeid") ?? string.Empty);
                        Pack.Form.DataController.SetValue(Form.Denominated.DisplayField, vipcardinfo.GetValue<string>("bfullname") ?? string.Empty);
                        Form.Denominated.Value = vipcardinfo.GetValue<string>("btypeid", "");
                        Form.Denominated.Text = vipcardinfo.GetValue<string>("bfullname", "");
                        Form.Denominated.RaiseChange(); //在本币处触发会员卡事件
                        rowdatamaster["btypeid"] = vipcardinfo.GetValue<string>("btypeid", "");
                        rowdatamaster["bfullname"] = vipcardinfo.GetValue<string>("bfullname", "");
                    }
                }
                bool ifchangSubsite = false;
                bool ifchangEtype = false;
                // Employee, department and subsite are filled from the card only when they are
                // still empty; the flags record whether a change event is needed.
                ifchangEtype = NullEmployee(vipcardinfo, ifchangEtype);
                NullDepartment(vipcardinfo);
                ifchangSubsite = NullSubsite(vipcardinfo, ifchangSubsite);
                
                // The shown point total is totalcent plus begincent, e.g. 500 + 100 gives 600;
                // BeginCent shows the card's minimum usable points.
                Form.TotalCent.Value = vipcardinfo.GetValue<decimal>("totalcent") + vipcardinfo.GetValue<decimal>("begincent");
                Form.BeginCent.Value = vipcardinfo.GetValue<decimal>("mincanusecent");
                Pack.BillDate.Focus();
                // At most one change event fires: the subsite's if it was filled from the card,
                // otherwise the employee's.
                if (ifchangSubsite) Form.Subsite.RaiseChange();
                if (ifchangEtype)
                {
                    if (!ifchangSubsite)
                    {
                        Form.Employee.RaiseChange();
                    }
                }
                // Shows a reminder when the option is on and the card's "endcent" is at least the
                // configured number; with a threshold of 1000, exactly 1000 triggers it.
                if (UserConfig.VipJfChangeHip && UserConfig.VipJfChangeNumber <= vipcardinfo.GetValue<decimal>("endcent", 0))
                {
                    MessageBox.Show("会员卡（" + vipcardinfo.GetValue<string>("vipcardcode") + "）目前累计积分是：" +
                        Math.roundTo(vipcardinfo.GetValue<decimal>("endcent"), 0) +
                        "，已满足积分兑换条件，请提醒客户！");
                }
                
            }
        }

        /// <summary>
        /// 处理分支机构
        /// </summary>
        /// <param name="vipcardinfo"></param>
        /// <returns></returns>
        private bool NullSubsite(IHashObject vipcardinfo, bool ifchangSubsite)
        {
            // Acts only when the subsite is empty, so a subsite already chosen by the user is
            // kept.
            if (string.IsNullOrEmpty(Form.Subsite.Text))
            {
                // For one produceName value the card's subsite is used, with null turned into an
                // empty string; otherwise a fixed default id and label are applied.
                if (AppUtilsClient.produceName == "A8")
                {
                    Form.Subsite.Value = vipcardinfo.GetValue<string>("stypeid") ?? string.Empty;
                    Form.Subsite.Text = vipcardinfo.GetValue<string>("sfullname") ?? string.Empty;
                    Form.DataController.SetValue(Form.Subsite.DataField, vipcardinfo.GetValue<string>("stypeid") ?? string.Empty);
                    Form.DataController.SetValue(Form.Subsite.DisplayField, vipcardinfo.GetValue<string>("sfullname") ?? string.Empty);
                }
                else
                {
                    Form.Subsite.Value = "00001";
                    Form.Subsite.Text = "默认分支机构";
                    Form.DataController.SetValue(Form.Subsite.DataField, "00001");
                    Form.DataController.SetValue(Form.Subsite.DisplayField, "默认分支机构");
                }
                // The flag turns true whenever the card has a stypeid, even in the branch that
                // applied the default; otherwise the incoming flag is returned unchanged.
                if (!string.IsNullOrEmpty(vipcardinfo.GetValue<string>("stypeid"))) ifchangSubsite = true;
            }
            return ifchangSubsite;
        }

        /// <summary>
        /// 处理部门
        /// </summary>
        /// <param name="vipcardinfo"></param>
        private void NullDepartment(IHashObject vipcardinfo)
        {
            // Fills the department from the card only when empty; unlike subsite and employee, no
            // change event follows.
            if (string.IsNullOrEmpty(Form.Department.Text))
            {
                Form.Department.Value = vipcardinfo.GetValue<string>("dtypeid") ?? string.Empty;
                Form.Department.Text = vipcardinfo.GetValue<string>("dfullname") ?? string.Empty;
                Form.DataController.SetValue(Form.Department.DataField, vipcardinfo.GetValue<string>("dtypeid") ?? string.Empty);
                Form.DataController.SetValue(Form.Department.DisplayField, vipcardinfo.GetValue<string>("dfullname") ?? string.Empty);
            }
        }

        /// <summary>
        /// 处理经手人
        /// </summary>
        /// <param name="vipcardinfo"></param>
        /// <param name="ifchangEtype"></param>
        /// <returns></returns>
        private bool NullEmployee(IHashObject vipcardinfo, bool ifchangEtype)
        {
            if (string.IsNullOrEmpty(Form.Employee.Text))
            {
                Form.Employee.Value = vipcardinfo.GetValue<string>("etypeid") ?? string.Empty;
                // The display name falls back to "befullname" only when "efullname" is null, not
                // when it is an empty string.
                string displaytext = vipcardinfo.GetValue<string>("efullname") ?? vipcardinfo.GetValue<string>("befullname");
                Form.Employee.Text = displaytext;
                Form.DataController.SetValue(Form.Employee.DataField, vipcardinfo.GetValue<string>("etypeid") ?? string.Empty);
                Form.DataController.SetValue(Form.Employee.DisplayField, displaytext);
                // The change flag is set only when the card supplies a non-empty etypeid.
                if (!string.IsNullOrEmpty(vipcardinfo.GetValue<string>("etypeid"))) ifchangEtype = true;
            }
            return ifchangEtype;
        }

        /// <summary>
        /// 将会员卡对象信息保存到从Form对象中获隐藏域控件对象的值中
        /// </summary>
        /// <param name="vipcardinfo"></param>
        private void NullVipCardInfo(IHashObject vipcardinfo)
        {
            // Keeps the whole card hash in the VipCardInfo hidden field when that field exists, so
            // other code can read it later.
            if (this.Form.FindControl("VipCardInfo") != null)
            {
                (this.Form.FindControl("VipCardInfo") as HiddenField).Value = vipcardinfo;
                Object edRIDiscount = this.Form.FindControl("RIDiscount");
                Object edRAType = this.Form.FindControl("edRAType");
                Object BType = this.Form.FindControl("Btype");
                XWSelectorEdit Employee = this.Form.FindControl("Employee") as XWSelectorEdit;
                XWSelectorEdit Department = this.Form.FindControl("Department") as XWSelectorEdit;
                // Each optional control is updated only if found: the discount resets to 1, and
                // edRAType takes "ratypeid" as its value and "platenumber" as its text.
                if (edRIDiscount != null)
                {
                    ((NumberEdit)edRIDiscount).Value = 1;
                }
                if (edRAType != null)
                {
                    ((XWSelectorEdit)edRAType).Value = vipcardinfo.GetValue<string>("ratypeid");
                    ((XWSelectorEdit)edRAType).Text = vipcardinfo.GetValue<string>("platenumber");
                }
                // Btype gets the card's raw btypeid and name here, with no fallback; doVipDeal
                // applies its fallback afterwards on success.
                if (BType != null)
                {
                    Form.DataController.SetValue(Form.Btype.DataField, vipcardinfo.GetValue<string>("btypeid"));
                    Form.DataController.SetValue(Form.Btype.DisplayField, vipcardinfo.GetValue<string>("bfullname"));

                   ((XWSelectorEdit)BType).Value = vipcardinfo.GetValue<string>("btypeid");
                       ((XWSelectorEdit)BType).Text = vipcardinfo.GetValue<string>("bfullname");
                }
               
            }
        }

        private String getPriceInfo(int discounttype)
        {
            string ret = "";
            // Maps discount types 0 to 10 to their labels; any other value leaves the empty
            // string.
            switch (discounttype)
            {
                case 0:
                    ret = "无优惠";
                    break;
                case 1:
                    ret = "预设折扣1";
                    break;
                case 2:
                    ret = "预设折扣2";
                    break;
                case 3:
                    ret = "预设折扣3";
                    break;
                case 4:
                    ret = "预设折扣4";
                    break;
                case 5:
                    ret = "会员价1";
                    break;
                case 6:
                    ret = "会员价2";
                    break;
                case 7:
                    ret = "会员价3";
                    break;
                case 8:
                    ret = "会员价4";
                    break;
                case 9:
                    ret = "会员价5";
                    break;
                case 10:
                    ret = "卡类型折扣";
                    break;
                default:

                    break;
            }
            return ret;
        }

        public void doSummaryChanged(object sender, EventArgs e)
        {
            // Copies the grid's summed "total" column into the Total control and the form's data,
            // keeping the nullable value as is.
            IHashObject data = (IHashObject)Form.DataSource;
            DataGrid grid = Form.Grid;
            Column colTotal = grid.FindColumn("total");
            decimal? sumTotal = colTotal.SummaryValue;
            Form.Total.Value = sumTotal;
            data["total"] = sumTotal;
        }


      
        #region 单据提交前校验
        protected override bool doSaveCheck(CarpaClient.Vch.Bill data)
        {
            // When "ModifyAuditBill" is 1 (changing an audited bill) the two point checks below
            // are skipped; the other checks still apply.
            int iAudit = PageParams.GetValue<int>("ModifyAuditBill", 0); //已审核单据变更时不做校验
            // Checks run in order and stop at the first failure; CursorControl.CheckControl moves
            // focus to the offending control and its result is returned.
            if (!base.doSaveCheck(data))
                return false;
             else if (UIUtils.CheckAlert(string.IsNullOrEmpty(data.vipcardno), "必须填写会员卡！"))
                return CursorControl.CheckControl(Form.VipInput);
            else if (UIUtils.CheckAlert(data.begincent > 0 && data.begincent != null && data.totalcent < data.begincent && iAudit != 1, "会员卡积分必须大于积分消费基数才能兑换积分！"))
                return false;
            else if (UIUtils.CheckAlert(data.total > data.totalcent && data.total != null && data.totalcent != null && iAudit != 1, "会员卡积分小于本单所需积分总数不能保存！"))
                return false;
            else if (UIUtils.CheckAlert(string.IsNullOrEmpty(data.dealbtypeid), "往来单位不能为空！"))
                return CursorControl.CheckControl(Form.Btype);
            else if (UIUtils.CheckAlert(string.IsNullOrEmpty(data.btypeid), "结算单位不能为空！"))
                return CursorControl.CheckControl(Form.Denominated);
            else if (UIUtils.CheckAlert(string.IsNullOrEmpty(data.ktypeid), "出库仓库不能为空！"))
                return CursorControl.CheckControl(Form.Stock);

            // Address, recipient and phone are required only when transport is enabled and the
            // bill needs it, and each check runs only when its control exists.
            if (SysData.UseTransport && data.isneedtransport)
            {
                if (UIUtils.CheckAlert(Form.linkAddr != null && string.IsNullOrEmpty(data.linkaddr), "地址不能为空！"))
                {
                    Form.linkAddr.Focus();
                    return false;
                }
                if (UIUtils.CheckAlert(Form.linkMan != null && string.IsNullOrEmpty(data.linkman), "收货人不能为空！"))
                {
                    Form.linkMan.Focus();
                    return false;
                }
                if (UIUtils.CheckAlert(Form.linkTel != null && string.IsNullOrEmpty(data.linktel), "联系电话不能为空！"))
                {
                    Form.linkTel.Focus();
                    return false;
                }
            }
            // A bill must have at least one detail row.
            if (UIUtils.CheckAlert(data.details == null || data.details.Count == 0, "没有填写单据明细！"))
                return false;

            // Each row needs a non-null, non-zero qty and a non-null point value; the row number
            // shown is __rowIndex + 1, so index 0 is reported as row 1.
            for (int i = 0; i < data.details.Count; i++)
            {
                BillDetail details = new BillDetail();
                details = data.details[i];
                string toolTipError = string.Format("第{0}行商品没有填写数量！", details.__rowIndex + 1);
                if (UIUtils.CheckAlert(details.qty == null, toolTipError))
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.Qty, details.__rowIndex);

                toolTipError = string.Format("第{0}行商品数量不能为零！", details.__rowIndex + 1);
                if (UIUtils.CheckAlert(details.qty == 0 && details.qty != null,
                    toolTipError))
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.Qty, details.__rowIndex);

                toolTipError = string.Format("第{0}行商品没有填写兑换积分数！", details.__rowIndex + 1);
                if (UIUtils.CheckAlert(details.price == null,
                    toolTipError))
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.Price, details.__rowIndex);
            }
            return true;
        }
        #endregion

        #region 入库日期
        //添加批量录入商品入库日期
        public void doStockInTimeQty(object sender, EventArgs e)
        {
            // Batch entry of stock-in dates runs only while that control is visible.
            if (Form.StockQtyInTime.IsVisible)
            {
                doStockQtyInTime(sender, e);
            }
        }

        #endregion

        #region 附件管理


      
        /// <summary>
        /// 添加附件
        /// </summary>
        public void DoUpFile(object sender, EventArgs e)
        {
            // Does nothing when the upload button is hidden or disabled, so a shortcut cannot
            // bypass that state.
            if (!Form.btnUpFile.IsVisible || !Form.btnUpFile.IsEnabled) return;
            IHashObject pageParams = new HashObject();
            // The dialog receives the read-only flag, bill type, bill number id and the bill's
            // guid; the index type is always 0 here.
            pageParams["readonly"] = Form.hdnGridReadOnly.Value.ToString();
            pageParams["billtype"] = Form.BillType.Value;
            pageParams["billindextype"] = 0;
            pageParams["billnumberid"] = Form.BillNumberId.Value;
            pageParams["guid"] = this.Pack.BillGuid;
            QP_BillUpFileAction upAction;
            upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction));
            // The parameters are copied into the dialog's own PageParams before it is shown.
            pageParams.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();
            upAction.Form.Ok += (s1, e1) =>
            {
                // After the dialog closes, the attachment popup is cleared; only if at least one
                // file was uploaded is the form marked changed and the popup rebuilt in the
                // changed state.
                FloatingControlImplement.ClearInCludeFilePopup(Form);
                IHashObject upData = upAction.GetUpData;
                if (upData.GetValue<int>("count", 0) > 0)
                {
                    base.doFormChange(Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(this.Pack.Form, BillState.已变更);
                }
            };
        }

        #endregion


        #region 实时更新金额
        /// <summary>
        /// 实时更新表体总计
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCalTotal(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowdata = (IHashObject)e.RowData;

            decimal qty = 0;
            decimal price = 0;
            // TryParse leaves 0 when a value is missing or not numeric, so a blank qty or price
            // gives a total of 0.
            decimal.TryParse(rowdata.GetValue<string>("qty"), out qty);
            decimal.TryParse(rowdata.GetValue<string>("price"), out price);
            // The point total is rounded up: qty 3 at price 12.5 gives 37.5, stored as 38.
            rowdata["total"] = decimal.Ceiling(qty * price);

            // Runs the grid calculator's _calcNQty on the row before it is written back.
            new GridCalcRunnerNew(this.Pack)._calcNQty(rowdata);

            // Writes the updated row back into the grid at the edited index.
            Form.Grid.ModifyRowData(e.RowIndex, rowdata, true);
        }

        #endregion


        #region -- 多币种 --

        /// <summary>
        /// 多币种下拉选择单据货币类型，汇率改变带出相应金额的换算值
        /// 返回
        /// </summary>
        public void CurrencyChange(object sender, EventArgs e)
        {
            SetCurrencyIsSelect();
            // Holds the rate text from before the change; below it only serves as a non-empty
            // check.
            string currencys = Form.ExchangeRate.Text;
            IHashObject hash = (IHashObject)Form.Currency.SelectedItem;
            if (hash != null)
            {
                // The new rate comes from the selected currency's "rate" entry; with no selection
                // the old rate stays.
                Form.ExchangeRate.Text = hash["rate"].ToString().Trim();
            }
            IList list = Form.Grid.SaveData();
            for (int i = 0; i < list.Count; i++)
            {
                HashObject rowData = (HashObject)list[i];
                if (rowData == null)
                {
                    continue;
                }
                // A row is recalculated only when it has a foreign sale price and both rate texts
                // are non-empty; null rows are skipped.
                if (!string.IsNullOrEmpty(rowData.GetValue<string>("curmsaleprice")) && !string.IsNullOrEmpty(currencys) && !string.IsNullOrEmpty(Form.ExchangeRate.Text))
                {
                    GridCalcRunner.CurmSalePriceChange(rowData);
                    Form.Grid.ModifyRowData(i, rowData, true);
                    // Each recalculated row is also set as the selected row in turn.
                    Form.Grid.SetSelectedRowIndex(i, false);
                }
            }
           
            //汇率改变时，引单的重算金额
            if (this.PageParams.ContainsKey("isini") && this.PageParams.GetValue<string>("isini") == "1")
            {
                //人民币金额要根据汇率反算
                this.SetTotalMoney();
            }
        }

        #endregion

      
    }

    #endregion 进销存单据操作类
}
