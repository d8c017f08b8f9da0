/*
 * Drives the dialog for editing an item's opening quantity, price and total. InitForm sets
 * visibility, enablement and decimal scales from PageParams and SysData.TraDevVersion. The
 * lost-focus handlers keep Total in step with Qty times Price, or derive Price from Total, and
 * skip the work when the text still equals what DoGotFocus saved in szBak. DoDetailCodeClick opens
 * a child dialog chosen by TraDevVersion, and that dialog's Ok handler writes quantities and
 * detail strings back into PageParams and the form. DoConfirmClick validates the entries, copies
 * qty and total into PageParams through CopyData, and then calls DoOk.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Carpa;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Report;
using CarpaServer.Report.Proxy;
using CarpaClient.Common;
using CarpaClient;
using GraspControls;
using GraspControls.Tc;
using CarpaClient.Tc;
using CarpaClient.Other;
using Carpa.Collections;
using CarpaClient.Vch;


namespace CarpaClient.Init
{
    public class ModifyInitQtyAction : PageAction<ModifyInitQtyForm, ModifyInitQtyServiceProxy>
    {
        /// <summary>
        /// Holds the text of the NumberEdit that last gained focus, set by DoGotFocus. Qty, Price
        /// and Total all share this one field, so a comparison is only meaningful for the control
        /// that was focused most recently.
        /// </summary>
        private String szBak = String.Empty;

        public string returnValue;

        /// <summary>
        /// ShowKwDetail passes this list into KwTypeDetailAction and replaces it with that dialog's
        /// list on Ok, so each reopening starts from the last confirmed list.
        /// </summary>
        public IList KwTypeDetailSource
        {
            get;
            set;
        }

        public ModifyInitQtyAction(ModifyInitQtyForm form)
            : base(form)
        { }

        public ModifyInitQtyAction()
            : base()
        { }
        /// <summary>
        /// Loads the form layout from the Init/ModifyInitQty.gaml resource.
        /// </summary>
        protected override ModifyInitQtyForm CreateForm()
        {
            return GamlReader.LoadForm<ModifyInitQtyForm>("Init/ModifyInitQty.gaml");
        }
        /// <summary>
        /// Runs the base setup first, then InitForm configures the controls on Form using
        /// PageParams.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.InitForm();
        }
        /// <summary>
        /// Later regions overwrite flags set by earlier ones. For example, the CFlag, cost-model
        /// and pgmancode 2 checks can hide DetailCode after the version block has shown it, so
        /// reordering the regions changes what the user sees.
        /// </summary>
        private void InitForm()
        {
            #region "表单界面"

            #region "明细码、辅助数量界面显隐"

            // nPgManCode reads pgmancode for version 2, snmancode for 3 and kwmancode for 4. For
            // any other version it stays 0, which leaves Qty enabled.
            int nPgManCode = 0;
            if (CarpaClient.SysData.TraDevVersion == 2)
            {
                nPgManCode = PageParams.GetValue<int>("pgmancode");
            }
            else if (CarpaClient.SysData.TraDevVersion == 3)
            {
                nPgManCode = PageParams.GetValue<int>("snmancode");
            }
            else if (CarpaClient.SysData.TraDevVersion == 4)
            {
                nPgManCode = PageParams.GetValue<int>("kwmancode");
            }
            // A code of 1 disables Qty, so the quantity can then only come from the DetailCode
            // dialog, whose Ok handler writes Form.Qty.
            if (nPgManCode == 1)
            {
                this.Form.Qty.IsEnabled = false;
            }
            else
            {
                this.Form.Qty.IsEnabled = true;
            }
            // Version 2 shows DetailCode only for code 1. AuxiliaryQty is hidden first and shown
            // again for codes 0 and 2, so any other code leaves it hidden.
            if (CarpaClient.SysData.TraDevVersion == 2)
            {
                this.Form.DetailCode.Text = "明细码";
                this.Form.DetailCode.IsVisible = (nPgManCode == 1);
                this.Form.AuxiliaryQty.IsVisible = false;
                if (nPgManCode == 0 || nPgManCode == 2)
                {
                    this.Form.AuxiliaryQty.IsVisible = true;
                }
            }
            // Version 3 always shows DetailCode. AuxiliaryQty is hidden only when snmancode is 1;
            // otherwise it keeps whatever the layout gave it.
            if (CarpaClient.SysData.TraDevVersion == 3)
            {
                this.Form.DetailCode.Text = "序列号";
                this.Form.DetailCode.IsVisible = true;
                this.Form.Qty.IsEnabled = (PageParams.GetValue<int>("snmancode") != 1);
                if (PageParams.GetValue<int>("snmancode") == 1)
                {
                    this.Form.AuxiliaryQty.IsVisible = false;
                }
            }
            // With kwmancode 1, Total is disabled as well as Qty. Total then changes only through
            // the price handler and the detail dialog.
            if (CarpaClient.SysData.TraDevVersion == 4)
            {
                if (nPgManCode == 1)
                {
                    this.Form.DetailCode.Text = CarpaClient.SysData.KwTypeName;
                    this.Form.DetailCode.IsVisible = true;
                    this.Form.Qty.IsEnabled = false;
                    this.Form.Total.IsEnabled = false;
                    this.Form.AuxiliaryQty.IsVisible = false;
                }
            }
            #endregion

            #region "数量小数位数控制"

            // Qty, Price and Total take their decimal places from DitDefInfo. PgQty accepts only
            // whole numbers of 0 or more.
            this.Form.Qty.DecimalScale = CarpaClient.DitDefInfo.DitQty;
            this.Form.Price.DecimalScale = CarpaClient.DitDefInfo.DitPrice;
            this.Form.Total.DecimalScale = CarpaClient.DitDefInfo.DitTotal;
            this.Form.PgQty.NumberType = NumberType.Integer;
            this.Form.PgQty.MinValue = 0;

            this.Form.Qty.DecimalPrecision = 18;
            this.Form.Price.DecimalPrecision = 18;
            this.Form.Total.DecimalPrecision = 18;
            #endregion

            #endregion
            #region "明细码显隐"
            // CFlag 1 hides DetailCode under every version except 4. A nonzero cost model for
            // tempptypeid hides it under all versions.
            if (PageParams.GetValue<int>("CFlag") == 1 && CarpaClient.SysData.TraDevVersion != 4)
            {
                this.Form.DetailCode.IsVisible = false;
            }
            if (((int)CarpaClient.AppUtilsClient.GetCostModel(PageParams.GetValue<string>("tempptypeid"))).ToString() != "0")
            {
                this.Form.DetailCode.IsVisible = false;
            }

            #endregion
            #region "单价小数位数控制"
            // The starting price is dTotalBak / dQtyBak. For example, 100 / 4 gives 25 before
            // FormatPrice. A zero dQtyBak sets 0 instead of dividing by zero.
            if (PageParams.GetValue<decimal>("dQtyBak") == 0)
                this.Form.Price.Value = 0;
            else
                this.Form.Price.Value = CarpaClient.FormatData.FormatPrice(PageParams.GetValue<decimal>("dTotalBak") / PageParams.GetValue<decimal>("dQtyBak"));

            #endregion
            #region "件数控制"

            // Once DetailCode is hidden here, PgQty becomes visible. For other codes PgQty keeps
            // its layout visibility.
            if (PageParams.GetValue<int>("pgmancode") == 2)
            {
                this.Form.DetailCode.IsVisible = false;
                this.Form.PgQty.IsVisible = !this.Form.DetailCode.IsVisible;
            }


            // PgQty starts from dholinqty, rounded by FormatQty.
            this.Form.PgQty.Value = CarpaClient.FormatData.FormatQty(PageParams.GetValue<decimal>("dholinqty"));
            #endregion
            // Both controls are left out of the Tab order and are reached by clicking, which runs
            // DoAuxiliaryQtyClick and DoDetailCodeClick.
            this.Form.AuxiliaryQty.IsTabStop = false;
            this.Form.DetailCode.IsTabStop = false;
        }

        internal void DoFormLoaded(object sender, EventArgs e)
        {
            // Focus starts on Qty but moves to DetailCode when the current version's code is 1. In
            // that case InitForm has disabled Qty.
            Form.ActiveControl = "Qty";
            if (CarpaClient.SysData.TraDevVersion == 3 && PageParams.GetValue<int>("snmancode") == 1
                || (CarpaClient.SysData.TraDevVersion == 2 && PageParams.GetValue<int>("pgmancode") == 1)
                || (CarpaClient.SysData.TraDevVersion == 4 && PageParams.GetValue<int>("kwmancode") == 1)
                )
            {
                Form.ActiveControl = "DetailCode";
            }
        }

        /// <summary>
        /// The checks run in order and the method stops at the first one that fails. The alert
        /// branches also reset the offending fields. Only when every check passes does CopyData
        /// write back and DoOk close the form.
        /// </summary>
        internal void DoConfirmClick(object sender, EventArgs e)
        {
            IHashObject data = this.Form.SaveData();

            UIUtils.CheckError(CarpaClient.SysData.GetSysData("iniover").ToString() == "1", "已开账不能修改！");

            // A negative price clears both Price and Total before returning.
            if (data.GetValue<double>("price") < 0.00)
            {
                UIUtils.CheckAlert(true, "单价不能小于零!");
                this.Form.Price.Value = 0;
                this.Form.Total.Value = 0;
                return;
            }

            // The product is computed in double. For example, qty 20000 times price 60000 gives
            // 1.2e9, which is over the limit, so Total is set to 1000000000 and nothing is saved.
            if (data.GetValue<double>("qty") * data.GetValue<double>("price") > 1000000000)
            {
                UIUtils.CheckAlert(true, "单价*数量超大!");
                this.Form.Total.Value = 1000000000;
                return;
            }


            // A negative total is refused when pgmancode or snManCode is 1.
            if ((PageParams.GetValue<int>("pgmancode") == 1 || PageParams.GetValue<int>("snManCode") == 1) && data.GetValue<double>("total") < 0.00)
            {
                UIUtils.CheckAlert(true, "库存金额不能小于零!");
                this.Form.Total.Value = 0;
                return;
            }
            // For pgmancode 2, qty must not be negative, and a nonzero qty needs a nonzero pgqty.
            // Qty 0 with pgqty 0 passes.
            if (PageParams.GetValue<int>("pgmancode") == 2)
            {
                if (data.GetValue<double>("qty") < 0.00)
                {
                    UIUtils.CheckAlert(data.GetValue<double>("qty") < 0, "数量不能小于零!");
                    this.Form.Qty.Value = 0;
                    return;
                }
                if (data.GetValue<double>("qty") != 0.00 && data.GetValue<double>("pgqty") == 0.00)
                {
                    UIUtils.CheckAlert(true, "总件数不能等于零!");
                    return;
                }

            }

            // Under version 2, the prec value from the cached ptype base info is checked together
            // with pgmancode by CheckPtypeMode. A false result ends the method without saving.
            if (CarpaClient.SysData.TraDevVersion == 2)
            {
                String sKeepRecDot = CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("tempptypeid"), "prec").ToString();
                if (!ReportCommon.CheckPtypeMode(1, PageParams.GetValue<string>("pgmancode"), sKeepRecDot))
                    return;

            }
            CopyData(data);
            this.Form.DoOk();
        }

        /// <summary>
        /// Writes the edited qty and total into PageParams so the caller can read them after the
        /// dialog closes. For pgmancode 2 it also stores pgqty.
        /// </summary>
        private void CopyData(IHashObject data)
        {
            this.PageParams["dQtyBak"] = data.GetValue<double>("qty");
            this.PageParams["dTotalBak"] = data.GetValue<double>("total");
            if (PageParams.GetValue<int>("pgmancode") == 2)
            {
                this.PageParams["bholInqty"] = data.GetValue<double>("pgqty");
            }
        }

        internal void DoQtyChanged(object sender, EventArgs e)
        {


        }
        /// <summary>
        /// Recomputes Total as Qty times Price when the Qty text changed since it gained focus. For
        /// example, 3 times 2.5 gives 7.5 before FormatTotal. A zero Qty sets Total to 0.
        /// DoAuxiliaryQtyClick's Ok handler also calls this after setting Qty.
        /// </summary>
        internal void DoQtyLostFocus(object sender, EventArgs e)
        {
            if (szBak == Form.Qty.Text)
            {
                return;
            }
            if (Convert.ToDecimal(Form.Qty.Value) != 0)
            {
                Form.Total.Value = CarpaClient.FormatData.FormatTotal(Convert.ToDecimal((this.Form.Qty.Value)) * Convert.ToDecimal(this.Form.Price.Value));
            }
            else
            {
                this.Form.Total.Value = 0;
            }
        }

        internal void DoPriceChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Runs only when the Price text changed since focus. Price is clamped to 0 or more first,
        /// so the recomputed Total never uses a negative price.
        /// </summary>
        internal void DoPriceLostFocus(object sender, EventArgs e)
        {
            if (szBak == Form.Price.Text)
            {
                return;
            }
            if (Convert.ToDecimal(Form.Price.Value) < 0)
            {
                Form.Price.Value = 0;
            }
            if (Convert.ToDouble(Form.Qty.Value) != 0)
            {
                decimal decCurrent = CarpaClient.FormatData.FormatTotal(Convert.ToDecimal((Form.Qty.Value)) * Convert.ToDecimal(this.Form.Price.Value));
                // The total is capped at 999999999. For example, qty 1000 times price 2000000
                // gives 2e9, which becomes 999999999.
                this.Form.Total.Value = decCurrent > 999999999 ? 999999999 : decCurrent;
            }
            else
            {
                Form.Total.Value = 0;
            }
        }

        internal void DoTotalChanged(object sender, EventArgs e)
        {


        }
        /// <summary>
        /// Handles Total losing focus by deriving Price from Total and Qty.
        /// </summary>
        internal void DoTotalFoucseChanged(object sender, EventArgs e)
        {

            // The lower clamp runs before the szBak comparison, so it applies even when the text
            // was not edited.
            if (Convert.ToDecimal(Form.Total.Value) < -999999999)
            {
                this.Form.Total.Value = -999999999;
            }
            if (szBak == Form.Total.Text)
            {
                return;
            }
            if (Convert.ToDecimal(Form.Qty.Value) != 0)
            {
                // Price becomes Total / Qty. For example, 50 / 4 gives 12.5 after FormatPrice.
                this.Form.Price.Value = CarpaClient.FormatData.FormatPrice(Convert.ToDecimal((Form.Total.Value)) / Convert.ToDecimal(this.Form.Qty.Value));

                // A negative price arises when Total and Qty have opposite signs. In that case
                // both are cleared and Price keeps the negative value.
                if (Convert.ToDecimal(Form.Price.Value) < 0) { this.Form.Total.Value = 0; this.Form.Qty.Value = 0; return; }
            }
            else
            {
                // With zero Qty, Price is reset to 0 and Total is left as entered.
                this.Form.Price.Value = 0;
            }


        }
        internal void DoTotalKeyDown(object sender, KeyEventArgs e)
        {

        }
        /// <summary>
        /// 辅助数量框的KeyDown事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoPgQtyKeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter is handled. Both branches move focus to Confirm, and when neither control
            // is visible Enter does nothing here.
            if (e.Key != Key.Enter)
                return;
            if (this.Form.DetailCode.IsVisible)
            {
                //当明细码显示时把焦点置于保存上
                this.Form.Confirm.Focus(true);
                return;
            }
            if (this.Form.AuxiliaryQty.IsVisible)
            {
                //当辅助数量显示时把焦点置于保存上
                this.Form.Confirm.Focus(true);
            }
        }
        /// <summary>
        /// 库存类型详细信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoDetailCodeClick(object sender, EventArgs e)
        {
            // The dialog is chosen by TraDevVersion. Any version other than 2, 3 or 4 does
            // nothing.
            if (CarpaClient.SysData.TraDevVersion == 2)
            {
                this.MxmInput();
                return;
            }

            if (CarpaClient.SysData.TraDevVersion == 3)
            {
                this.SnInput();
                return;
            }

            if (CarpaClient.SysData.TraDevVersion == 4)
            {
                this.KwInput();
                return;
            }

        }
        /// <summary>
        /// 输入明细码的页面
        /// </summary>
        internal void MxmInput()
        {

            #region "定义并赋值"

            decimal decHolQty = 0;      //根据明细码算出来的库存数量
            decimal decPgQty = 0;       //根据明细码算出来的辅助数量
            decimal decHolInQty = 0;	//入库数量
            string VartempPTypeId;
            string VartempKtypeId;
            decimal VartempCostPrice;
            string VartempBlockNo;
            string VartempProDate;
            string VartempUsefulEndDate;

            IHashObject ordMxmInput = new HashObject();
            ordMxmInput["ptypeid"] = this.PageParams.GetValue<string>("tempptypeid");

            // An existing mxm or a nonzero dholqty reuses the stored dholqty. Otherwise
            // MxmGenerate builds mxm from the item parameters and returns a computed holding
            // quantity. Both are cached in PageParams, so the next call takes the first branch.
            if (!string.IsNullOrEmpty(this.PageParams.GetValue<string>("mxm")) || this.PageParams.GetValue<decimal>("dholqty") != 0)
            {
                ordMxmInput["holqty"] = this.PageParams.GetValue<decimal>("dholqty");
            }
            else
            {
                VartempPTypeId = this.PageParams.GetValue<string>("tempptypeid");
                VartempKtypeId = this.PageParams.GetValue<string>("ktypeid");

                VartempCostPrice = this.PageParams.GetValue<decimal>("costprice", 0);

                VartempBlockNo = this.PageParams.GetValue<string>("blockno", string.Empty);
                VartempProDate = this.PageParams.GetValue<string>("prodate", string.Empty);
                VartempUsefulEndDate = this.PageParams.GetValue<string>("usefulenddate", string.Empty);

                string sMxm = this.PageParams.GetValue<string>("mxm");
                ReportCommon.MxmGenerate(ref sMxm,
                                         VartempPTypeId,
                                         VartempKtypeId,
                                         VartempCostPrice,
                                         VartempBlockNo,
                                         VartempProDate,
                                         VartempUsefulEndDate,
                                         0,
                                         ref decHolQty,
                                         ref decPgQty,
                                         ref decHolInQty);

                ordMxmInput["holqty"] = decHolQty;
                this.PageParams["dholqty"] = decHolQty;
                this.PageParams["mxm"] = sMxm;
            }

            // pgdetail is built from mxm after any generation above, so a freshly generated string
            // is already included.
            ordMxmInput["pgdetail"] = ClientBillUtils.GetDisplaypgDetail(this.PageParams.GetValue<string>("mxm"), 3, "");
            ordMxmInput["pgmancode"] = this.PageParams.GetValue<string>("pgmancode");
            // holqty carries the stored dholqty, while the dholqty key carries the current form
            // Qty, so the child sees both values.
            ordMxmInput["dholqty"] = this.Form.Qty.Value;
            ordMxmInput["holinqty"] = this.PageParams.GetValue<decimal>("dholinqty");

            #endregion "定义并赋值"

            MxmInputAction mxmAction = new MxmInputAction();
            // The shared parameters are copied into the child before pgdetailstr is added to its
            // PageParams.
            ordMxmInput.CopyTo(mxmAction.PageParams);

            #region "参数"

            mxmAction.PageParams["pgdetailstr"] = this.PageParams.GetValue<string>("mxm");

            #endregion "参数"

            #region "事件"

            // MergePgCode combines the returned string with the item and updates dQty and pQty by
            // reference. Those results go into PageParams, while Form.Qty takes mxmAction.Qty and
            // Total is recomputed from it.
            mxmAction.Form.Ok += (sender1, e1) =>
                {
                    decimal dQty = mxmAction.HolQty;
                    decimal pQty = mxmAction.PgQty;
                    this.PageParams["mxm"] = CarpaClient.Common.ReportCommon.MergePgCode(mxmAction.returnValue,
                                                                                         ref dQty,
                                                                                         ref pQty,
                                                                                         this.PageParams.GetValue<string>("tempptypeid"));
                    this.PageParams["dholqty"] = dQty;
                    this.PageParams["bholInqty"] = pQty;
                    this.Form.Qty.Value = mxmAction.Qty;
                    this.Form.Total.Value = Convert.ToDecimal(this.Form.Qty.Value) != 0 ? Convert.ToDecimal(this.Form.Qty.Value) * Convert.ToDecimal(this.Form.Price.Value) : 0;
                    this.Form.Price.Focus();
                };

            #endregion "事件"

            // The Ok handler is attached before ExecuteModal so that it is in place while the
            // dialog runs.
            mxmAction.ExecuteModal();
        }
        /// <summary>
        /// 输入序列号进入
        /// </summary>
        internal void SnInput()
        {
            GetSnEditAction snEdit = new GetSnEditAction();
            IHashObject inputParameters = new HashObject();
            // view is "V" when IniOver is 1 and "W" otherwise. mode and type are fixed values.
            inputParameters["view"] = CarpaClient.SysData.IniOver == 1 ? "V" : "W";
            inputParameters["mode"] = "K";
            inputParameters["ptypeid"] = this.PageParams.GetValue<string>("tempptypeid");
            inputParameters["ktypeid"] = this.PageParams.GetValue<string>("ktypeid");
            inputParameters["type"] = "0";
            // sndetails is null on the first opening and afterwards holds the list saved by the Ok
            // handler below.
            inputParameters["sndetails"] = this.PageParams.GetValue<IList>("sndetails", null);
            inputParameters.CopyTo(snEdit.PageParams);

            // Qty and Total are taken from the dialog only when snmancode is 1. The serial details
            // are always kept, so the next opening shows the earlier entries.
            snEdit.Form.Ok += (sender1, e1) =>
            {
                if (this.PageParams.GetValue<int>("snmancode") == 1)
                {
                    this.Form.Qty.Value = snEdit.ReturnQty;
                    this.Form.Total.Value = Convert.ToDecimal(this.Form.Qty.Value) != 0 ? Convert.ToDecimal(this.Form.Qty.Value) * Convert.ToDecimal(this.Form.Price.Value) : 0;
                }
                this.PageParams["sndetails"] = snEdit.ReturnData;
                this.Form.Price.Focus();
            };
            snEdit.ExecuteModal();
        }
        /// <summary>
        /// 输入库位进入
        /// </summary>
        internal void KwInput()
        {
            string ptypeid = PageParams.GetValue<string>("tempptypeid");
            // goodsorderid is sent only when the cost model is 0; any other cost model sends 0.
            int iCostModel = Convert.ToInt32(AppUtilsClient.GetCostModel(ptypeid));
            int goodsorderid = iCostModel != 0 ? 0 : PageParams.GetValue<int>("goodsorderid", 0);
            string cStatus = "IS";

            IHashObject obj = new HashObject();
            obj["goodsorderid"] = goodsorderid;
            obj["ptypeid"] = ptypeid;
            obj["ktypeid"] = this.PageParams.GetValue<String>("ktypeid", String.Empty);
            obj["cmode"] = cStatus;
            // The last saved szkwstr is passed in so the detail dialog can start from earlier
            // entries.
            obj["szkwstr"] = this.PageParams.GetValue<String>("szkwstr", String.Empty);
            obj["writeState"] = "W";
            // When stock locations are in use and the ktypeid qualifies, a location is picked
            // first and ShowKwDetail runs only from that picker's Ok handler. Otherwise the detail
            // dialog opens directly.
            if (CarpaClient.SysCon.UseStockLocation
                && ClientBillUtils.IsSLKtype(this.PageParams.GetValue<string>("ktypeid"))
                )
            {
                TcBasePageAction actionTC = new TcBasePageAction();
                GraspXWSelectorEdit txt_sltype = new GraspXWSelectorEdit();
                txt_sltype.TypeName = "sltype";
                // The registered sltype selector mode is cloned, has StockLocationStop removed and
                // is limited to this ktypeid and ptypeid. It then reaches the picker through
                // Form.Tag.
                SelectorMode mode = GraspSelectorManager.FindSelector("sltype", "sltypedatastop").Clone();
                mode.Units.Remove(SelectorUnit.StockLocationStop);
                mode.KtypeId = this.PageParams.GetValue<String>("ktypeid", String.Empty);
                mode.Param["ptypeid"] = ptypeid;
                txt_sltype.Mode = mode;
                actionTC.Form.Tag = txt_sltype;
                actionTC.PageParams["basetype"] = "sl";

                actionTC.Form.Ok += (sender1, e1) =>
                {
                    // Only the first returned row is used. An empty sltypeid switches writeState
                    // to "R" and adds IsKtypeUseSL; otherwise writeState stays "W".
                    IHashObjectList BasetypedataRow = ((TcBasePageAction)actionTC.Form.Action).ReturnRowDataList;
                    this.PageParams["sltypeid"] = BasetypedataRow[0].GetValue<string>("sltypeid").ToString();
                    obj["sltypeid"] = this.PageParams.GetValue<String>("sltypeid", String.Empty);
                    if (this.PageParams.GetValue<String>("sltypeid", String.Empty) == String.Empty)
                    {
                        obj["writeState"] = "R";
                        obj["IsKtypeUseSL"] = CarpaClient.AppUtilsClient.IsKtypeUseSL(this.PageParams.GetValue<String>("ktypeid", String.Empty));
                    }
                    ShowKwDetail(obj);
                };
                actionTC.ExecuteModal();
            }
            else
            {
                ShowKwDetail(obj);
            }

        }

        /// <summary>
        /// Opens the detail dialog with the prepared parameters and the current KwTypeDetailSource,
        /// and wires its Ok and Cancel handlers to write results back.
        /// </summary>
        private void ShowKwDetail(IHashObject obj)
        {
            KwTypeDetailAction action = new KwTypeDetailAction();
            obj.CopyTo(action.PageParams);
            action.KwTypeDetailSource = KwTypeDetailSource;
            action.Form.Ok += (sender1, e1) =>
            {
                // With kwmancode 1, Ok takes the returned quantity and ReturnKwIDQtys and
                // recomputes Total. The detail list is kept whatever the code is.
                if (this.PageParams.GetValue<int>("kwmancode") == 1)
                {
                    this.Form.Qty.Value = action.ReturnQty;
                    this.PageParams["szkwstr"] = action.ReturnKwIDQtys;
                    this.Form.Total.Value = Convert.ToDecimal(this.Form.Qty.Value) != 0 ? Convert.ToDecimal(this.Form.Qty.Value) * Convert.ToDecimal(this.Form.Price.Value) : 0;
                }
                //出库明细
                this.KwTypeDetailSource = action.KwTypeDetailSource;
                this.Form.Price.Focus();
            };
            action.Form.Cancel += (sender1, e1) =>
            {
                // Cancel still stores ReturnKwIDQtys when kwmancode is 1, so what the dialog holds
                // at cancel replaces szkwstr.
                if (this.PageParams.GetValue<int>("kwmancode") == 1)
                {
                    this.PageParams["szkwstr"] = action.ReturnKwIDQtys;
                }
            };
            action.ExecuteModal();
        }
        /// <summary>
        /// 按钮箱规信息查看
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoAuxiliaryQtyClick(object sender, EventArgs e)
        {
            // Opens BillPtypeQtyAction for the item, passing the current Qty text.
            BillPtypeQtyAction action = new BillPtypeQtyAction();
            action.PageParams["ptypeid"] = PageParams["tempptypeid"];
            action.PageParams["qty"] = this.Form.Qty.Text;
            action.ExecuteModal();
            // The handler stores the rounded quantity in Qty and reuses DoQtyLostFocus to refresh
            // Total. That call still compares szBak with Qty's text.
            action.Form.Ok += (sender1, e1) =>
            {
                decimal qty = CarpaClient.FormatData.FormatQty(action.ReturnQty);  ////算出的数量最大限度的根据小数位数保留，如9.121取2位小数点后两位，9.12
                this.Form.Qty.Value = qty;
                DoQtyLostFocus(sender, e);
                Form.Qty.Focus();
            };

        }

        internal void DoGotFocus(object sender, EventArgs e)
        {
            // The sender is cast to NumberEdit. Every numeric field writes into the same szBak,
            // which replaces the previous field's text.
            szBak = (sender as NumberEdit).Text;
        }

    }
}
