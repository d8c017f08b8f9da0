/*
 * Runs a goods bill form for rebate lines. It loads the form layout, enables or locks the controls
 * from a hidden read-only flag, and validates the header and every grid row before saving. Several
 * grid handlers copy the selected row's partner, item, rebate standard, dates, bill type and
 * quantity into a parameter table. They then ask the service proxy to compute quantity and total,
 * and write the reply back into the row whose index was saved before the call. Picking a standard
 * goes through a usage check and a selector page, then follows the same recomputation path. Other
 * handlers look up serial numbers, attach files, apply currency rates and start a template import.
 */
using CarpaClient;
using CarpaClient.ImportOCX;
using CarpaClient.QP.Vch;
using CarpaClient.Vch;
namespace SelneFen.Vch
{
    using CarpaClient.Advantage;
    using SelneFen.ImportOCX;
    using CarpaClient.Plug;
    using SelneFen.QP.Vch;
    using CarpaClient.Vch.Extensions;
    using CarpaServer.Common.Proxy;
    using CarpaServer.Vch.Proxy;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;

    /// <summary>
    /// Ties the generic goods bill workflow to this form type and its service proxy; the base type
    /// supplies the Form, Service and PageParams members used by every handler below.
    /// </summary>
    public class AdvantageBillAction : GoodsBillAction<AdvantageBillForm, AdvantageBillServiceProxy>
    {
        public AdvantageBillAction(AdvantageBillForm form) : base(form)
        {
        }

        public AdvantageBillAction()
        {
        }

        protected override AdvantageBillForm CreateForm()
        {
            // The layout path is given relative to the layout root, and the form type must match
            // the root element the layout describes.
            return GamlReader.LoadForm<AdvantageBillForm>("Vch/AdvantageBill.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        protected override void _initDetailData(IHashObject data)
        {
            base._initDetailData(data);
        }

        public void LoadSaleBill(object sender, EventArgs e)
        {
            // The bill type passed to the shared loader is drafting_advantage_bill, so the bills
            // offered for loading are chosen by that type.
            this.AdvantageLoadBill<AdvantageBillForm, AdvantageBillServiceProxy>(BillType.drafting_advantage_bill);
        }

        public override void _refreshUI()
        {
            AdvantageBillForm form = base.Form;
            // Editing is allowed unless the hidden flag reads exactly "1"; Convert.ToString turns
            // a null flag into an empty string, so a missing flag counts as editable.
            bool enabled = Convert.ToString(form.hdnGridReadOnly.Value) != "1";
            IControl[] controls = new IControl[] {
                form.BillDate, form.BillCode, form.Employee, form.Subsite, form.Department, form.Btype, form.Explain, form.Comment, form.ShowHeadDetail, form.Atype, form.TotalInmoney, form.UserCodeOrFullName, form.QueryFilter, form.QueryPtype, 
                form.btnSendMessage, form.LoadAuditBill, form.LoadDraft, form.LoadBill, form.VaildataDraft, form.VaildataSave, form.Denominated, form.NCompleteTotal, form.Atypeid1CanSelect,form.btnPtypeExport,form.AlertDay
              };
            // The listed header fields and buttons follow the flag together, while the next three
            // lines do the opposite: in read-only mode the close and audit buttons appear and the
            // grid locks.
            controls.BatchEnabled<IControl>(enabled);
            form.btnClose.IsEnabled = !enabled;
            form.Grid.IsReadOnly = !enabled;
            form.auditBill.IsVisible = !enabled;
        }

        protected override void InitlizeIniBill()
        {
            // Both the key and the value "1" are needed; with any other value the method returns
            // without calling the base setup, so ordinary bills get no opening-bill initialisation
            // here.
            if (base.PageParams.ContainsKey("isini") && base.PageParams.GetValue<string>("isini") == "1")
            {
                base.InitlizeIniBill();
                // The title is set on the form and also on the Pack title label, so the two always
                // show the same text.
                base.Form.Title = "期初返利执行单";
                Pack.lblTitle.Text = "期初返利执行单";
                base.Form.Import.IsVisible = base.Form.Import.IsVisible && CarpaClient.Limit.LIMIT_INI_BILLS_IMPORT;
                base.Form.Import.IsVisible = false;
            }
        }
        protected override bool doSaveCheck(CarpaClient.Vch.Bill data)
        {
            // The alert-day range is checked only when the text box is not empty; 0 to 9998 pass,
            // while for example 9999 or -1 raise the alert and move focus to the field.
            if (UIUtils.CheckAlert(!string.IsNullOrEmpty(base.Form.AlertDay.Text) && (data.alertday >= 9999 || data.alertday < 0), "收付款期限不能大于等于9999,且不能小于0！"))
            {
                Pack.AlertDay.Focus();
                return false;
            }
            // Short-circuit order: the base checks run first, then the header, and the detail rows
            // only when both pass, so the user sees at most one alert per save attempt.
            if (base.doSaveCheck(data) && this.CheckHeadData(data))
            {
                return this.CheckDetailsData(data);
            }
            return false;
        }
        private bool CheckHeadData(CarpaClient.Vch.Bill data)
        {
            // The header check is handed to CursorControl.CheckMultAtype with Pack, which decides
            // both the result and any focus change.
            return CursorControl.CheckMultAtype(data, Pack);
        }
        private bool CheckDetailsData(CarpaClient.Vch.Bill data)
        {
            // Running sum of row totals starting at 0; since a null row total is replaced by 0
            // before adding, the sum stays non-null through the loop.
            decimal? nullable = new decimal?(0M);
            for (int i = 0; i < data.details.Count; i++)
            {
                CarpaClient.Vch.BillDetail detail = data.details[i];
                decimal? nullable2 = nullable;
                decimal? nullable3 = detail.total.HasValue ? detail.total : 0M;
                nullable = (nullable2 != null) & (nullable3 != null) ? new decimal?(nullable2.GetValueOrDefault() + nullable3.GetValueOrDefault()) : null;
                // Rows are shown one-based (__rowIndex 0 becomes row 1); a null index yields null,
                // which string.Format prints as an empty string.
                string info = string.Format("第{0}行商品没有填写", detail.__rowIndex.HasValue ? ((decimal?)(detail.__rowIndex + 1M)) : null);
                // Each row is checked in a fixed order: quantity, start date, end date, standard,
                // total. The first failure alerts, focuses that cell and ends the whole check with
                // FocusColumn's result.
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(detail.qty), info + "数量或金额！"))
                {
                    return CursorControl.FocusColumn(base.Form.Grid, GridColumnName.Qty, detail.__rowIndex);
                }
                // DateTime.MinValue marks a date that was never entered, so a row with no start
                // date fails here.
                if (UIUtils.CheckAlert(detail.startdate == DateTime.MinValue, info + "开始日期！"))
                {
                    return CursorControl.FocusColumn(base.Form.Grid, "startdate", detail.__rowIndex);
                }
                if (UIUtils.CheckAlert(detail.enddate == DateTime.MinValue, info + "截止日期！"))
                {
                    return CursorControl.FocusColumn(base.Form.Grid, "enddate", detail.__rowIndex);
                }
                // This message is built without the shared prefix, and focus goes to the visible
                // standardname column, not to the hidden code.
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(detail.standardcode), "第" + ((decimal?)(detail.__rowIndex + 1M)) + "行商品没有选择返利标准！"))
                {
                    return CursorControl.FocusColumn(base.Form.Grid, "standardname", detail.__rowIndex);
                }
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(detail.total), info + "返利金额！"))
                {
                    return CursorControl.FocusColumn(base.Form.Grid, GridColumnName.Total, detail.__rowIndex);
                }
            }
            // Settled plus charged-off amounts, each null treated as 0; for example settled 30 and
            // charged-off 20 give 50.
            decimal? nullable4 = (data.ncompletetotal.HasValue ? data.ncompletetotal : 0M) + (data.nchargeofftotal.HasValue ? data.nchargeofftotal : 0M);
            decimal? nullable5 = nullable4;
            decimal? nullable6 = nullable;
            // The sign test multiplies the two sums: a negative product means opposite signs. For
            // example 50 against rows summing to -100 gives -5000 and is rejected; a zero on
            // either side passes.
            decimal? nullable7 = (nullable5 != null) & (nullable6 != null) ? new decimal?(nullable5.GetValueOrDefault() * nullable6.GetValueOrDefault()) : null;
            nullable6 = nullable7;
            decimal num = 0M;
            if (UIUtils.CheckAlert((nullable6.GetValueOrDefault() < num) && nullable6.HasValue, "已结算金额加已核销金额与单据返利金额总和符号不一致"))
            {
                return false;
            }
            // Magnitudes are compared next: 120 settled against a 100 rebate total fails, 100
            // against 100 passes, and so does -80 against -100.
            decimal? nullable8 = nullable4.HasValue ? new decimal?(Math.Abs(nullable4.GetValueOrDefault())) : null;
            decimal? nullable9 = nullable.HasValue ? new decimal?(Math.Abs(nullable.GetValueOrDefault())) : null;
            if (UIUtils.CheckAlert((nullable8.GetValueOrDefault() > nullable9.GetValueOrDefault()) && nullable8.HasValue && nullable9.HasValue, "已结算金额加已核销金额大于单据返利金额总和"))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Recomputes a row after a date edit. Quantity is sent as null here, whereas the quantity
        /// handler sends the row's entered quantity.
        /// </summary>
        public void doDateChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject data = base.Form.Grid.SelectedRowData;
            if ((data != null) && ((data["typeid"] != null) && data.ContainsKey("standardcode")) && (data["standardcode"] != null))
            {
                IHashObject param = new HashObject();
                param["btypeid"] = base.Form.Btype.Value;
                param["ptypeid"] = data["typeid"];
                param["standardcode"] = data["standardcode"];
                param["startdate"] = data["startdate"];
                param["enddate"] = data["enddate"];
                param["billtype"] = base.Form.BillType.Value;
                param["qty"] = null;

                // The checks run after the parameters are built and only show an alert; the row is
                // left as it was.
                if (UIUtils.CheckAlert(base.Form.Btype.Value == null, "请先选择往来单位！"))
                {
                    return;
                }
                if (UIUtils.CheckAlert(data["startdate"] == null, "请先选择开始日期！"))
                {
                    return;
                }
                if (UIUtils.CheckAlert(data["enddate"] == null, "请先选择截止日期！"))
                {
                    return;
                }
                // The row index is captured before the asynchronous call, so the reply updates the
                // row that was edited even if the selection moves meanwhile.
                int ti = base.Form.Grid.SelectedRowIndex;
                base.Service.CalcTotal(param, delegate(IHashObject result)
                {
                    // A non-empty msg in the reply is shown and leaves the row untouched; the
                    // standard and quantity handlers instead clear total and ntotal.
                    if (UIUtils.CheckAlert(!string.IsNullOrEmpty(result.GetValue<string>("msg")), result.GetValue<string>("msg")))
                    {
                        return;
                    }
                    data["qty"] = result["qty"];
                    data["total"] = result["total"];
                    base.Form.Grid.ModifyRowData(ti, data, true);
                });
            }
        }

        /// <summary>
        /// Asks the service whether this partner and item already used a standard in the chosen
        /// period. It returns the confirmation prompt text when one did, and an empty string
        /// otherwise.
        /// </summary>
        private string CheckAdvantageIsUsed()
        {
            IHashObject data = base.Form.Grid.SelectedRowData;
            IHashObject param = new HashObject();
            param.Add("btypeid", base.Form.Btype.Value);
            param.Add("ptypeid", data.GetValue<string>("typeid", ""));
            param.Add("startdate", data.GetValue<string>("startdate", ""));
            param.Add("enddate", data.GetValue<string>("enddate", ""));
            IHashObject result = base.Service.CheckAdvantageIsUsed(param);
            // Dates are sent as strings but formatted back from DateTime values for the prompt, so
            // the row must hold parseable dates when a match is found.
            if (result != null && result.ContainsKey("standardname"))
            {
                //给出提示信息
                string msg = string.Format("该往来单位:{0}选择的商品:{1}在{2}至{3}时间段内\r\n已使用过返利标准:{4},是否继续录入？", base.Form.Btype.Text, data.GetValue<string>("fullname", ""), data.GetValue<DateTime>("startdate").ToString("yyyy-MM-dd"), data.GetValue<DateTime>("enddate").ToString("yyyy-MM-dd"), result.GetValue<string>("standardname"));
                return msg;
            }
            return string.Empty;
        }

        /// <summary>
        /// Gatekeeper for the standard selector button: a partner (non-null, non-empty) and both
        /// dates must be set first, and the missing field or column gets focus.
        /// </summary>
        public void doAdvantageSelectorInit(object sender, SelectorButtonClickEventArgs e)
        {
            IHashObject data = base.Form.Grid.SelectedRowData;
            if (UIUtils.CheckAlert(base.Form.Btype.Value == null || ((base.Form.Btype.Value.ToString() == "")), "请先选择往来单位！"))
            {
                base.Form.Btype.Focus();
                return;
            }
            if (UIUtils.CheckAlert(!data.ContainsKey("startdate") || data["startdate"] == null, "请先选择开始日期！"))
            {
                Column column = base.Form.Grid.FindColumn("startdate");
                if (column != null)
                    column.Focus();
                return;
            }
            if (UIUtils.CheckAlert(!data.ContainsKey("enddate") || data["enddate"] == null, "请先选择截止日期！"))
            {
                Column column = base.Form.Grid.FindColumn("enddate");
                if (column != null)
                    column.Focus();
                return;
            }
            // The selector action is created up front but used only on the confirmation branch;
            // the other branch lets the edit open its own selector page.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SelectAdvantageAction));
            string checkmsg = CheckAdvantageIsUsed();
            if (!string.IsNullOrEmpty(checkmsg))
            {
                // Answer index 0 is the first button, "是"; any other answer sends focus back to
                // the end-date column.
                MessageBox.Ask(checkmsg, new[] { "是", "否" }, true,
                  delegate(int onOk)
                  {
                      if (onOk == 0)
                      {
                          action.PageParams["stypeid"] = Pack.Subsite.Value;
                          action.PageParams["sfullname"] = Pack.Subsite.Text;
                          action.Form.ShowModal();
                          // When confirmed, the chosen standard flows through
                          // GetAdvantageSelectData, the same path as the inline selector.
                          action.Form.Ok += delegate(object s, CancelEventArgs ev)
                          {
                              IHashObject selectData = (action as SelectAdvantageAction).selecteddata;
                              GetAdvantageSelectData(selectData);
                          };
                      }
                      else
                      {
                          Column column = base.Form.Grid.FindColumn("enddate");
                          if (column != null)
                              column.Focus();
                      }
                  });
            }
            else
            {
                // When no earlier use was found, the subsite id and name are passed as selector
                // parameters and the page path is set, so the edit itself opens the selector.
                e.Edit.SelectorPageParams["stypeid"] = Pack.Subsite.Value;
                e.Edit.SelectorPageParams["sfullname"] = Pack.Subsite.Text;
                e.Edit.SelectorPage = "~/Advantage/SelectAdvantage.gaml";
            }
        }

        public void doSelectAdvantage(object sender, SelectorEnterPressEventArgs e)
        {
            // Enter on non-empty, unchanged text sets Cancel; changed or empty text passes through
            // to the normal selector handling.
            if (e.Edit.Text != "" && e.Edit.IsTextChanged == false)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Recomputes after a standard is chosen, sending the row's current quantity. On success it
        /// writes qty and total plus their nqty and ntotal copies; on a msg reply it clears both
        /// totals.
        /// </summary>
        public void _doAdvantageChange()
        {
            IHashObject data = base.Form.Grid.SelectedRowData;
            if (((data != null) && data.ContainsKey("typeid")) && ((data["typeid"] != null) && data.ContainsKey("standardcode")) && (data["standardcode"] != null))
            {
                IHashObject param = new HashObject();
                param["btypeid"] = base.Form.Btype.Value;
                param["ptypeid"] = data["typeid"];
                param["standardcode"] = data["standardcode"];
                param["startdate"] = data["startdate"];
                param["enddate"] = data["enddate"];
                param["billtype"] = base.Form.BillType.Value;
                param["qty"] = data.GetValue<double?>("qty");
                if (UIUtils.CheckAlert(!param.ContainsKey("btypeid") || param["btypeid"] == null, "请先选择往来单位！"))
                {
                    return;
                }
                if (UIUtils.CheckAlert(!param.ContainsKey("startdate") || param["startdate"] == null, "请先选择开始日期！"))
                {
                    return;
                }
                if (UIUtils.CheckAlert(!param.ContainsKey("enddate") || param["enddate"] == null, "请先选择截止日期！"))
                {
                    return;
                }
                int ti = base.Form.Grid.SelectedRowIndex;
                base.Service.CalcTotal(param, delegate(IHashObject result)
                {
                    if (UIUtils.CheckAlert(!string.IsNullOrEmpty(result.GetValue<string>("msg")), result.GetValue<string>("msg")))
                    {
                        data["total"] = null;
                        data["ntotal"] = null;
                    }
                    else
                    {
                        data["qty"] = result["qty"];
                        data["total"] = result["total"];
                        data["nqty"] = result["qty"];
                        data["ntotal"] = result["total"];
                    }
                    base.Form.Grid.ModifyRowData(ti, data, true);
                    // After the row is refreshed, focus moves to the quantity column so the user
                    // can type a quantity against the new standard.
                    base.Form.Grid.FocusSelectedRowColumn("qty"); 
                });
            }
        }
        /// <summary>
        /// 返利标准变化
        /// </summary>
        public void doAdvantageChange(object sender, ColumnChangeEventArgs e)
        {
            // Only clearing the text is handled here: code, quantity and total are reset together
            // so no total survives without a standard. Non-empty values come in through the
            // selector callbacks.
            if (e.Value.ToString() == "")
            {
                int rowindex = base.Form.Grid.SelectedRowIndex;
                IHashObject data = base.Form.Grid.SelectedRowData;
                data["standardcode"] = null;
                data["qty"] = null;
                data["total"] = null;
                base.Form.Grid.ModifyRowData(rowindex, data, true);
            }
        }

        public void doAdvantageSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // The selector page's action must be a SelectAdvantageAction; its selecteddata holds
            // the chosen standard.
            IHashObject Dataval = (e.Form.Action as SelectAdvantageAction).selecteddata;
            GetAdvantageSelectData(Dataval);
        }

        private void GetAdvantageSelectData(IHashObject data)
        {
            // A null selection (nothing picked) leaves the row unchanged.
            if (data == null)
                return;
            IHashObject griddata = base.Form.Grid.SelectedRowData;
            string oldCode = griddata.ContainsKey("standardcode") && griddata["standardcode"] != null ? griddata.GetValue<string>("standardcode") : "";
            griddata["standardcode"] = data["standardcode"];
            griddata["standardname"] = data["standardname"];
            // The service's "type" field is stored under standardtype in the row.
            griddata["standardtype"] = data["type"];
            base.Form.Grid.ModifySelectedRowData(griddata);
            // The row is updated before recomputing, because _doAdvantageChange reads typeid and
            // standardcode from the selected row.
            _doAdvantageChange();
        }

        public void doSerialSearchEnterPress(object sender, TextColumnEnterPressEventArgs e)
        {
            // An empty or null serial returns without a lookup; type is fixed at 1 in the request.
            if (e.Edit.Value == null || e.Edit.Value.ToString() == "")
                return;
            string serial = e.Edit.Value.ToString();
            IHashObject param = new HashObject();
            param["btypeid"] = base.Form.Btype.Value;
            param["bfullname"] = base.Form.Btype.Text;
            param["stypeid"] = base.Form.Subsite.Value;
            param["serial"] = serial;
            param["type"] = 1;
            // The subsite is required only when SysData.IfSType is on; the partner is always
            // required.
            if (UIUtils.CheckAlert(SysData.IfSType && param.ContainsKey("stypeid") && string.IsNullOrEmpty(param.GetValue<string>("stypeid")), "请先选择分支机构！"))
            {
                return;
            }
            if (UIUtils.CheckAlert(param["btypeid"] == null, "请先选择往来单位，以便跟踪历史序列号！"))
            {
                return;
            }
            base.Service.GetSerial(param, delegate(IHashObject result)
            {
                // A msg key with a non-null value aborts with that text; a msg key holding null is
                // ignored.
                if (result.ContainsKey("msg")&&
                    UIUtils.CheckAlert(result["msg"] != null, result["msg"] != null ? result["msg"].ToString() : ""))
                {
                    return;
                }
                IHashObject data = base.Form.Grid.SelectedRowData;
                // With a row selected, its other fields are kept and only the item fields are
                // overwritten. Without one, a fresh row holding just these fields is passed to
                // ModifySelectedRowData.
                if (data != null)
                {
                    data["serial"] = serial;
                    data["typeid"] = result["typeid"];
                    data["usercode"] = result["usercode"];
                    data["fullname"] = result["fullname"];
                    data["itemid"] = result["itemid"];
                    data["itemname"] = result["itemname"];
                    data["iscombined"] = result["iscombined"];
                    data["customitemid"] = result["customitemid"];
                    data["customitemfrom"] = result["customitemfrom"];
                    data["customitemname"] = result["customitemname"];
                    data["customitemrefid"] = result["customitemrefid"];
                    base.Form.Grid.ModifySelectedRowData(data);
                }
                else
                {
                    HashObject hashObject = new HashObject();
                    hashObject["serial"] = serial;
                    hashObject["typeid"] = result["typeid"];
                    hashObject["usercode"] = result["usercode"];
                    hashObject["fullname"] = result["fullname"];
                    hashObject["itemid"] = result["itemid"];
                    hashObject["itemname"] = result["itemname"];
                    hashObject["iscombined"] = result["iscombined"];
                    hashObject["customitemid"] = result["customitemid"];
                    hashObject["customitemfrom"] = result["customitemfrom"];
                    hashObject["customitemname"] = result["customitemname"];
                    hashObject["customitemrefid"] = result["customitemrefid"];
                    base.Form.Grid.ModifySelectedRowData(hashObject);
                }
            });
        }

        /// <summary>
        /// Quantity edits: a quantity entered with no standard is rejected and cleared. Otherwise
        /// the total is recomputed from the entered quantity, with no date checks on this path.
        /// </summary>
        public void doQtyChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject data = base.Form.Grid.SelectedRowData;
            if (data == null)
                return;
            if (UIUtils.CheckAlert(string.IsNullOrEmpty(data.GetValue<string>("standardcode")) && !string.IsNullOrEmpty(data.GetValue<string>("qty")), "请先选择标准！"))
            {
                data["qty"] = null;
                base.Form.Grid.ModifySelectedRowData(data);
            }
            else if ((data["typeid"] != null && data.ContainsKey("standardcode")) && (data["standardcode"] != null))
            {
                IHashObject param = new HashObject();
                param["btypeid"] = base.Form.Btype.Value;
                param["ptypeid"] = data["typeid"];
                param["standardcode"] = data["standardcode"];
                param["startdate"] = data["startdate"];
                param["enddate"] = data["enddate"];
                param["billtype"] = base.Form.BillType.Value;
                param["qty"] = data["qty"];
                int ti = base.Form.Grid.SelectedRowIndex;
                base.Service.CalcTotal(param, delegate(IHashObject result)
                {
                    if (UIUtils.CheckAlert(!string.IsNullOrEmpty(result.GetValue<string>("msg")), result.GetValue<string>("msg")))
                    {
                        data["total"] = null;
                        data["ntotal"] = null;
                    }
                    else
                    {
                        data["qty"] = result["qty"];
                        data["total"] = result["total"];
                        data["nqty"] = result["qty"];
                        data["ntotal"] = result["total"];
                    }
                    base.Form.Grid.ModifyRowData(ti, data, true);
                });
            }
        }

        public void DoUpFile(object sender, EventArgs e)
        {
            // Runs only while the upload button is visible and enabled and the bill assistant
            // panel is visible; any hidden or disabled part makes the click do nothing.
            if (!(base.Form.btnUpFile.IsVisible && base.Form.btnUpFile.IsEnabled && base.Form.BillAssistant.IsVisible))
            {
                return;
            }
            IHashObject param = new HashObject();
            // The read-only flag travels as text, and billindextype is fixed at 0; the bill number
            // id and Pack.BillGuid identify the bill.
            param["readonly"] = base.Form.hdnGridReadOnly.Value.ToString();
            param["billtype"] = base.Form.BillType.Value;
            param["billindextype"] = 0;
            param["billnumberid"] = base.Form.BillNumberId.Value;
            param["guid"] = Pack.BillGuid;

            QP_BillUpFileAction upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction));
            // Parameters are copied into the upload action's page parameters before it runs
            // modally.
            param.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();
            upAction.Form.Ok += delegate(object s1, CancelEventArgs e1)
            {
                // The file popup is cleared on every confirmation; the form is marked changed and
                // the popup rebuilt only when at least one file was uploaded.
                FloatingControlImplement.ClearInCludeFilePopup(Form);
                IHashObject upData = upAction.GetUpData;
                if (upData.GetValue<int>("count", 0) > 0)
                {
                    base.doFormChange(Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, BillState.drafting_advantage_bill);
                }
            };
        }
        public void CurrencyChange(object sender, EventArgs e)
        {
            IHashObject item = (IHashObject)base.Form.Currency.SelectedItem;
            if (item != null)
            {
                // The chosen currency's rate is copied as trimmed text into the exchange-rate box.
                base.Form.ExchangeRate.Text = item["rate"].ToString().Trim();
            }
            // Totals are recomputed only for opening bills (isini "1"); other bills keep their
            // totals.
            if (base.PageParams.ContainsKey("isini") && base.PageParams.GetValue<string>("isini") == "1")
            {
                SetTotalMoney();
            }
        }

        public void ImportData(object sender, EventArgs e)
        {
            // Import is gated on IfValidateAccount through CheckError, with that message for an
            // inactive account.
            UIUtils.CheckError(!(base.Service.IfValidateAccount()), "您的账套没有被激活，不允许导入数据，请确认后重试！");
            IHashObject sendinfo = new HashObject();
            sendinfo.Add("UserID", UserInfo.UserID);
            // The user id is registered through ImportUtils.Add, and the returned file name is
            // paired with the opening-bill import template configuration.
            string filename = ImportUtils.Add(sendinfo);
            ImportUtils.SendConfigData("期初返利执行单导入模板.xml", filename);
        }
    }
}
