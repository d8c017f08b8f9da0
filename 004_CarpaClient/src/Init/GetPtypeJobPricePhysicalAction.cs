/*
 * Drives a modal dialog for entering or editing one batch line: quantity, price, production date,
 * useful end date, job number and piece count. Initialize loads the GAML form, shows or hides the
 * detail-entry button according to SysData.TraDevVersion and the item's management codes in
 * PageParams, and fills the fields from PageParams in MOD mode. DoFormLoaded sets the first focus
 * and snapshots ServerContext["ptypejobprice"]. DoConfirmClick validates the entry, writes it back
 * into PageParams and flags whether the batch identity changed against that snapshot. The
 * batch-code, serial-number and location buttons open modal child actions and copy their results
 * back into PageParams and the quantity field.
 */
using CarpaServer.Init.Proxy;
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Other;
using CarpaClient;
using System.Collections;
using System.Globalization;
using CarpaClient.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Vch;

namespace CarpaClient.Init
{
    /// <summary>
    /// Page action bound to GetPtypeJobPricePhysicalForm; the caller passes inputs and reads
    /// results through the same PageParams object.
    /// </summary>
    public class GetPtypeJobPricePhysicalAction : PageAction<GetPtypeJobPricePhysicalForm, GetPtypeJobPricePhysicalServiceProxy>
    {
        /// <summary>
        /// Copy of ServerContext["ptypejobprice"] taken in DoFormLoaded; CopyData compares the new
        /// values against it, so DoFormLoaded must run before a confirm.
        /// </summary>
        private IHashObject ptypejobprice;

        /// <summary>
        /// Location-detail list handed to KwTypeDetailAction and replaced by that action's list on
        /// OK, so reopening the dialog starts from the last edited rows.
        /// </summary>
        public IList KwTypeDetailSource { get; set; }

        public GetPtypeJobPricePhysicalAction(GetPtypeJobPricePhysicalForm form)
            : base(form)
        {
        }

        public GetPtypeJobPricePhysicalAction()
        {
        }

        protected override GetPtypeJobPricePhysicalForm CreateForm()
        {
            return GamlReader.LoadForm<GetPtypeJobPricePhysicalForm>("Init/GetPtypeJobPricePhysical.gaml");
        }

        /// <summary>
        /// Runs the base setup first so Form and PageParams are ready before InitForm reads them.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            InitForm();
        }
        private void InitForm()
        {
            SetButtonVisible();
            // Quantity uses the system quantity scale for decimals, with 18 digits of total
            // precision.
            Form.Qty.TypeName = "qty";
            Form.Qty.DecimalScale = DitDefInfo.DitQty;
            Form.Qty.DecimalPrecision = 18;
            // Enter in the end-date field moves focus to Confirm; BeginInvoke defers the move
            // until the key event has finished.
            Form.UsefulEndDate.EnterPress += (sender, e) =>
            {
                Form.Dispatcher.BeginInvoke(() => Form.Confirm.Focus());
            };

            // clib "I" selects the opening-batch title; the mode suffix is appended below, so clib
            // "I" with szMode "MOD" gives "期初批次录入[修改]".
            Form.Title = PageParams.GetValue<string>("clib") == "I" ? "期初批次录入" : "添加信息";
            // Only MOD pre-fills from PageParams; every other mode starts with zero quantity and
            // empty text fields.
            if (PageParams.GetValue<string>("szMode") == "MOD")
            {
                Form.Qty.Value = FormatData.FormatQty(PageParams.GetValue<decimal>("qty"));
                if (!string.IsNullOrEmpty(PageParams.GetValue<string>("outfactorydate")))
                {
                    // The stored date must be in "yyyy-MM-dd" form, the same format CopyData
                    // writes, so a saved value reloads unchanged.
                    Form.OutFactoryDate.Value = DateTime.ParseExact(PageParams.GetValue<string>("outfactorydate"), "yyyy-MM-dd", CultureInfo.CurrentCulture);
                }
                else
                {
                    Form.OutFactoryDate.Value = "";
                }
                if (string.IsNullOrEmpty(PageParams.GetValue<string>("usefulenddate")))
                {
                    Form.UsefulEndDate.Value = "";
                }
                else
                {
                    Form.UsefulEndDate.Value = PageParams.GetValue<string>("usefulenddate", string.Empty);
                }
                Form.JobNumber.Value = PageParams.GetValue<string>("jobnumber").Trim();
                Form.PgQty.Value = PageParams.GetValue<decimal>("dholinqty");
            }
            else
            {
                Form.Qty.Value = 0;
                Form.OutFactoryDate.Value = "";
                Form.UsefulEndDate.Value = "";
                Form.JobNumber.Value = "";
            }
            string strMode = string.Empty;
            // ADD1 and unknown modes add no suffix, so the title stays as set above.
            switch (PageParams.GetValue<string>("szMode", string.Empty))
            {
                case "ADD":
                    strMode = "[新增]";
                    break;
                case "MOD":
                    strMode = "[修改]";
                    break;
                case "ADD1":
                    strMode = "";
                    break;
                default:
                    break;
            }
            Form.Title += strMode;
            Form.TitleLabel.Text = Form.Title;
            //批次，默认第一个焦点
            if (Form.MxmInput.IsVisible)
            {
                // Batch-code input gets first focus when visible, otherwise the auxiliary-quantity
                // button; DoFormLoaded may later override this.
                Form.ActiveControl = "MxmInput";
            }
            else if (Form.AuxiliaryQty.IsVisible)
            {
                Form.ActiveControl = "AuxiliaryQty";
            }
        }

        /// <summary>
        /// Decides which entry buttons appear and whether Qty can be typed into. The checks run in
        /// order and later ones win, so the fcflag test at the end hides MxmInput whatever the
        /// earlier branches set.
        /// </summary>
        internal void SetButtonVisible()
        {
            //初始化界面上的明细按钮是否显示
            Form.MxmInput.IsVisible = false;
            //初始化界面上的批次按钮是否显示
            if (SysData.TraDevVersion == 2)//批次
            {
                // Version 2 is batch mode: the button is relabelled and the auxiliary-quantity
                // button is hidden.
                Form.MxmInput.Text = "明细码";
                Form.AuxiliaryQty.IsVisible = false;

                // pgmancode 1 means the quantity comes from the batch-code dialog, so Qty is
                // disabled.
                if (PageParams.GetValue<int>("pgmancode") == 1)
                {
                    Form.MxmInput.IsVisible = true;
                    Form.Qty.IsEnabled = false;
                }
                // pgmancode 2 means piece count is entered directly; PgQty is shown and Qty stays
                // editable.
                if (PageParams.GetValue<int>("pgmancode") == 2)
                {
                    Form.MxmInput.IsVisible = false;
                    Form.PgQty.IsVisible = true;
                    Form.Qty.IsEnabled = true;
                }
            }
            // Version 3 is serial-number mode; snmancode 1 takes the quantity from the serial
            // list, and lmode 3 shows the button even when the quantity stays editable.
            if (SysData.TraDevVersion == 3)//序列号
            {
                Form.MxmInput.IsVisible = false;
                if (PageParams.GetValue<int>("snmancode") == 1)
                {
                    Form.AuxiliaryQty.IsVisible = false;
                    Form.MxmInput.IsVisible = true;
                    Form.Qty.IsEnabled = false;
                }
                if (PageParams.GetValue<int>("lmode") == 3)
                {
                    Form.MxmInput.IsVisible = true;
                }
            }
            // Version 4 is location mode; the button takes the configured location type name, and
            // kwmancode 1 takes the quantity from the location dialog.
            if (SysData.TraDevVersion == 4)//库位
            {
                Form.MxmInput.Text = SysData.KwTypeName;
                Form.MxmInput.IsVisible = false;
                if (PageParams.GetValue<int>("kwmancode") == 1)
                {
                    Form.AuxiliaryQty.IsVisible = false;
                    Form.MxmInput.IsVisible = true;
                    Form.Qty.IsEnabled = false;
                }
            }

            // Example: version 2 with pgmancode 1 and fcflag 1 leaves MxmInput hidden while Qty
            // stays disabled from the earlier branch.
            if (PageParams.GetValue<int>("fcflag") == 1)
            {
                Form.MxmInput.IsVisible = false;
            }
        }

        /// <summary>
        /// Focus falls back from Qty to a visible entry button only when Qty cannot be typed into;
        /// if both buttons qualify, AuxiliaryQty wins because it is checked last.
        /// </summary>
        internal void DoFormLoaded(object sender, EventArgs e)
        {
            //数量，默认第一个焦点
            Form.ActiveControl = "Qty";
            if (Form.MxmInput.IsVisible)
            {
                if (Form.Qty.IsReadOnly|| !Form.Qty.IsEnabled)
                {
                    Form.ActiveControl = "MxmInput";
                }
            }
            if (Form.AuxiliaryQty.IsVisible)
            {
                if (Form.Qty.IsReadOnly || !Form.Qty.IsEnabled)
                {
                    Form.ActiveControl = "AuxiliaryQty";
                }
            }
            // Clone keeps the snapshot apart from the shared server-context object, so later
            // changes there do not affect the comparison in CopyData.
            ptypejobprice = (ServerContext["ptypejobprice"] as IHashObject).Clone();
        }

        /// <summary>
        /// Validates the entry in sequence, stores it in PageParams through CopyData, then closes
        /// the form with DoOk.
        /// </summary>
        internal void DoConfirmClick(object sender, EventArgs e)
        {
            decimal bqty, bcostprice;
            string bproductiondate;
            string busefulenddate;
            int lmode;
            IHashObject data = Form.SaveData();
            // Once the books have been opened (iniover "1"), editing is rejected unless the mode
            // is ADD1.
            UIUtils.CheckError(((object)SysData.GetSysData("iniover")).ToString() == "1" && PageParams.GetValue<string>("szMode") != "ADD1", "已开账不能修改！");
            bqty = data.GetValue<decimal>("qty");
            bcostprice = data.GetValue<decimal>("price");
            lmode = PageParams.GetValue<int>("lmode", 0);
            // A quantity of zero or below is rejected only when lmode is non-zero; with lmode 0 it
            // passes.
            if (bqty <= 0 && lmode != 0)
            {
                UIUtils.CheckError(true, "数量输入非法！");
                Form.Qty.Focus(true);
                return;
            }
            // Example: qty 2000 at price 600000 gives 1,200,000,000, which exceeds the limit.
            if (bqty * bcostprice > 1000000000)
            {
                UIUtils.CheckError(true, "金额不能为负数或大于1000000000");
                return;
            }
            // For piece-managed items, a non-zero quantity needs a non-zero piece count; a zero
            // quantity passes with any piece count.
            if (PageParams.GetValue<int>("pgmancode", 0) == 2) {

                UIUtils.CheckError((bqty !=0 && data.GetValue<decimal>("pgqty") == 0)
                           , "总件数不能等于零!");
            } 

            bproductiondate = data.GetValue<string>("outfactorydate", string.Empty);
            busefulenddate = data.GetValue<string>("usefulenddate", string.Empty);
            // Dates are compared only when both are filled; the end date goes through
            // GetDateByMouth before parsing, while the production date is parsed directly.
            if (!string.IsNullOrEmpty(bproductiondate) && !string.IsNullOrEmpty(busefulenddate))
            {
                DateTime dProdate = DateTime.Parse(data.GetValue<string>("outfactorydate", string.Empty));
                DateTime dEnddate = DateTime.Parse(ClientBillUtils.GetDateByMouth(data.GetValue<string>("usefulenddate", string.Empty)));
                if (dProdate > dEnddate)
                {
                    Form.UsefulEndDate.Focus(true);
                    UIUtils.CheckError(true, "有效期至不能小于生产日期！");
                }
            }
            CopyData(data);

            Form.DoOk();
        }

        /// <summary>
        /// Writes the form values back to PageParams for the caller and sets isbacthchange when the
        /// end date, production date or job number differs from the snapshot.
        /// </summary>
        private void CopyData(IHashObject data)
        {
            PageParams["qty"] = data.GetValue<string>("qty");
            PageParams["price"] = data.GetValue<string>("price");
            // Total is recomputed from quantity and price here rather than read from the form.
            PageParams["total"] = FormatData.FormatTotal(data.GetValue<decimal>("qty") * data.GetValue<decimal>("price"));
            // A filled production date is stored as "yyyy-MM-dd"; an empty one is stored as an
            // empty string.
            PageParams["outfactorydate"] = data.GetValue<string>("outfactorydate") == null ?
                                                        "" : data.GetValue<DateTime>("outfactorydate").ToString("yyyy-MM-dd");
            PageParams["usefulenddate"] = data.GetValue<string>("usefulenddate") == null ?
                                                        "" : data.GetValue<string>("usefulenddate", string.Empty);
            PageParams["jobnumber"] = data.GetValue<string>("jobnumber");
            PageParams["dholinqty"] = data.GetValue<decimal>("pgqty");

            // Comparison is by plain string, so values that differ only in format also count as a
            // change.
            if (ptypejobprice.GetValue<string>("usefulenddate", string.Empty) != PageParams.GetValue<string>("usefulenddate", string.Empty)
                || ptypejobprice.GetValue<string>("outfactorydate", string.Empty) != PageParams.GetValue<string>("outfactorydate", string.Empty)
                || ptypejobprice.GetValue<string>("jobnumber", string.Empty) != PageParams.GetValue<string>("jobnumber", string.Empty))
            {
                PageParams["isbacthchange"] = true;
            }
            else
            {
                PageParams["isbacthchange"] = false;
            }
        }

        internal void DoQtyChanged(object sender, EventArgs e)
        {
            DoCalc(sender, e);
        }

        internal void DoPriceChanged(object sender, EventArgs e)
        {
            DoCalc(sender, e);
        }

        internal void DoTotalChanged(object sender, EventArgs e)
        {
            DoCalc(sender, e);
        }

        internal void DoTotalFoucseChanged(object sender, EventArgs e)
        {
            DoCalc(sender, e);
        }

        internal void DoAuxiliaryQtyClick(object sender, EventArgs e)
        {
            BillPtypeQtyAction action = new BillPtypeQtyAction();
            action.PageParams["ptypeid"] = PageParams["ptypeid"];
            action.PageParams["qty"] = Form.Qty.Text;
            action.ExecuteModal();
            // On OK the returned quantity is formatted, written to Qty, and the quantity-change
            // handler is called.
            action.Form.Ok += (sender1, e1) =>
            {
                decimal qtyAdd = FormatData.FormatQty(action.ReturnQty);
                Form.Qty.Value = qtyAdd;

                DoQtyChanged(sender, e);
            };
        }

        /// <summary>
        /// Without a ptypeid nothing is recalculated; otherwise CalcProAndUsefulendDate adjusts
        /// both dates by reference and both fields are overwritten with its results.
        /// </summary>
        internal void DoOutFactoryDateChanged(object sender, EventArgs e)
        {
            if (CustomString.Empty(PageParams.GetValue<string>("ptypeid", string.Empty)))
            {
                return;
            }
            string outdate = FormatData.ObjToString(Form.OutFactoryDate.Value);
            string enddate = string.Empty;
            ClientBillUtils.CalcProAndUsefulendDate(PageParams.GetValue<string>("ptypeid"), ref outdate, ref enddate);
            Form.OutFactoryDate.Value = outdate;
            Form.UsefulEndDate.Value = enddate;
        }

        internal void DoCalc(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Opens the entry dialog that matches the tracking version: batch codes, serial numbers or
        /// locations; other versions open nothing.
        /// </summary>
        internal void DoMxmInputClick(object sender, EventArgs e)
        {
            if (SysData.TraDevVersion == 2)
            {
                MxmInput();
            }
            if (SysData.TraDevVersion == 3)
            {
                SnInput();
            }
            if (SysData.TraDevVersion == 4)
            {
                KwInput();
            }
        }

        internal void SnInput()
        {
            GetSnEditAction action = new GetSnEditAction();
            IHashObject Parms = new HashObject();
            string szMode = PageParams.GetValue<string>("szMode", string.Empty);
            // Example: with the books opened and szMode "MOD" the serial dialog opens as "V"; in
            // ADD or ADD1, or before opening, it opens as "W".
            Parms["view"] = SysData.IniOver == 1 && szMode != "ADD" && szMode != "ADD1" ? "V" : "W";
            Parms["mode"] = "P";
            Parms["goodsorderid"] = PageParams.GetValue<int>("goodsorderid");
            Parms["ptypeid"] = PageParams.GetValue<string>("ptypeid");
            Parms["ktypeid"] = PageParams.GetValue<string>("ktypeid");
            Parms["sndetails"] = PageParams.GetValue<IList>("sndetails", null);
            Parms["sltypeid"] = PageParams.GetValue<string>("sltypeid", string.Empty);
            Parms["entermode"] = "InitSL";
            Parms["type"] = "0";
            Parms.CopyTo(action.PageParams);
            // The serial list is always taken back, but the returned count replaces Qty only when
            // snmancode is 1.
            action.Form.Ok += (sender1, e1) =>
            {
                if (PageParams.GetValue<int>("snmancode") == 1)
                {
                    Form.Qty.Value = action.ReturnQty;
                }
                PageParams["sndetails"] = action.ReturnData;
                Form.Dispatcher.BeginInvoke(() =>
                {
                });
            };
            action.Form.Cancel += (sender2, e2) =>
            {
                Form.Dispatcher.BeginInvoke(() =>
                {
                });
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// Builds the batch-code dialog input, generating a code first when none exists, and on OK
        /// stores the code string, quantities and new Qty.
        /// </summary>
        internal void MxmInput()
        {
            string strMxm = "";
            decimal holQty = 0, holInQty = 0,pgQty=0;
            var parms = new HashObject();
            parms.Add("ptypeid", PageParams.GetValue<string>("ptypeid", string.Empty));
            strMxm = PageParams.GetValue<string>("mxm", string.Empty);
            // Generation runs only when there is no stored code and no held quantity; its results
            // go into PageParams, so later openings take the else branch.
            if (strMxm==""&&PageParams.GetValue<decimal>("dholqty", 0) == 0)
            {
                decimal bcostprice = PageParams.GetValue<decimal>("costprice", 0);
                string strBlockNo = PageParams.GetValue<string>("blockno", string.Empty);
                string dProdate = PageParams.GetValue<string>("prodate", string.Empty);
                string dUsefulEndDate = PageParams.GetValue<string>("usefulenddate", string.Empty);
                // MxmGenerate fills strMxm, holQty, holInQty and pgQty by reference; only strMxm
                // and holQty are kept afterwards.
                ReportCommon.MxmGenerate(ref strMxm, PageParams.GetValue<string>("tempptypeid"), PageParams.GetValue<string>("ktypeid"), bcostprice, strBlockNo,
                        dProdate, dUsefulEndDate, 0, ref holQty, ref holInQty, ref pgQty);
                parms["holqty"] = holQty;
                PageParams["dholqty"] = holQty;
                PageParams["mxm"] = strMxm;
            }
            else
            {
                parms["holqty"] = PageParams.GetValue<decimal>("dholqty");
            }

            // Reads mxm again after the generation step, so a code generated just above is
            // included.
            parms["pgdetail"] = ClientBillUtils.GetDisplaypgDetail(PageParams.GetValue<string>("mxm"), 3, "");
            parms["pgdetailstr"] = PageParams.GetValue<string>("mxm");
            parms["pgmancode"] = PageParams.GetValue<string>("pgmancode");
            // The current quantity on the form is passed to the dialog as dholqty.
            parms["dholqty"] = Form.Qty.Value;
            parms["holinqty"] = PageParams.GetValue<decimal>("dholinqty");
            var action = new MxmInputAction();
            parms.CopyTo(action.PageParams);
            action.PageParams["pgdetailstr"] = PageParams.GetValue<string>("mxm");
            action.Form.Ok += (sender1, e1) =>
            {
                PageParams["mxm"] = action.returnValue;
                PageParams["dholqty"] = action.HolQty;
                PageParams["bholInqty"] = action.PgQty;
                Form.Qty.Value = action.Qty;

            };
            action.ExecuteModal();
        }

        /// <summary>
        /// Opens the location-detail dialog in "IP" mode with write state "W", passing the stored
        /// location string and the cached detail list.
        /// </summary>
        internal void KwInput()
        {
            string ptypeid = PageParams.GetValue<string>("ptypeid", string.Empty);
            int lIsBatch = Convert.ToInt32(AppUtilsClient.GetCostModel(ptypeid));
            // Example: if GetCostModel returns 0, the page's goodsorderid is passed; any other
            // cost model sends 0.
            int goodsorderid = lIsBatch == 0 ? PageParams.GetValue<int>("goodsorderid", 0) : 0;
            string cmode = "IP";
            var parms = new HashObject();
            parms["goodsorderid"] = goodsorderid;
            parms["ptypeid"] = ptypeid;
            parms["ktypeid"] = PageParams.GetValue<string>("ktypeid", string.Empty);
            parms["cmode"] = cmode;
            parms["szkwstr"] = PageParams.GetValue<string>("szkwstr", string.Empty);
            parms["writeState"] = "W";
            parms["szMode"] = PageParams.GetValue<string>("szMode", string.Empty);
            var action = new KwTypeDetailAction();
            parms.CopyTo(action.PageParams);
            action.KwTypeDetailSource = KwTypeDetailSource;
            // Quantity and the location-quantity string are taken back only when kwmancode is 1.
            action.Form.Ok += (sender1, e1) =>
            {
                if (PageParams.GetValue<int>("kwmancode") == 1)
                {
                    //填充数量
                    Form.Qty.Value = action.ReturnQty;
                    PageParams["szkwstr"] = action.ReturnKwIDQtys;
                }
                // The detail list is always kept, so the next KwInput call reuses the rows edited
                // here.
                KwTypeDetailSource = action.KwTypeDetailSource;
              
            }; 
            action.ExecuteModal();

        }
    }
}
